// Starts the map screen as Unity would, then prints what the screen shows.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main ()
	{
		MapScreen.Build ();
		MapScreen.Frames (3);

		Console.WriteLine ("Countries:");
		foreach (CountryAction entry in GameObject.FindWithTag ("buttonsPanel").GetComponentsInChildren<CountryAction> ())
			Console.WriteLine ("  " + entry.countryCode + " " + entry.countryName);
		Console.WriteLine ("Coins: " + GameObject.FindWithTag ("txtAvailableCoins").GetComponent<Text> ().text);
	}
}
