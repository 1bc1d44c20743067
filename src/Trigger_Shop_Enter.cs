/*
 * Adds a trigger component whose Start and OnTriggerEnter do nothing.
 */
using UnityEngine;

public class Trigger_Shop_Enter : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	void OnTriggerEnter()
	{
	}
}
