using UnityEngine;

// The pick button's script; eatgameplay shows the button beside a carcass on level 7.
public class Pick : MonoBehaviour {
	public static bool PickAnimal;

	public void PickUp ()
	{
		PickAnimal = true;
	}
}
