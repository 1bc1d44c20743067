/*
 * Gives the warm blankets once the shop counter has set HasBeater: it shows the player's carpet,
 * hides the world carpets and destroys the trigger.
 */
using UnityEngine;

public class Trigger_Hill : MonoBehaviour 
{
	public GameObject playercarpet;
	public GameObject[] carpets;
	public AudioClip collectsfx;

	public static bool HasHill = false;
	void Start () 
	{
	
	}
	
	void OnTriggerEnter() 
	{
		// Entering before the beater is held does nothing, and the trigger stays in place.
		if (!Trigger_Shop_Counter.HasBeater) 
		{
			return;
		}
		HasHill = true;
		playercarpet.SetActive (true);
		foreach (GameObject x in carpets) 
		{
			x.SetActive(false);
		}
		AudioSource.PlayClipAtPoint (collectsfx, transform.position);
		GameObject.Find ("Triggers").GetComponent<Cutscene> ().AddToInventory ("Warm Blankets");
		Destroy (gameObject);
	}
}
