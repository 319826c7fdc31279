using UnityEngine;
using System.Collections;

// The Eat button's script. eatgameplay plays Eating while press is set and finishes the meal
// once end is set.
public class eat : MonoBehaviour {
	public static bool press;

	public void Eat ()
	{
		press = true;
		StartCoroutine (eatEnd ());
	}

	IEnumerator eatEnd()
	{
		// Gives the Eating animation time to play.
		yield return new WaitForSeconds(2);
		eatgameplay.end = true;
	}
}
