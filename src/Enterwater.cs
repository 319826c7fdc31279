/*
 * Trigger volume that shows Waterbtn while a Player-tagged collider is inside, and keeps the
 * static swim flag true while an Enemy-tagged collider stays in it.
 */
using UnityEngine;

public class Enterwater : MonoBehaviour {


	public GameObject Waterbtn;
	public static bool swim = false;
	// Use this for initialization
	void Start () {
		Waterbtn.SetActive (false);
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerStay(Collider col)
	{
		if (col.gameObject.tag == "Enemy") {
			// Set again on every stay step while an Enemy remains inside the trigger.
			swim = true;
		}
	}
	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Player") 
		{
			Waterbtn.SetActive (false );
		}
		if (col.gameObject.tag == "Enemy") {
			swim = false;
		}
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player") 
		{
			 Waterbtn.SetActive (true);
		}
	}
}
