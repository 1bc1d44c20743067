/*
 * Runs the cottage's two cutscenes when the player enters this trigger while holding the candle
 * from Trigger_Candle. The first scene hides the player and the DogWalk legs for 35 seconds. If
 * the key from Trigger_Vagabond is already held when it ends, the final scene starts straight
 * away. The final scene takes the key from the inventory, plays the cottage animation and hides
 * the player's arm. After 15 seconds it swaps in the farewell texture, sets Opened, shows the exit
 * portal and removes this component.
 */
using UnityEngine;
using System.Collections;

public class Trigger_Cottage : MonoBehaviour 
{
	public GameObject cottagecutscene;
	public GameObject cottagecutscene2;
	public GameObject cottageman;
	public Cutscene cutscene;
	public GameObject butterflyplayer;
	public GameObject player;
	public GameObject playerkey;
	public Animation cottageanimation;	

	/// <summary>
	/// Static, so the value is shared by every instance; it is set only when the final cutscene
	/// finishes.
	/// </summary>
	public static bool Opened = false;
	private bool playedcutscene;
	public Renderer[] playerarm;
	public GameObject exitportal;

	public Material WelcomeMaterial;
	public Texture WelcomeTexture;
	public Texture FairwellTexture;
	
	void Start () 
	{
		WelcomeMaterial.mainTexture = WelcomeTexture;
	}
	
	void OnTriggerEnter() 
	{
		if (Trigger_Candle.HasCandle && !playedcutscene) 
		{
			StartCoroutine ("PlayInitCutscene");
		} 
		else if (Trigger_Candle.HasCandle && playedcutscene && Trigger_Vagabond.HasKey) 
		{
			StartCoroutine ("PlayFinalCutscene");
		}
	}

	IEnumerator PlayInitCutscene()
	{
		playedcutscene = true;
		cottagecutscene.SetActive (true);
		butterflyplayer.SetActive (false);
		player.SetActive (false);
		foreach (GameObject leg in DogWalk.legs) 
		{
			leg.SetActive (false);
		}
		cutscene.Playing = true;
		yield return new WaitForSeconds (35);
		cutscene.Playing = false;
		player.SetActive (true);
		foreach (GameObject leg in DogWalk.legs) 
		{
			leg.SetActive (true);
		}

		// Checked again after the wait so that a player who already has the key does not have to
		// re-enter the trigger.
		if (Trigger_Candle.HasCandle && playedcutscene && Trigger_Vagabond.HasKey)
		{
			StartCoroutine ("PlayFinalCutscene");		
		}

	}
	IEnumerator PlayFinalCutscene()
	{
		cutscene.Playing = true;
		cottagecutscene.SetActive (false);
		playerkey.SetActive (false);
		cottageman.SetActive (false);
		player.SetActive (false);
		GameObject.Find ("Triggers").GetComponent<Cutscene> ().RemoveFromInventory ("Key to Windowless Cottage");
		cottageanimation.Play ();
		foreach (Renderer rend in playerarm) 
		{
			rend.enabled = false;
		}
		yield return new WaitForSeconds(15);
		WelcomeMaterial.mainTexture = FairwellTexture;
		cutscene.Playing = false;
		Opened = true;
		exitportal.SetActive (true);
		player.SetActive (true);
		Destroy (this);
	}
}
