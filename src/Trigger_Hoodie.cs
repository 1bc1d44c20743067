/*
 * Unlocks the hoodie from a typed key sequence; the trigger itself does nothing. While the player
 * is within 30 units, OnGUI watches key events. When H follows T, it shows the three hoodie
 * objects, swaps the space monster and chalkboard textures and sets HasHoodie, which the shop
 * counter reads.
 */
using UnityEngine;

public class Trigger_Hoodie : MonoBehaviour 
{
	public GameObject hoodie1;
	public GameObject hoodie2;
	public GameObject hoodie3;

	public Material chalkboardmat;
	public Texture2D hoodienotice;

	public Material spacemonstermat;
	public Texture2D spacemonsterpretex;
	public Texture2D spacemonsterposttex;

	public AudioClip collectsfx;
	public Cutscene cutscene;

	public GameObject player;

	public static bool HasHoodie = false;
	public KeyCode lastcode = KeyCode.X;
	void Start () 
	{
		hoodie1.SetActive (false);
		hoodie2.SetActive (false);
		hoodie3.SetActive (false);
		spacemonstermat.mainTexture = spacemonsterpretex;
	}
	
	void OnTriggerEnter()
	{

	}
	
	void OnGUI()
	{
		if (Vector3.Distance (player.transform.position, transform.position) > 30) 
		{
			return;
		}
		Event e = Event.current;
		if (e.isKey && !HasHoodie) 
		{
			if (lastcode == KeyCode.T && e.keyCode == KeyCode.H)
			{
				hoodie1.SetActive (true);
				hoodie2.SetActive (true);
				hoodie3.SetActive (true);
				spacemonstermat.mainTexture = spacemonsterposttex;
				chalkboardmat.mainTexture = hoodienotice;
				HasHoodie = true;
				GameObject.Find ("Triggers").GetComponent<Cutscene> ().AddToInventory ("Comfortable Hoodie");
				AudioSource.PlayClipAtPoint (collectsfx, transform.position);
			}
			// Stores the code from every key event, so H counts only when the event just before it
			// was T. Once HasHoodie is set, key events are ignored.
			lastcode = e.keyCode;
		}
	}
}
