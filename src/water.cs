using UnityEngine;

// The script of Waterbtn, which Enterwater shows while the player is in the water.
public class water : MonoBehaviour {
	public static bool drinkWater;

	public void Drink ()
	{
		drinkWater = true;
	}
	// Enterwater hides Waterbtn as the player leaves the water, and drinking ends with it.
	void OnDisable ()
	{
		drinkWater = false;
	}
}
