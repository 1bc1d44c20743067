/*
 * Trades the warm blankets for the cottage key. Once Trigger_Hill has set HasHill, entering shows
 * the key, sets HasKey for the cottage and swaps the inventory items. It also puts the vagabond to
 * sleep and destroys the trigger.
 */
using UnityEngine;

public class Trigger_Vagabond : MonoBehaviour 
{
	public GameObject key;
	public GameObject mouthcarpet;
	public GameObject vagabond_awake;
	public GameObject vagabond_asleep;
	public AudioClip collectsfx;

	public static bool HasKey = false;
	void Start () 
	{
		key.SetActive (false);
	}
	
	void OnTriggerEnter() 
	{
		if (!Trigger_Hill.HasHill) 
		{
			return;
		}
		key.SetActive (true);
		HasKey = true;
		GameObject.Find ("Triggers").GetComponent<Cutscene> ().RemoveFromInventory ("Warm Blankets");
		GameObject.Find ("Triggers").GetComponent<Cutscene> ().AddToInventory ("Key to Windowless Cottage");

		mouthcarpet.SetActive (false);
		vagabond_awake.SetActive (false);
		vagabond_asleep.SetActive (true);
		AudioSource.PlayClipAtPoint (collectsfx, transform.position);
		Destroy (gameObject);
	}
}
