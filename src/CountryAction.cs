using UnityEngine;
using System;

/// <summary>
/// On each entry of the country list; its button calls CountryClick. Ordered by the object's name,
/// the ISO2 code.
/// </summary>
public class CountryAction : MonoBehaviour, IComparable {

	public string countryCode;
	public string countryName;
	public bool isProOnly;

	/// <summary>
	/// In the free edition a country that is not free costs COUNTRY_CLICK_COST; without the coins
	/// nothing is selected (checkAvailableCoins has shown the buy panel).
	/// </summary>
	public void CountryClick () {
		BoardManager boardManager = BoardManager.Instance ();

		if (BoardManager.LITE && !boardManager.freeCountries.Contains (countryCode)
			&& !boardManager.checkAvailableCoins (BoardManager.COUNTRY_CLICK_COST)) {
			return;
		}

		if (!BoardManager.getPlayerData ().countriesVisited.Contains (countryCode)) {
			BoardManager.getPlayerData ().countriesVisited.Add (countryCode);
		}
		boardManager.increaseCount (BoardManager.EVENT_COUNTRY_CLICK);

		boardManager.ClickCountry (countryCode);
	}

	public int CompareTo (object other) {
		return string.CompareOrdinal (name, ((CountryAction)other).name);
	}
}
