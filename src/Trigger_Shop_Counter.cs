/*
 * Drives the shop counter's cutscenes and chalkboard textures from the hoodie and mallet flags.
 * Each entry made while no cutscene is playing starts the Cutscene coroutine, which keeps
 * cutscene.Playing true while it runs. The first entry plays a 3-second intro. If only the hoodie
 * is held, the boards show that state. If both hoodie and mallet are held, a 33-second scene hands
 * over the beater, sets HasBeater for Trigger_Hill and destroys the counter.
 */
using UnityEngine;
using System.Collections;

public class Trigger_Shop_Counter : MonoBehaviour 
{
	public GameObject beater;
	public GameObject counterbeater;
	public Cutscene cutscene;
	public GameObject controller;
	private bool woofed = false;

	public AudioClip collectsfx;
	public GameObject chalkboard_l;
	public GameObject chalkboard_r;
	public GameObject chalkboard_front;

	public GameObject beatercounterreal;



	public Material mat_left;
	public Material mat_right;
	public Material mat_front;

	public Texture2D inittex;
	public Texture2D inittex_left;
	public Texture2D inittex_right;

	/// <summary>
	/// Each array is read as front, left, right at indices 0, 1 and 2, so it needs at least three
	/// textures.
	/// </summary>
	public Texture2D[] hoodie_no_hammer;
	public Texture2D[] hoodie_and_hammer;
	public Texture2D[] post_hoodie;

	public GameObject cutscenecam;
	public GameObject cutscenecam2;

	public static bool HasBeater = false;
	void Start () 
	{	
		beater.SetActive (false);
		mat_front.mainTexture = inittex;
		mat_left.mainTexture = inittex_left;
		mat_right.mainTexture = inittex_right;
		chalkboard_l.SetActive (false);
		chalkboard_r.SetActive (false);

	}
	
	void OnTriggerEnter()
	{
		// Stops a second coroutine from overlapping the first, because Cutscene sets Playing as
		// soon as it starts.
		if (cutscene.Playing)
		{
			return;
		}
		StartCoroutine ("Cutscene");
		if (!Trigger_Hoodie.HasHoodie) 
		{
			return;
		}
		if (!Trigger_Mallet.HasMallet)
		{
			return;
		}

	}

	public IEnumerator Cutscene()
	{
		cutscene.Playing = true;
		if (!woofed) 
		{
			woofed = true;
			cutscenecam.SetActive(true);
			chalkboard_l.SetActive (false);
			chalkboard_r.SetActive (false);
			beatercounterreal.SetActive (false);
			
			Debug.Log ("disabled");

			controller.SetActive(false);
			foreach (GameObject leg in DogWalk.legs)
			{
				leg.SetActive(false);
			}
			// After the intro, the same run continues into the item checks below.
			yield return new WaitForSeconds(3);
			controller.SetActive(true);
			foreach (GameObject leg in DogWalk.legs)
			{
				leg.SetActive(true);
			}
			Debug.Log ("enabled");
			chalkboard_l.SetActive (true);
			chalkboard_r.SetActive (true);
			cutscenecam.SetActive(false);
			beatercounterreal.SetActive (true);
		}

		///Hoodie = true Mallet = False
		if (Trigger_Hoodie.HasHoodie && !Trigger_Mallet.HasMallet) 
		{
			mat_front.mainTexture = hoodie_no_hammer[0];
			mat_left.mainTexture = hoodie_no_hammer[1];
			mat_right.mainTexture = hoodie_no_hammer[2];
		}

		//both true
		if (Trigger_Hoodie.HasHoodie && Trigger_Mallet.HasMallet)
		{
			// On a first entry with both items, the intro plays first and then this scene follows.
			controller.SetActive(false);
			foreach (GameObject leg in DogWalk.legs)
			{
				leg.SetActive(false);
			}

			cutscenecam2.SetActive(true);
			chalkboard_l.SetActive (false);
			chalkboard_r.SetActive (false);
			beatercounterreal.SetActive (false);
			
			Debug.Log ("disabled");

			yield return new WaitForSeconds(33);
			counterbeater.SetActive (false);
			beater.SetActive (true);
			GameObject.Find ("Triggers").GetComponent<Cutscene> ().AddToInventory ("Carpet Beater");
			HasBeater = true;
			mat_front.mainTexture = hoodie_and_hammer[0];
			mat_left.mainTexture = hoodie_and_hammer[1];
			mat_right.mainTexture = hoodie_and_hammer[2];
			AudioSource.PlayClipAtPoint (collectsfx, transform.position);
			chalkboard_l.SetActive (true);
			chalkboard_r.SetActive (true);
			

			Debug.Log ("enabled");

			controller.SetActive(true);
			foreach (GameObject leg in DogWalk.legs)
			{
				leg.SetActive(true);
			}
			cutscene.Playing = false;
			// Playing is cleared before the counter is destroyed so the shared Cutscene is not
			// left marked as playing.
			Destroy (gameObject);
			Destroy (cutscenecam2);
			yield break;
		}
		// Reached when the mallet is missing, so the counter can be entered again later.
		cutscene.Playing = false;
		yield break;
	}
}
