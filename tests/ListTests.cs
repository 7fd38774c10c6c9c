/*
 * Checks how the country list is narrowed: a name search, indicator filters with a condition and a
 * stepped value, income and continent filters, the ocean layer and the compare lists. Dropdown
 * choices go through Game.Choose, which sets the value and calls the Nav handler. Each test then
 * reads the codes listed under buttonsPanel, the filter value text or the coin balance.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ListTests
{
	static Dropdown GroupFilter { get { return BoardManager.Instance ().groupFilter.GetComponent<Dropdown> (); } }
	/// <summary>
	/// The panel with the filter value and its step buttons, shown only for indicator filters.
	/// </summary>
	static GameObject Adjust { get { return Game.Tagged ("pnlFilter").transform.FindChild ("adj/pnlAdj").gameObject; } }

	// Presses btnFilterUp or btnFilterDown beside the filter's value.
	static void Step (string button) { Game.Click ("pnlFilter", "adj/pnlAdj/pnlControls/pnlContr/pnlCtrls/" + button); }

	[Fact]
	public void SearchListsTheNamesThatHoldTheTextAndClearingListsAllAgain ()
	{
		Game.Open ();

		Game.Tagged ("filterCountries").GetComponent<InputField> ().text = "an";
		Game.Tagged ("filterCountries").GetComponent<Nav> ().searchCountries ();

		// Andorra, Canada, Germany and Japan hold "an", Andorra only if case is ignored. The list
		// comes in country-code order.
		Assert.Equal (new[] { "AD", "CA", "DE", "JP" }, Game.Listed ());

		Game.Click ("pnlCountries", "btnClearSearch");

		Assert.Equal (12, Game.Listed ().Length);
		Assert.Equal ("", Game.Tagged ("filterCountries").GetComponent<InputField> ().text);
	}

	[Fact]
	public void AnIndicatorFilterListsByConditionAndSteppedValue ()
	{
		Game.Open ();

		Game.Choose (GroupFilter, "CO2 Emissions", nav => nav.drpFilterChange ());

		Assert.True (Adjust.activeSelf);
		Assert.Equal ("20.7", BoardManager.Instance ().txtFilterAdj.text);
		Assert.Equal (new[] { "AE" }, Game.Listed ());

		MapScreen.Frames (1);
		Game.Choose (BoardManager.filterCondition, ">=", nav => nav.onFilterConditionChange ());
		// One step down moves to the next lower figure, 15.48, so both AE and AU pass >=. Two
		// coins are gone by this point.
		Step ("btnFilterDown");

		Assert.Equal ("15.48", BoardManager.Instance ().txtFilterAdj.text);
		Assert.Equal (new[] { "AE", "AU" }, Game.Listed ());
		Assert.Equal (48f, Game.Coins);

		Game.Choose (BoardManager.filterCondition, "<=", nav => nav.onFilterConditionChange ());
		// <= keeps AU, whose figure equals the value, and drops only AE.
		Assert.Equal (new[] { "AD", "AR", "AU", "BR", "CA", "DE", "EG", "IN", "JP", "NG", "US" }, Game.Listed ());

		// The first press returns to 20.7; the second finds no higher step and leaves it there.
		Step ("btnFilterUp");
		Step ("btnFilterUp");
		Assert.Equal ("20.7", BoardManager.Instance ().txtFilterAdj.text);
	}

	[Fact]
	public void SteppingDownStopsAtTheSecondValue ()
	{
		Game.Open ();
		Game.Choose (GroupFilter, "Life Expectency", nav => nav.drpFilterChange ());
		MapScreen.Frames (1);

		// Twelve presses are more than the twelve countries' values need, yet the index stops at 1
		// and never reaches 0.
		for (int click = 0; click < 12; click++)
			Step ("btnFilterDown");

		Assert.Equal (1, BoardManager.filterRangeIndex);
		Assert.Equal ("69.66", BoardManager.Instance ().txtFilterAdj.text);
	}

	[Fact]
	public void IncomeAndContinentFiltersListTheirCountriesAndCostACoin ()
	{
		BoardManager boardManager = Game.Open ();

		Game.Choose (GroupFilter, "High income", nav => nav.drpFilterChange ());

		// An income filter has no value to step, so the adjust panel stays hidden.
		Assert.False (Adjust.activeSelf);
		Assert.Equal (new[] { "AD", "AE", "AU", "CA", "DE", "JP", "US" }, Game.Listed ());

		Game.Choose (GroupFilter, "Filter", nav => nav.drpFilterChange ());
		Game.Choose (boardManager.drpContinents, "Africa", nav => nav.drpContinentChange ());

		Assert.Equal (new[] { "EG", "NG" }, Game.Listed ());
		// The three choices so far have taken 50 coins down to 47.
		Assert.Equal (47f, Game.Coins);

		Game.Choose (boardManager.drpContinents, "All", nav => nav.drpContinentChange ());
		Assert.Equal (12, Game.Listed ().Length);
	}

	[Fact]
	public void WithoutCoinsAFilterGoesBackToItsFirstOption ()
	{
		BoardManager boardManager = Game.Open ();
		Game.Coins = 0;

		Game.Choose (GroupFilter, "CO2 Emissions", nav => nav.drpFilterChange ());
		Game.Choose (boardManager.drpContinents, "Asia", nav => nav.drpContinentChange ());

		Assert.Equal (0, GroupFilter.value);
		Assert.Equal (0, boardManager.drpContinents.value);
		Assert.Equal (12, Game.Listed ().Length);
		Assert.True (Game.BuyPanel.activeSelf);
	}

	[Fact]
	public void TheOceanLayerHidesTheLabelsForACoinAndSwitchingItOffRestoresThem ()
	{
		BoardManager boardManager = Game.Open ();
		Toggle ocean = Game.Tagged ("fOcean").GetComponent<Toggle> ();
		GameObject us = Game.Tagged ("map").transform.FindChild ("US").gameObject;

		ocean.isOn = true;
		ocean.GetComponent<Nav> ().onFilterTypeSelect ();

		Assert.True (Game.Tagged ("map").transform.parent.FindChild ("Oceans").gameObject.activeSelf);
		// The first two children of a country hold its labels; the ocean layer hides them and
		// gives the country the InActive material.
		Assert.False (us.transform.GetChild (0).gameObject.activeSelf || us.transform.GetChild (1).gameObject.activeSelf);
		Assert.Equal ("InActive", us.GetComponent<MeshRenderer> ().materials [0].name);
		Assert.Equal (49f, Game.Coins);

		ocean.isOn = false;
		ocean.GetComponent<Nav> ().onFilterTypeSelect ();

		Assert.False (Game.Tagged ("map").transform.parent.FindChild ("Oceans").gameObject.activeSelf);
		Assert.True (us.transform.GetChild (0).gameObject.activeSelf && us.transform.GetChild (1).gameObject.activeSelf);
		Assert.Equal ("Active", us.GetComponent<MeshRenderer> ().materials [0].name);
		// Switching the layer off costs nothing more: the balance is still 49.
		Assert.Equal (49f, Game.Coins);
		// The particle system's texture is named by a number from 1 to 13, matching the 13 bubble
		// textures loaded below.
		Assert.InRange (int.Parse (boardManager.ps.GetComponent<Renderer> ().material.mainTexture.name), 1, 13);

		boardManager.loadAllBubbleTextures ();
		Assert.Equal (13, boardManager.bubbleTextures.Count);
	}

	[Fact]
	public void UnderACommaDecimalLocaleTheFiguresReadAsTheDataWritesThem ()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone ();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		// Runs under a culture with comma decimals; the finally block restores the old culture
		// because later tests share the process.
		CultureInfo.CurrentCulture = comma;
		try {
			Game.Open ();
			Game.Choose (GroupFilter, "CO2 Emissions", nav => nav.drpFilterChange ());

			// Figures are shown with the current culture's comma, yet the filter still lists AE,
			// so the data is read apart from the culture.
			Assert.Equal ("20,7", BoardManager.Instance ().txtFilterAdj.text);
			Assert.Equal (new[] { "AE" }, Game.Listed ());

			Game.Select ("AE");
			Assert.Equal ("78,95", Game.Text ("lifeExpectancy"));
		} finally {
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void CompareListsFiveFactsOfEachChosenCountry ()
	{
		BoardManager boardManager = Game.Open ();

		Game.Choose (boardManager.drpCountry1, "Japan", nav => nav.onCompareChangeDrp1 ());
		// A second choice in the same dropdown replaces Japan, so the rows show India.
		Game.Choose (boardManager.drpCountry1, "India", nav => nav.onCompareChangeDrp1 ());
		Game.Choose (boardManager.drpCountry2, "Brazil", nav => nav.onCompareChangeDrp2 ());

		string[] labels = { "Population", "Life expectency", "Forest area", "Surface area", "CO2 Emissions" };
		Assert.Equal (labels.Zip (new[] { "1380004385", "69.66", "24.27", "3287260", "1.80" }, (l, v) => l + " " + v), Rows (boardManager.primaryCountryList));
		Assert.Equal (labels.Zip (new[] { "212559409", "75.88", "59.42", "8515770", "2.04" }, (l, v) => l + " " + v), Rows (boardManager.compareCountryList));
	}

	/// <summary>
	/// Joins each CompareAttribute row's label and value texts with a space, in hierarchy order.
	/// </summary>
	static string[] Rows (GameObject list)
	{
		return list.GetComponentsInChildren<CompareAttribute> ().Select (row => row.transform.FindChild ("lblAttribute1").GetComponent<Text> ().text
			+ " " + row.transform.FindChild ("pnlValue/txtAttribute1").GetComponent<Text> ().text).ToArray ();
	}
}
