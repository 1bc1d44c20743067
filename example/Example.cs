// Does Unity's part: lays out the scene, then plays commands from standard input ("enter NAME", "key K", "wait S").
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

public class Example
{
	/// <summary>
	/// The Cutscene on the object named "Triggers", which Trigger_Candle looks up by that name and
	/// whose inventory Run prints.
	/// </summary>
	public static Cutscene cutscene;
	public static GameObject player;
	/// <summary>
	/// Behaviours made by Place, whose empty reference fields Load fills; cleared first so a second
	/// Load skips the old scene's scripts.
	/// </summary>
	static List<MonoBehaviour> scripts = new List<MonoBehaviour> ();

	public static void Main ()
	{
		Load ();
		string line;
		while ((line = Console.ReadLine ()) != null)
		{
			Run (line);
		}
	}

	// Each public field that the editor would set gets an object of its own, named "Object.field".
	public static void Load ()
	{
		// Clears scene objects, waiting coroutines, frame count and time; static flags in the
		// scripts are kept, and the tests reset those themselves.
		MonoBehaviour.ClearScene ();
		scripts.Clear ();
		cutscene = new GameObject ("Triggers").AddComponent<Cutscene> ();
		player = new GameObject ("Player");
		for (int leg = 0; leg < 4; leg++)
		{
			new GameObject ("Leg" + leg).AddComponent<DogWalk> ();
		}
		Place<Trigger_Mallet> ("Mallet", 1);
		Trigger_Hoodie hoodie = Place<Trigger_Hoodie> ("Hoodie", 2);
		hoodie.player = player;
		hoodie.cutscene = cutscene;
		Trigger_Shop_Counter counter = Place<Trigger_Shop_Counter> ("Counter", 3);
		counter.controller = player;
		counter.cutscene = cutscene;
		Place<Trigger_Hill> ("Hill", 4);
		Trigger_Vagabond vagabond = Place<Trigger_Vagabond> ("Vagabond", 5);
		Place<Trigger_Candle> ("Candle", 6);
		Trigger_Cottage cottage = Place<Trigger_Cottage> ("Cottage", 7);
		cottage.player = player;
		cottage.cutscene = cutscene;
		cottage.playerkey = vagabond.key = new GameObject ("Key");
		Place<WindowTrigger> ("Window", 8).player = player;
		Waggle tail = Place<Waggle> ("Tail", 0);
		tail.amount = 30;
		tail.wagging = true;
		foreach (MonoBehaviour script in scripts)
		{
			foreach (var field in script.GetType ().GetFields ())
			{
				// Only null instance fields of reference type are filled, so objects assigned
				// above are kept.
				if (!field.FieldType.IsValueType && !field.IsStatic && field.GetValue (script) == null)
				{
					// Names follow the owner, so Hoodie's hoodie1 becomes "Hoodie.hoodie1", the
					// name the hidden list and Find use.
					field.SetValue (script, Make (field.FieldType, script.name + "." + field.Name));
				}
			}
		}
		// Hidden only after filling, as Find skips inactive objects; they stay reachable through
		// the script fields.
		foreach (string hidden in new[] { "Hill.playercarpet", "Vagabond.vagabond_asleep", "Cottage.cottagecutscene", "Cottage.cottagecutscene2", "Cottage.exitportal", "Window.endcutscene", "Counter.cutscenecam", "Counter.cutscenecam2" })
		{
			GameObject.Find (hidden).SetActive (false);
		}
		// One 0.1 s frame runs every Start before the first command.
		MonoBehaviour.RunFrames (0.1f);
	}

	static T Place<T> (string name, int spot) where T : MonoBehaviour, new ()
	{
		GameObject thing = new GameObject (name);
		thing.transform.position = new Vector3 (100 * spot, 0, 0);
		T script = thing.AddComponent<T> ();
		script.name = name;
		scripts.Add (script);
		return script;
	}

	static object Make (Type type, string name)
	{
		if (type.IsArray)
		{
			// An array gets three elements with the index added to the name: "Cottage.playerarm"
			// gives "Cottage.playerarm0" to "Cottage.playerarm2".
			Array items = Array.CreateInstance (type.GetElementType (), 3);
			for (int item = 0; item < 3; item++)
			{
				items.SetValue (Make (type.GetElementType (), name + item), item);
			}
			return items;
		}
		if (type == typeof (GameObject))
		{
			return new GameObject (name);
		}
		if (type.IsSubclassOf (typeof (Component)))
		{
			// The type is known only at run time, so AddComponent is made generic over it by
			// reflection.
			return typeof (GameObject).GetMethod ("AddComponent").MakeGenericMethod (type).Invoke (new GameObject (name), null);
		}
		UnityEngine.Object thing = (UnityEngine.Object) Activator.CreateInstance (type);
		thing.name = name;
		return thing;
	}

	public static void Run (string line)
	{
		// Splits at the first space only, so "enter Hill" gives the verb and the name, and a bare
		// "wait" leaves word empty.
		string[] words = line.Split (' ', 2);
		string word = words.Length == 2 ? words[1] : "";
		GameObject thing = GameObject.Find (word);
		KeyCode key;
		float seconds;
		if (words[0] == "enter" && thing != null)
		{
			player.transform.position = thing.transform.position;
			thing.SendMessage ("OnTriggerEnter");
		}
		else if (words[0] == "key" && Enum.TryParse (word, out key))
		{
			MonoBehaviour.TypeKey (key);
		}
		else if (words[0] == "wait" && float.TryParse (word, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		{
			MonoBehaviour.RunFrames (seconds);
		}
		else
		{
			Console.WriteLine ("Unknown command or name: " + line);
			return;
		}
		Console.WriteLine ("Inventory: " + string.Join (", ", cutscene.inventory));
	}
}
