/*
 * Ends the game. Entering while playertape is active hides the tape, shows the end cutscene,
 * destroys the player and loads EndScene 30 seconds later.
 */
using UnityEngine;
using System.Collections;

public class WindowTrigger : MonoBehaviour 
{
	public GameObject playertape;
	public GameObject endcutscene;
	public GameObject player;
	private bool playing = false;


	void Start () 
	{
	
	}
	
	void OnTriggerEnter() 
	{
		StartCoroutine ("PlayEndCutscene");
	}
	public IEnumerator PlayEndCutscene()
	{
		// The playing flag stops later entries from starting a second countdown.
		if (playing) 
		{
			yield break;
		}
		else if (!playertape.activeSelf) 
		{
			yield break;
		}
		playing = true;
		playertape.SetActive (false);
		endcutscene.SetActive (true);
		Destroy (player);
		yield return new WaitForSeconds (30);
		Application.LoadLevel ("EndScene");
	}
}
