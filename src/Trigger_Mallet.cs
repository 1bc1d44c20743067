/*
 * Picks up the mallet on first contact with no precondition: it shows the held mallet, hides the
 * world copy, sets HasMallet for the shop counter and destroys the trigger.
 */
using UnityEngine;

public class Trigger_Mallet : MonoBehaviour 
{
	public GameObject mallet;
	public GameObject worldmallet;
	public AudioClip collectsfx;

	public static bool HasMallet = false;
	void Start () 
	{
		mallet.SetActive (false);
	}
	
	void OnTriggerEnter()
	{
		mallet.SetActive (true);
		worldmallet.SetActive (false);
		HasMallet = true;
		GameObject.Find ("Triggers").GetComponent<Cutscene> ().AddToInventory ("Gavel of Justice");
		AudioSource.PlayClipAtPoint (collectsfx, transform.position);
		Destroy (gameObject);
	}

	void Update () 
	{
	}
}
