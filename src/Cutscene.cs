/*
 * Keeps a Playing flag and an inventory of item names, added at the end and removed by first
 * match.
 */
using UnityEngine;
using System.Collections.Generic;

public class Cutscene : MonoBehaviour 
{
	public bool Playing = false;
	public List<string> inventory = new List<string> ();

	public void AddToInventory (string item) 
	{
		inventory.Add (item);
	}

	public void RemoveFromInventory (string item) 
	{
		inventory.Remove (item);
	}
}
