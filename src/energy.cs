using UnityEngine;

public class energy : MonoBehaviour {
	public static bool fuel=false;
	// Use this for initialization
	void Start () {
		fuel = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			// Never cleared on exit; only Start resets it.
			fuel = true;
		}
	}
}
