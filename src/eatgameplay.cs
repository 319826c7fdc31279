/*
 * Drives eating, drinking and carrying each frame from shared static flags. It shows or hides the
 * eat and pick buttons by the distance to the tag-found ragdol, plays Eating, and raises the
 * Player's StatusC health or mana. Coroutines remove the carcass a second later and reset the meal
 * flags.
 */
using UnityEngine;
using System.Collections;

public class eatgameplay : MonoBehaviour {

	public static bool end=false;
	GameObject ragdol;
	GameObject player;
	public Animation anim;
	float dist;
	public GameObject eatbtn;
	public GameObject pickbtn;
	public static bool deadEnemy;
	public eat eatscript;
	public static bool popshow;
	bl_IconItem item;
	int level;

	void Start ()
	{
		Time.timeScale=1;
		deadEnemy=false;
		anim=GetComponent<Animation> ();
		eatscript=FindObjectOfType(typeof(eat)) as eat;
	}

	int pickFlag;
	int mealStep;
	void Update () 
	{
	
		// Level, ragdol, Player and item are looked up every frame, so they follow objects spawned
		// or destroyed since the last frame.
		level=PlayerPrefs.GetInt("Level");
		ragdol=GameObject.FindGameObjectWithTag ("ragdol");
		player = GameObject.FindGameObjectWithTag ("Player");
		item = FindObjectOfType(typeof(bl_IconItem)) as bl_IconItem;
		if (player!=null) {
			if(show_eatbtn.showeatbtn){
				eatbtn.SetActive (true);
			}else if(!show_eatbtn.showeatbtn && ragdol==null){
				
				eatbtn.SetActive (false);
			}

			if (ragdol!=null) {
				dist = Vector3.Distance (player.transform.position, ragdol.transform.position);
				// Within 5 units, Level 7 offers pick instead of eat and Level 6 offers neither;
				// for example, dist 3 on Level 6 falls to the else and hides both buttons.
				if (dist <= 5 && level==7) {
					pickbtn.SetActive (true);
				} else if (dist <= 5 && level!=6) {
					eatbtn.SetActive (true);
				} else {
					eatbtn.SetActive (false);
					pickbtn.SetActive (false);
				}
			} else {
				pickbtn.SetActive (false);
			}
		} else {
			eatbtn.SetActive (false);
			pickbtn.SetActive (false);
		}

		Screen.lockCursor = false;

		if (eat.press) 
		{
			if (show_eatbtn.showeatbtn) 
			{
				anim.Play ("Eating");
			}
			if (ragdol != null && end==false) 
			{
				anim.Play ("Eating");
			}
			if (end == true)
			{
				// mealStep makes popshow fire, and the carcass go, once per meal; ragdolDestroy resets it.
				if (mealStep == 0) {
					popshow = true;
					mealStep = 1;
				}
				eatbtn.SetActive (false);
				if (ragdol != null && mealStep == 1) 
				{
					mealStep = 2;
					ragdol.GetComponent<Rigidbody> ().useGravity = true;
					StartCoroutine (ragdolDestroy ());
					// Health is only checked for being below 200, so 190 becomes 230.
					if (player.GetComponent<StatusC> ().health < 200) 
					{
						player.GetComponent<StatusC> ().health += 40;
					}
				}
			}
		} else 
		{
			transform.localRotation = Quaternion.Euler (0, 0, 0);
		}

		if (water.drinkWater) 
		{
			anim.Play ("Eating");
			// Adds 0.06 per frame while mana is at most 100, so it can end just above 100.
			if (player.GetComponent<StatusC> ().mana <= 100) 
			{
				player.GetComponent<StatusC> ().mana += 0.06f;
			}
		}
		// pickFlag is never cleared here, so picking runs once per component.
		if (Pick.PickAnimal && pickFlag==0) 
		{
			anim.Play ("Eating");
			StartCoroutine (ragdolDestroy1 ());
			pickFlag = 1;
		}
	}

	IEnumerator ragdolDestroy()
	{
		yield return new WaitForSeconds(1);
		Destroy (ragdol);
		end = false;
		eat.press = false;
		mealStep = 0;
	}
	IEnumerator ragdolDestroy1()
	{
		yield return new WaitForSeconds(1);
		Destroy (ragdol);
		deadEnemy = true;
	}
}
