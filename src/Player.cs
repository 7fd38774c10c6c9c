using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;

[System.Serializable]
// This class represents a player and their stats
public class Player
{
	public string name; // Player's name
	public QuizFilter QuizFilter;
	public float availableCoins;	// The coins player earns for answering question correctly

	public float totalCountries;
	public float countriesExplored;
	public float countryNamesAnswered;
	public float countryCapitalAnswered;
	public float countryFlagAnswered;
	public float quizAttempted;
	public float quizAnswered; 
	public List<string> countriesVisited;
	public List<string> quizKeyword;
	public float filler1;

	// Calculates % of countries the user has explored
	public float getCountriesVisitedPercent()
	{
		// countriesVisited.Count is converted to float because totalCountries is a float, so the
		// division keeps its fraction. For example, 37 of 195 gives 18.97. A zero totalCountries
		// yields Infinity or NaN, not an exception.
		return (float)Math.Round((countriesVisited.Count/totalCountries)*100, 2);
	}

	// Calculates % of quiz questions the user has covered
	public float getQuizCovered()
	{
		// Each country counts for three quiz keywords, so 60 keywords over 50 countries gives 40.
		// A null list throws here.
		return (float)Math.Round((quizKeyword.Count/(totalCountries*3))*100, 2);
	}

}

[System.Serializable]
// This class represents the stats of the player
public class PlayerStats
{
	public int availableCoins;	// The coins player earns for answering question correctly
}


[System.Serializable]
public class QuizFilter
{
	public string filterType;
	public string filter;

}

[System.Serializable]
// This class represents the stats which are supposed to be accessed by admin tower
public class WMPlayerStats
{
	/// <summary>
	/// Entries are untyped objects, so readers must cast each value.
	/// </summary>
	public System.Collections.Hashtable players;	// Players details

}
