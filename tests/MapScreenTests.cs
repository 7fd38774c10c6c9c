/*
 * Checks what opening the map screen builds and keeps: one entry per country with its name and
 * flag, the compare dropdowns, and the save file that carries coins and visits into the next
 * Game.Open with the same folder. The last test checks Player's percentage figures directly.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapScreenTests
{
	[Fact]
	public void OpeningListsEachCountryWithItsFlagAndKeepsThePlayersCoinsAcrossStarts ()
	{
		BoardManager boardManager = Game.Open ();

		string[] names = { "Andorra", "Argentina", "Australia", "Brazil", "Canada", "Egypt", "Germany", "India", "Japan", "Nigeria", "United Arab Emirates", "United States" };
		CountryAction[] entries = Game.Tagged ("buttonsPanel").GetComponentsInChildren<CountryAction> ();
		// Entries are compared after an ordinal sort by name, since the panel is ordered by
		// country code.
		Assert.Equal (names, entries.Select (entry => entry.countryName).OrderBy (name => name, System.StringComparer.Ordinal));
		foreach (CountryAction entry in entries) {
			Assert.Equal (entry.countryName, entry.transform.FindChild ("UIbutton").GetComponent<Text> ().text);
			Assert.Equal (entry.countryCode.ToLower (), entry.transform.FindChild ("Image").GetComponent<Image> ().sprite.texture.name);
		}
		Assert.Equal (names, boardManager.drpCountry1.options.Select (option => option.text));
		Assert.Equal (names, boardManager.drpCountry2.options.Select (option => option.text));
		Assert.Equal ("50", Game.Text ("txtAvailableCoins"));
		string dataPath = Application.persistentDataPath;
		Assert.True (File.Exists (Path.Combine (dataPath, "wm-lite-player1.dat")));

		Game.Select ("US");
		// Reopening with the same folder reads back the 48 coins left after selecting US.
		Game.Open (dataPath);

		Assert.Equal ("48", Game.Text ("txtAvailableCoins"));
		Assert.Equal (new[] { "US" }, BoardManager.getPlayerData ().countriesVisited);
	}

	[Fact]
	public void AnUnreadableSaveGivesANewGuestWith50Coins ()
	{
		string dataPath = Path.Combine (Path.GetTempPath (), "worldmap-" + System.Guid.NewGuid ());
		Directory.CreateDirectory (dataPath);
		// Text that does not load as a player gives a new Guest with 50 coins.
		File.WriteAllText (Path.Combine (dataPath, "wm-lite-player1.dat"), "not a saved player");

		Game.Open (dataPath);

		Assert.Equal ("50", Game.Text ("txtAvailableCoins"));
		Assert.Equal ("Guest", BoardManager.getPlayerData ().name);
	}

	[Fact]
	public void ThePlayersFiguresArePercentagesRoundedToTwoPlaces ()
	{
		Player player = new Player { totalCountries = 195 };
		player.countriesVisited = Enumerable.Range (0, 37).Select (i => "C" + i).ToList ();
		// 37 / 195 × 100 = 18.974…, rounded to 18.97.
		Assert.Equal (18.97f, player.getCountriesVisitedPercent ());

		player.totalCountries = 50;
		player.quizKeyword = Enumerable.Range (0, 60).Select (i => "K" + i).ToList ();
		Assert.Equal (40f, player.getQuizCovered ());
	}
}
