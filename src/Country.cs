using UnityEngine;
using System;

/// <summary>
/// A country of the map. Its object is named by the ISO2 code, which orders the countries;
/// BoardManager.populateCountry copies its facts from the data file.
/// </summary>
public class Country : MonoBehaviour, IComparable {

	public string countryName;
	public string countryNameLocal;
	public string countryCode;
	public string phoneCode;
	public string capital;
	public string continent;
	public string population;
	public string surfaceArea;
	public string coastline;
	public string governmentForm;
	public string currency;
	public string currencyCode;
	public string birthrate;
	public string deathrate;
	public string lifeExpectancy;
	public string forestArea;
	public string co2Emissions;
	public string tmeReqToStartBusiness;
	public string patentApplications;
	public string electricPowerConsumption;
	public string populationLivingInSlums;
	public string incomeLevel;
	public string latitude;
	public string longitude;
	public string adminRegion;
	public string region;
	public string lendingType;

	public bool isDeveloped;
	public bool isDeveloping;
	public bool isLeastDeveloped;

	public Vector3 originalPosition;
	public float mountOverride;
	public Material[] originalMaterials;

	public int CompareTo (object other) {
		return string.CompareOrdinal (name, ((Country)other).name);
	}
}
