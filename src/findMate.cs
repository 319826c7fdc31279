/*
 * Waits for the static gameplay.find flag, then plays EndRest. On Level 4 it also shows love and
 * jashn and plays attackSound, then hides them and stops the audio five seconds later.
 */
using UnityEngine;
using System.Collections;

public class findMate : MonoBehaviour {
	public Animation anim;
	public GameObject love;
	public GameObject jashn;
	public AudioClip attackSound;
	// Use this for initialization
	void Start ()
	{
		anim=GetComponent<Animation>();
		anim.Play ("Rest");
		love.SetActive (false);
		jashn.SetActive (false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (gameplay.find) {
		

				anim.Play ("EndRest");
				// Clearing the flag makes each find trigger this once.
				gameplay.find = false;
				if (PlayerPrefs.GetInt ("Level") == 4) {
					love.SetActive (true);
					jashn.SetActive (true);
					GetComponent<AudioSource> ().clip = attackSound;
					GetComponent<AudioSource> ().Play ();
					StartCoroutine (loveEnd ());
				}
			
		}
	}
	IEnumerator loveEnd()
	{
		// Hides the celebration objects after a five-second delay.
		yield return new WaitForSeconds(5);
		love.SetActive (false);
		GetComponent<AudioSource> ().Stop ();
		jashn.SetActive (false);
	}

}
