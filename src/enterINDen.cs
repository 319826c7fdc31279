using UnityEngine;

public class enterINDen : MonoBehaviour {
	public static bool denEntrance=false;
	public static bool denHasKids;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player") 
		{
			denEntrance = true;
		}
		// Any AIfriendC entering sets this; unlike denEntrance it is never cleared here.
		if (col.gameObject.GetComponent<AIfriendC> ()) {
			denHasKids =true;
		}
	}
	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Player") 
		{
			denEntrance = false;
		}
	}
	
}
