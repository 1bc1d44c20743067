/*
 * Xunit tests that drive the game through Example.Run commands on a freshly loaded scene and check
 * the inventory, which objects are active, material textures and the loaded level. Xunit makes a
 * new instance per test, so the constructor resets the scripts' static flags and the leg list
 * before Example.Load rebuilds the scene. Timed tests step frames with "wait" and assert on both
 * sides of the moment a script's wait runs out.
 */
using UnityEngine;
using System;
using System.IO;
using Xunit;

// One class, so that the tests run one at a time: the scripts' flags are static.
public class GameTests
{
	Cutscene cutscene;

	public GameTests ()
	{
		// Load does not reset these static flags, so without this a previous test's pickups would
		// carry over.
		Trigger_Mallet.HasMallet = Trigger_Hoodie.HasHoodie = Trigger_Shop_Counter.HasBeater = Trigger_Hill.HasHill = false;
		Trigger_Vagabond.HasKey = Trigger_Candle.HasCandle = Trigger_Cottage.Opened = false;
		// The list is static and Start adds to it on every Load, so it is cleared before Load.
		DogWalk.legs.Clear ();
		Example.Load ();
		cutscene = Example.cutscene;
	}

	static T Get<T> (string name) where T : Component
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	static void Play (params string[] lines)
	{
		Array.ForEach (lines, Example.Run);
	}

	static bool PlayerAndLegsShown ()
	{
		// Checks only the first leg; legs[0] exists because Load's first frame runs each leg's
		// Start.
		return Example.player.activeSelf && DogWalk.legs[0].activeSelf;
	}

	[Fact]
	public void PlaysFromGavelToEndScene ()
	{
		// Needs playthrough.txt in the working directory; Main reloads the scene, so the
		// constructor's Load is replaced.
		Console.SetIn (new StreamReader ("playthrough.txt"));
		Example.Main ();
		Assert.Equal ("EndScene", Application.loadedLevelName);
		Assert.Equal (new[] { "Gavel of Justice", "Comfortable Hoodie", "Carpet Beater", "Candle" }, Example.cutscene.inventory);
	}

	[Fact]
	public void GavelIsPickedUp ()
	{
		Trigger_Mallet mallet = Get<Trigger_Mallet> ("Mallet");
		Play ("enter Mallet");
		Assert.True (mallet.mallet.activeSelf && !mallet.worldmallet.activeSelf);
		Assert.Equal (new[] { "Gavel of Justice" }, cutscene.inventory);
		Assert.Null (GameObject.Find ("Mallet"));
	}

	[Fact]
	public void HoodieNeedsTThenHNearIt ()
	{
		Trigger_Hoodie hoodie = Get<Trigger_Hoodie> ("Hoodie");
		Play ("key T", "key H", "enter Hoodie", "key H", "key T");
		Assert.False (Trigger_Hoodie.HasHoodie || hoodie.hoodie1.activeSelf);
		Play ("key T", "key H");
		Assert.True (hoodie.hoodie1.activeSelf && hoodie.hoodie2.activeSelf && hoodie.hoodie3.activeSelf);
		Assert.Equal (hoodie.spacemonsterposttex, hoodie.spacemonstermat.mainTexture);
		Assert.Equal (hoodie.hoodienotice, hoodie.chalkboardmat.mainTexture);
		Assert.Equal (new[] { "Comfortable Hoodie" }, cutscene.inventory);
	}

	[Fact]
	public void CounterWoofsShowsBoardsAndRefusesWhilePlaying ()
	{
		Trigger_Shop_Counter counter = Get<Trigger_Shop_Counter> ("Counter");
		// The second enter comes while the first cutscene still plays and must not start another.
		Play ("enter Counter", "wait 1", "enter Counter");
		Assert.True (cutscene.Playing && !PlayerAndLegsShown ());
		// By three seconds after the first enter the cutscene is over and player and legs are
		// shown again.
		Play ("wait 2");
		Assert.True (!cutscene.Playing && PlayerAndLegsShown () && counter.chalkboard_l.activeSelf);
		Assert.Equal (counter.inittex, counter.mat_front.mainTexture);
		Play ("enter Hoodie", "key T", "key H", "enter Counter");
		Assert.Equal (counter.hoodie_no_hammer[2], counter.mat_right.mainTexture);
	}

	[Fact]
	public void CounterTradesForTheBeater ()
	{
		Trigger_Shop_Counter counter = Get<Trigger_Shop_Counter> ("Counter");
		// The trade cutscene ends between 35 and 36 seconds after entering the counter.
		Play ("enter Mallet", "enter Hoodie", "key T", "key H", "enter Counter", "wait 35");
		Assert.False (Trigger_Shop_Counter.HasBeater);
		Play ("wait 1");
		Assert.True (Trigger_Shop_Counter.HasBeater && counter.beater.activeSelf && PlayerAndLegsShown ());
		Assert.Equal (counter.hoodie_and_hammer[1], counter.mat_left.mainTexture);
		Assert.Contains ("Carpet Beater", cutscene.inventory);
		Assert.Null (GameObject.Find ("Counter"));
	}

	[Fact]
	public void BlanketsNeedTheBeaterAndBuyTheKey ()
	{
		Trigger_Hill hill = Get<Trigger_Hill> ("Hill");
		Trigger_Vagabond vagabond = Get<Trigger_Vagabond> ("Vagabond");
		Play ("enter Vagabond", "enter Hill");
		Assert.False (vagabond.key.activeSelf || hill.playercarpet.activeSelf);
		Trigger_Shop_Counter.HasBeater = true;
		Play ("enter Hill");
		Assert.True (hill.playercarpet.activeSelf && !hill.carpets[0].activeSelf);
		Assert.Equal (new[] { "Warm Blankets" }, cutscene.inventory);
		Play ("enter Vagabond");
		Assert.Equal (new[] { "Key to Windowless Cottage" }, cutscene.inventory);
		Assert.True (vagabond.key.activeSelf && vagabond.vagabond_asleep.activeSelf);
	}

	[Fact]
	public void CottageNeedsTheCandleThenOpensWithTheKey ()
	{
		Trigger_Cottage cottage = Get<Trigger_Cottage> ("Cottage");
		// The cutscene after the candle ends between 34 and 35 seconds, when player and legs
		// return.
		Play ("enter Cottage", "enter Candle", "enter Cottage", "wait 34");
		Assert.Equal (new[] { "Candle" }, cutscene.inventory);
		Assert.False (PlayerAndLegsShown ());
		Play ("wait 1");
		Assert.True (PlayerAndLegsShown () && !cottage.cottageanimation.isPlaying);
		Trigger_Vagabond.HasKey = true;
		// Both the key flag and its inventory entry are set by hand.
		cutscene.AddToInventory ("Key to Windowless Cottage");
		Play ("enter Cottage", "wait 14");
		Assert.True (cottage.cottageanimation.isPlaying && !cottage.playerarm[0].enabled && !Trigger_Cottage.Opened);
		// The key is gone from the inventory after 14 seconds, yet Opened stays false until the
		// fifteenth.
		Assert.Equal (new[] { "Candle" }, cutscene.inventory);
		Play ("wait 1");
		Assert.True (Trigger_Cottage.Opened && cottage.exitportal.activeSelf);
		Assert.Equal (cottage.FairwellTexture, cottage.WelcomeMaterial.mainTexture);
	}

	[Fact]
	public void WindowNeedsTheTape ()
	{
		WindowTrigger window = Get<WindowTrigger> ("Window");
		window.playertape.SetActive (false);
		// Without the tape, 31 seconds pass with no end cutscene.
		Play ("enter Window", "wait 31");
		Assert.False (window.endcutscene.activeSelf);
		window.playertape.SetActive (true);
		Play ("enter Window", "wait 29");
		// With the tape, Player is gone by 29 seconds and EndScene loads one second after.
		Assert.True (window.endcutscene.activeSelf && GameObject.Find ("Player") == null);
		Assert.Null (Application.loadedLevelName);
		Play ("wait 1");
		Assert.Equal ("EndScene", Application.loadedLevelName);
	}

	[Fact]
	public void TailTurnsAboutXOnlyWhileWagging ()
	{
		Transform tail = GameObject.Find ("Tail").transform;
		Quaternion before = tail.localRotation;
		// Five frames of wagging must turn the tail about x only.
		Play ("wait 0.5");
		Assert.NotEqual (before, tail.localRotation);
		Assert.True (tail.localRotation.y == 0 && tail.localRotation.z == 0);
		Get<Waggle> ("Tail").wagging = false;
		before = tail.localRotation;
		Play ("wait 1");
		Assert.Equal (before, tail.localRotation);
	}
}
