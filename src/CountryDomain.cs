
/// <summary>
/// One country's facts as BoardManager.readData reads them from the data file.
/// </summary>
public class CountryDomain {

	/// <summary>
	/// Every fact, numeric ones such as population included, is held as a string, so any arithmetic
	/// or sorting on them needs parsing first.
	/// </summary>
	public string countryName;
	public string countryCode;
	public string iso2Code;
	public string countryNameLocal;
	public string continent;
	public string currency;
	public string currencyCode;
	public string coastline;
	public string governmentForm;
	public string phoneCode;
	public string incomeLevel;
	public string capital;
	public string latitude;
	public string longitude;
	public string adminRegion;
	public string region;
	public string lendingType;
	public string population;
	public string surfaceArea;
	public string forestArea;
	public string co2Emissions;
	public string lifeExpectancy;
	public string tmeReqToStartBusiness;
	public string birthrate;
	public string deathrate;
	public string patentApplications;
	public string electricPowerConsumption;
	public string populationLivingInSlums;

	/// <summary>
	/// The three development flags are separate fields, so nothing here keeps exactly one of them
	/// set.
	/// </summary>
	public bool isDeveloped;
	public bool isDeveloping;
	public bool isLeastDeveloped;
}
