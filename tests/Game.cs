using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Opens the map screen through the example's scene, with the game's statics cleared and the
// player's data in a fresh folder, as on a first start.
static class Game
{
	public static BoardManager Open (string dataPath = null)
	{
		const BindingFlags privateStatic = BindingFlags.NonPublic | BindingFlags.Static;
		typeof (BoardManager).GetField ("boardManager", privateStatic).SetValue (null, null);
		typeof (TelvarenAdManager).GetField ("telvarenAdManager", privateStatic).SetValue (null, null);
		BoardManager.localPlayerData = null;
		BoardManager.isZoom = BoardManager.isManualMove = BoardManager.isGameOn = false;
		BoardManager.totalQuestions = BoardManager.correctAnswers = BoardManager.wrongAnswers = 0;
		BoardManager.filterRangeIndex = 0;
		BoardManager.rangeCo2Emissions = BoardManager.rangeLifeExpectency = BoardManager.rangeForestArea = null;
		BoardManager.cWithTwoText.Clear ();
		Input.touches = new Touch[0];
		Application.persistentDataPath = dataPath ?? Path.Combine (Path.GetTempPath (), "worldmap-" + Guid.NewGuid ());

		MapScreen.Build ();
		MapScreen.Frames (1);
		return BoardManager.Instance ();
	}

	public static GameObject Tagged (string tag) { return GameObject.FindWithTag (tag); }

	public static string Text (string tag) { return Tagged (tag).GetComponent<Text> ().text; }

	public static T Find<T> (string tag, string path) { return Tagged (tag).transform.FindChild (path).GetComponent<T> (); }

	public static void Click (string tag, string path) { Find<Button> (tag, path).onClick.Invoke (); }

	public static void Select (string countryCode) { Click ("buttonsPanel", countryCode); }

	// The buy panel, child 0 of pnlBuyFullVer, which checkAvailableCoins shows when coins run short.
	public static GameObject BuyPanel { get { return Tagged ("pnlBuyFullVer").transform.GetChild (0).gameObject; } }

	// The dropdowns, the country list and Nav's buttons, which disableScript switches off.
	public static bool ControlsEnabled ()
	{
		return BoardManager.Instance ().groupFilter.GetComponent<Dropdown> ().interactable
			&& Find<Button> ("buttonsPanel", "US").interactable && Find<Button> ("actionButtons", "btnLeft").interactable;
	}

	public static float Coins { get { return BoardManager.getPlayerData ().availableCoins; } set { BoardManager.getPlayerData ().availableCoins = value; } }

	public static string[] Listed ()
	{
		return Tagged ("buttonsPanel").GetComponentsInChildren<CountryAction> ().Select (entry => entry.countryCode).ToArray ();
	}

	// Picks an option by its text and calls the dropdown's Nav handler, as a player's choice would.
	public static void Choose (Dropdown dropdown, string option, Action<Nav> handler)
	{
		dropdown.value = dropdown.options.FindIndex (o => o.text == option);
		handler (dropdown.GetComponent<Nav> ());
	}

	public static string Printed (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter ();
		Console.SetOut (printed);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return printed.ToString ();
	}
}
