/*
 * Handles UI events for a country board: scene and quit buttons, the metric and continent
 * dropdowns, the range up and down steps, the ocean and continent toggles, panning and zooming of
 * the object tagged "mainScreenMount", and the two country-comparison lists. Most handlers pass
 * their work to the BoardManager that Start fetches, so no handler can work before Start has run.
 * Filter handlers first call checkAvailableCoins and stop if it returns false. The static
 * BoardManager.filterRangeIndex is shared state: drpFilterChange resets it, and the up and down
 * buttons move it within the chosen metric's range list.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Nav : MonoBehaviour {



	public BoardManager boardManager;

     /// <summary>
     /// Static, so every Nav instance shares one step size. The four pan methods move by this
     /// amount, zoomOut moves by it, and zoomIn scales it down at some depths.
     /// </summary>
     public  static float inc = 5f;

	public static float maxZoomIn;
	public static float minZoomOut;
	public static float maxLeft;
	public static float maxRight;
	public static float maxUp;
	public static float maxDown;

	public static bool mouseDowm;
	// Use this for initialization
	void Start () {

		// Replaces any BoardManager set in the inspector with the one from
		// BoardManager.Instance().
		boardManager = BoardManager.Instance ();
	}

	public void btnHome(){

		// Index 0 is the first scene in the build settings.
		SceneManager.LoadScene (0);
	}

	public void btnExit(){
		Application.Quit ();
	}

	public void btnReset(){
		boardManager.reset ();
	}

	public void btnEarnCoins(){
		boardManager.earnCoins ();
	}

	public void btnCloseBuyPanel(){
		boardManager.hideBuyPanel ();
	}

	public void btnCloseErrorMsg(){
		boardManager.hideErrorMsgPanel ();
	}



	public void drpFilterChange(){

		// When coins run short, the dropdown goes back to option 0 and is made interactable, so
		// the rejected choice never stays shown.
		if (!boardManager.checkAvailableCoins (BoardManager.FILTER_RANGE_COST)) {
			boardManager.groupFilter.GetComponent<UnityEngine.UI.Dropdown> ().interactable = true;
		    boardManager.groupFilter.GetComponent<UnityEngine.UI.Dropdown> ().value = 0;
		    return;
		}

		boardManager.clearTextFilter ();

		// The range panel is hidden on every accepted change and is shown again below only for
		// metric options that are not income groups.
		boardManager.pnlFilter.transform.FindChild ("adj/pnlAdj").gameObject.SetActive (false);

		if (Debug.isDebugBuild)
			Debug.Log(transform.gameObject.name);

		UnityEngine.UI.Dropdown drpFilter = boardManager.groupFilter.GetComponent<Dropdown>();


		// Options are matched by case-sensitive substring. Text containing "Filter" loads
		// countries with false when the continent dropdown shows "All", and with true for a
		// specific continent.
		if (drpFilter.options [drpFilter.value].text.Contains ("Filter") && boardManager.drpContinents.options[boardManager.drpContinents.value].text.Contains("All") ) {

			boardManager.loadCountries (false, drpFilter.options [drpFilter.value].text);
		} else
		if ( drpFilter.options [drpFilter.value].text.Contains ("Filter")  && boardManager.drpContinents.options[boardManager.drpContinents.value].text.Contains("All") == false ) {

			boardManager.loadCountries (true, drpFilter.options [drpFilter.value].text);
		}
		else
		 if (drpFilter.options [drpFilter.value].text.Contains ("Filter") == false ) {

			// For a metric such as "CO2 Emissions" the range starts again at index 0 and the panel
			// is shown. For an option containing "income" the panel stays hidden.
			if (drpFilter.options [drpFilter.value].text.Contains ("income")  == false) {
				BoardManager.filterRangeIndex = 0;
				boardManager.setFilterRange ();
				boardManager.pnlFilter.transform.FindChild ("adj/pnlAdj").gameObject.SetActive (true);

			}

			boardManager.loadCountries (true, drpFilter.options [drpFilter.value].text);



		}

	}

	public void drpContinentChange() {
		
		if (!boardManager.checkAvailableCoins (BoardManager.FILTER_RANGE_COST)) {
			boardManager.drpContinents.GetComponent<UnityEngine.UI.Dropdown> ().interactable = true;
			boardManager.drpContinents.GetComponent<UnityEngine.UI.Dropdown> ().value = 0;
			return;
		}

		boardManager.clearTextFilter ();

		if (Debug.isDebugBuild)
			Debug.Log(transform.gameObject.name);

		// Reads the Dropdown on this GameObject, not boardManager.drpContinents. The handler
		// therefore only works when attached to the continent dropdown itself.
		UnityEngine.UI.Dropdown drpContinent = transform.gameObject.GetComponent<Dropdown>();

		// "All" loads with false and any other continent with true, so exactly one branch runs.
		if (drpContinent.options [drpContinent.value].text.Contains ("All")) {
			boardManager.loadCountries (false, drpContinent.options [drpContinent.value].text);
		} else if( drpContinent.options [drpContinent.value].text.Contains ("All")== false){
			boardManager.loadCountries (true, drpContinent.options [drpContinent.value].text);
		}

	}



	public void searchCountries(){
		// Same call as clearTextFilter, but with false where clearTextFilter passes true.
		boardManager.filterCountry (boardManager.filterCountries, false);
	}


	public void onFocus(){
		if (Debug.isDebugBuild)
			Debug.Log (transform.gameObject.name);
		// Color is a struct, so the copy is changed and then written back. Alpha 1 shows the image
		// fully; outFocus sets it to 0 to hide it.
		Color color = transform.GetComponent<Image> ().color;
		color.a = 1f;
		transform.GetComponent<Image> ().color = color;
	}

	public void outFocus(){

		Color color = transform.GetComponent<Image> ().color;
		color.a = 0f;
		transform.GetComponent<Image> ().color = color;
	}

	public GameObject continents;
	public GameObject oceans;


	public void onFilterTypeSelect(){
		// Reads the Toggle on this GameObject. Turning it off hides both overlays and restores
		// country text and materials, with no coin check.
		if(transform.GetComponent <Toggle>().isOn) {
			if (!boardManager.checkAvailableCoins (BoardManager.OCEAN_CONTINENT_COST)) {
				
				// When coins run short the toggle stays on, but no overlay is shown and the
				// country display is unchanged.
				return;

			}

			// The GameObject's name picks the overlay. A name containing "Ocean" is tested first.
			if (transform.name.Contains ("Ocean")){
				oceans.SetActive (true);
				
			}else if (transform.name.Contains ("Continent")) {
				continents.SetActive(true);
			}

			boardManager.handleCountriesText (false);
		
			boardManager.clearAllCountryMats ();

			
		}else{
			oceans.SetActive (false);
			continents.SetActive(false);
			boardManager.handleCountriesText (true);

			boardManager.resetCountryMats ();
		}
	}



	public void clearTextFilter(){
		boardManager.filterCountry (boardManager.filterCountries, true);
	}



	public void OnClickFilterUp(){

		if (!boardManager.checkAvailableCoins (BoardManager.FILTER_RANGE_COST)) {

			return;
		}

		Dropdown drpFilter = boardManager.groupFilter.GetComponent<Dropdown>();



		// The option text picks the range list. "Life Expectency" must be spelled as in the
		// dropdown option for the substring match to succeed.
		if (drpFilter.options[drpFilter.value].text.Contains("CO2")) {
			// The coin check runs before this bound. With a four-entry list, a click at index 3
			// does nothing after the check.
			if (BoardManager.filterRangeIndex < BoardManager.rangeCo2Emissions.Count-1 ) {
				BoardManager.filterRangeIndex++;
				if (drpFilter.options[drpFilter.value].text.Contains("CO2")) {
					boardManager.txtFilterAdj.text=string.Empty;
					// The label shows the range value at the new index, and countries are then
					// reloaded for the same metric.
					boardManager.txtFilterAdj.text = BoardManager.rangeCo2Emissions [BoardManager.filterRangeIndex].ToString ();

					boardManager.loadCountries (true, drpFilter.options[drpFilter.value].text);
				}
			}
		} else if (drpFilter.options[drpFilter.value].text.Contains("Life Expectency")) {
			if (BoardManager.filterRangeIndex < BoardManager.rangeLifeExpectency.Count-1 ) {
				BoardManager.filterRangeIndex++;
				if (drpFilter.options[drpFilter.value].text.Contains("Life Expectency")) {

					boardManager.txtFilterAdj.text=string.Empty;
					boardManager.txtFilterAdj.text = BoardManager.rangeLifeExpectency [BoardManager.filterRangeIndex].ToString ();

					boardManager.loadCountries (true, drpFilter.options[drpFilter.value].text);
				}
			}

		} else if (drpFilter.options[drpFilter.value].text.Contains("Forest Area")) {
			if (BoardManager.filterRangeIndex < BoardManager.rangeForestArea.Count-1 ) {
				BoardManager.filterRangeIndex++;
				if (drpFilter.options[drpFilter.value].text.Contains("Forest Area")) {

					boardManager.txtFilterAdj.text=string.Empty;
					boardManager.txtFilterAdj.text = BoardManager.rangeForestArea [BoardManager.filterRangeIndex].ToString ();
					boardManager.loadCountries (true, drpFilter.options[drpFilter.value].text);
				}


			}
		}

	}

		



	/// <summary>
	/// Reloads the current metric with no coin check and without changing filterRangeIndex.
	/// </summary>
	public void onFilterConditionChange(){

		Dropdown drpFilter = boardManager.groupFilter.GetComponent<Dropdown>();

		boardManager.loadCountries (true, drpFilter.options[drpFilter.value].text);

	}

	public void OnClickFilterDown(){

		if (!boardManager.checkAvailableCoins (BoardManager.FILTER_RANGE_COST)) {

			return;
		}

		// The lowest index is 1 when stepping down, so Down cannot return to index 0, the lowest
		// value of the range. The coin check above still runs first.
		if (BoardManager.filterRangeIndex <= 1)
			return;
		
		Dropdown drpFilter = boardManager.groupFilter.GetComponent<Dropdown>();



		// Because of the guard above, the index is at least 2 here, so it never drops below 1
		// after the decrement.
		if (drpFilter.options[drpFilter.value].text.Contains("CO2")) {
			if (BoardManager.filterRangeIndex > 0 ) {
				BoardManager.filterRangeIndex--;
				if (drpFilter.options[drpFilter.value].text.Contains("CO2")) {
					boardManager.txtFilterAdj.text = BoardManager.rangeCo2Emissions [BoardManager.filterRangeIndex].ToString ();

					boardManager.loadCountries (true, drpFilter.options[drpFilter.value].text);
				}
			}
		} else if (drpFilter.options[drpFilter.value].text.Contains("Life Expectency")) {
			if (BoardManager.filterRangeIndex > 0 ) {
				BoardManager.filterRangeIndex--;
				if (drpFilter.options[drpFilter.value].text.Contains("Life Expectency")) {

					
					boardManager.txtFilterAdj.text = BoardManager.rangeLifeExpectency [BoardManager.filterRangeIndex].ToString ();

					boardManager.loadCountries (true, drpFilter.options[drpFilter.value].text);
				}
			}

		} else if (drpFilter.options[drpFilter.value].text.Contains("Forest Area")) {
			if (BoardManager.filterRangeIndex > 0 ) {
				BoardManager.filterRangeIndex--;
				if (drpFilter.options[drpFilter.value].text.Contains("Forest Area")) {

					boardManager.txtFilterAdj.text = BoardManager.rangeForestArea [BoardManager.filterRangeIndex].ToString ();
					boardManager.loadCountries (true, drpFilter.options[drpFilter.value].text);
				}


			}
		}

	}


	public void moveLeft(){

		// The object is looked up by tag on every call. The same lookup is used by all six pan and
		// zoom methods.
		Transform mainScreenTr = (GameObject.FindWithTag ("mainScreenMount")).transform;

		// The bound is tested before the move, so x can pass it by up to one step. For example, x
		// = 528 becomes 533 and further presses then stop.
		if (mainScreenTr.position.x >  530f)
			return;

		if (Debug.isDebugBuild)
			Debug.Log ("Mouse Down-left click");
		

		// Set before the move, and by every pan and zoom method, so BoardManager can tell user
		// moves apart.
		BoardManager.isManualMove = true;
		Vector3 pos = mainScreenTr.position;

		mainScreenTr.position = new Vector3 (pos.x+inc, pos.y, pos.z);



	}
	public void moveRight(){
		Transform mainScreenTr = (GameObject.FindWithTag ("mainScreenMount")).transform;
		// Right decreases x and stops once x is below 200. For example, x = 200 moves to 195 and
		// the next press does nothing.
		if (mainScreenTr.position.x <  200f)
			return;

		BoardManager.isManualMove = true;

		Vector3 pos = mainScreenTr.position;

		mainScreenTr.position = new Vector3 (pos.x-inc, pos.y, pos.z);

	}
	public void moveUp(){
		Transform mainScreenTr = (GameObject.FindWithTag ("mainScreenMount")).transform;
		// Up decreases y and stops below 50, while Down increases y and stops above 220, each one
		// step past the bound at most.
		if (mainScreenTr.position.y <  50f )
			return;
		


		BoardManager.isManualMove = true;
		Vector3 pos = mainScreenTr.position;

		mainScreenTr.position = new Vector3 (pos.x, pos.y-inc, pos.z);

	}
	public void moveDown(){

		Transform mainScreenTr = (GameObject.FindWithTag ("mainScreenMount")).transform;

		if (mainScreenTr.position.y > 220f )
			return;


		BoardManager.isManualMove = true;
		Vector3 pos = mainScreenTr.position;

		mainScreenTr.position = new Vector3 (pos.x, pos.y+inc, pos.z);
	}

	public void zoomIn(){
		Transform mainScreenTr = (GameObject.FindWithTag ("mainScreenMount")).transform;
		// Zooming in raises z until it passes -5.
		if (mainScreenTr.position.z > -5 )
			return;
		float localinc = inc;

		// The step shrinks by depth band: z = -60 moves by 1, z = -40 by 0.5, z = -25 by 0.25, and
		// z = -10 moves by the full 5.
		if (mainScreenTr.position.z <= -50)
			localinc = localinc/5f;
		else
		if (mainScreenTr.position.z <= -30)
			localinc = localinc/10f;
		else 
		if (mainScreenTr.position.z <= -20)
			localinc = localinc/20f;
		
		

		BoardManager.isManualMove = true;
		Vector3 pos = mainScreenTr.position;

		mainScreenTr.position = new Vector3 (pos.x, pos.y, pos.z+localinc);

	}
	public void zoomOut(){
		Transform mainScreenTr = (GameObject.FindWithTag ("mainScreenMount")).transform;
		// Zooming out lowers z by the full step until it is below -180, so z can reach about -185.
		if (mainScreenTr.position.z < -180  )
			return;



		BoardManager.isManualMove = true;
		Vector3 pos = mainScreenTr.position;

		mainScreenTr.position = new Vector3 (pos.x, pos.y, pos.z-inc);

	}


	public  void onCompareChangeDrp2(){
		// Clears the comparison list, then refills it from the country chosen in this GameObject's
		// Dropdown. onCompareChangeDrp1 does the same for the primary list.
		clearChild (boardManager.compareCountryList);

		Dropdown drp =	gameObject.GetComponent<UnityEngine.UI.Dropdown>();
		string displayCountryName = drp.options [drp.value].text;

		// The displayed name is mapped to a key through countryMap, and the key then selects the
		// CountryDomain. Rows are added only when that lookup gives a non-null value.
		string countryKey = (string)boardManager.countryMap [displayCountryName];

		CountryDomain cDomain = (CountryDomain)boardManager.countries [countryKey];
		if (cDomain != null) {
			addAttribute (cDomain, "Population", cDomain.population, boardManager.compareCountryList.transform);
			addAttribute (cDomain, "Life expectency", cDomain.lifeExpectancy, boardManager.compareCountryList.transform);
			addAttribute (cDomain, "Forest area", cDomain.forestArea, boardManager.compareCountryList.transform);
			addAttribute (cDomain, "Surface area", cDomain.surfaceArea, boardManager.compareCountryList.transform);
			addAttribute (cDomain, "CO2 Emissions", cDomain.co2Emissions, boardManager.compareCountryList.transform);
		}


	}
	public  void onCompareChangeDrp1(){
		clearChild (boardManager.primaryCountryList);

		Dropdown drp =	gameObject.GetComponent<UnityEngine.UI.Dropdown>();
		string displayCountryName = drp.options [drp.value].text;

		string countryKey = (string)boardManager.countryMap [displayCountryName];

		CountryDomain cDomain = (CountryDomain)boardManager.countries [countryKey];
		if (cDomain != null) {
			addAttribute (cDomain, "Population", cDomain.population, boardManager.primaryCountryList.transform);
			addAttribute (cDomain, "Life expectency", cDomain.lifeExpectancy, boardManager.primaryCountryList.transform);
			addAttribute (cDomain, "Forest area", cDomain.forestArea, boardManager.primaryCountryList.transform);
			addAttribute (cDomain, "Surface area", cDomain.surfaceArea, boardManager.primaryCountryList.transform);
			addAttribute (cDomain, "CO2 Emissions", cDomain.co2Emissions, boardManager.primaryCountryList.transform);
		}


	}


	public  void clearChild(GameObject objectTobeCleared){
		// Without includeInactive, inactive rows are not found and so are not destroyed. The
		// object passed in is included if it has a CompareAttribute itself.
		CompareAttribute [] compareAttribute = objectTobeCleared.transform.GetComponentsInChildren<CompareAttribute> ();
		foreach (CompareAttribute ca in compareAttribute) {
			// Destroy takes effect at the end of the frame, so old rows still exist while the new
			// ones are added in the same handler.
			Destroy (ca.gameObject);		
		}
	}

	public  void addAttribute(CountryDomain countryDomain, string attributeName, string attributeValue,Transform parent){


		// Each call adds one row. The prefab must have children at "lblAttribute1" and
		// "pnlValue/txtAttribute1", or the lookups below fail.
		GameObject cmp = Instantiate (boardManager.countryComparePrefab);

		Text attribute0 = cmp.transform.FindChild ("lblAttribute1").GetComponent<Text> ();
		attribute0.text = attributeName;

		Text attribute1 = cmp.transform.FindChild ("pnlValue/txtAttribute1").GetComponent<Text> ();
		attribute1.text = attributeValue;

		// Parenting happens after both texts are set, and the row is appended after any existing
		// children of the given list.
		cmp.transform.SetParent (parent);


	}




}
