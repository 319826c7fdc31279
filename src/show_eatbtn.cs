using UnityEngine;

// A food spot: the eat button shows while the player is inside.
public class show_eatbtn : MonoBehaviour {
	public static bool showeatbtn;

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player") 
		{
			showeatbtn = true;
		}
	}
	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Player") 
		{
			showeatbtn = false;
		}
	}
}
