/*
 * Each leg object adds itself to a static list on Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class DogWalk : MonoBehaviour 
{
	public static List<GameObject> legs = new List<GameObject> ();

	void Start () 
	{
		legs.Add (gameObject);
	}
}
