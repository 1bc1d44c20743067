/*
 * Entering sets a static flag, adds "Candle" to the inventory and destroys the candle.
 */
using UnityEngine;

public class Trigger_Candle : MonoBehaviour 
{
	public static bool HasCandle = false;

	void OnTriggerEnter() 
	{
		HasCandle = true;
		GameObject.Find ("Triggers").GetComponent<Cutscene> ().AddToInventory ("Candle");
		Destroy (gameObject);
	}
}
