/*
 * Builds and holds one shared manager for a Unity map of countries. On the first call to
 * Instance() it finds the scene UI by tag, loads materials, prefabs and a semicolon-separated
 * country data file, loads or creates saved player data, and creates one list entry per country on
 * the map. Country data goes from the text asset into CountryDomain records in the countries
 * table, then into each Country component and its list entry when loadCountries runs, and the same
 * method runs again with search text, group, numeric range and continent filters. Clicking a
 * country dims the others, shows its attributes and flag, and moves the camera to a distance taken
 * from the mountOverride table. Quiz rounds pick four distinct countries, shuffle the answer
 * options and update player counters; in the lite build coins are charged through
 * checkAvailableCoins, and player data is saved with a binary formatter.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System.Xml.Linq;
using Object = UnityEngine.Object;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Globalization;

using GoogleMobileAds.Api;

/// <summary>
/// A plain C# class, not a MonoBehaviour. Most instance methods read the static boardManager field
/// instead of this, so they only work after Instance() has built it.
/// </summary>
public class BoardManager
{

	/// <summary>
	/// Event names for increaseCount. Its switch compares these exact strings, so any other value
	/// only triggers the save at the end.
	/// </summary>
	public const string EVENT_COUNTRY_CLICK = "COUNTRY_CLICK";
	public const string EVENT_QUIZ_CORRECT_ANSWER = "QUIZ_CORRECT_ANSWER";
	public const string EVENT_QUIZ_WRONG_ANSWER = "QUIZ_WRONG_ANSWER";

	/// <summary>
	/// Matched with Contains against the question-type dropdown text, so a label only has to
	/// include the word for the matching branch to be chosen.
	/// </summary>
	public const string FILTER_CAPITAL = "Capital";
	public const string FILTER_FLAG = "Flag";
	public const string FILTER_COUNTRY_NAME = "Country";

	/// <summary>
	/// While true, every call to Instance() rebuilds the whole manager and re-reads the scene.
	/// Nothing in this class sets it back to false.
	/// </summary>
	public static bool resetFlag = false;

	public static bool restCountry = false;
	public static bool isZoom = false;
	public static bool isManualMove = false;

	/**
	 * LITE free version
	 * Pro Full Version
	 **/
	public static bool LITE = true;

	public static string fullVersionPackage = "com.telvaren.edu.full.worldmap";
	public static string iOSFullAppId ="<ios-full-app-id>";
	public static string iOSLiteAppId ="<ios-lite-app-id>";

	public static String liteVersionPackage = "com.telvaren.edu.lite.worldmap";

	/// <summary>
	/// Rows of the data file are split on this character and fields on fieldSeperator. Quotes are
	/// stripped only after splitting, so a semicolon inside a quoted field still splits it.
	/// </summary>
	private char lineSeperater = '\n'; // It defines line seperate character
		private char fieldSeperator = ';'; // It defines field seperate chracter

		/// <summary>
		/// Keyed by country code (column 2 of each data row), with a CountryDomain as each value.
		/// readData fills it; populateCountry and loadCountries read it.
		/// </summary>
		public Hashtable countries = new Hashtable ();
		/// <summary>
		/// Maps a country code to a boxed float camera distance. loadMountOverride fills it and
		/// getMountOverride reads it.
		/// </summary>
		public Hashtable mountOverride = new Hashtable();

		/// <summary>
		/// Filled only in the lite build, by populateFreeCountries.
		/// </summary>
		public List<string> freeCountries = new List<string>();

		public TelvarenAdManager telvarenAdManager;
		public BannerView bannerView;
		public InterstitialAd interstitial;
		public InterstitialAd interstitialRandom;


		public static string selectedPlayer;

	/// <summary>
	/// True only while Instance() is building the manager. If Instance() is called again during
	/// that build with resetFlag set, it returns the partly built object instead of starting a
	/// second build.
	/// </summary>
	public static  bool isInit = false;
	public static  bool isGameOn = false;
	public static  bool settingsFlag = false;

	/// <summary>
	/// Index into the active range list chosen by setFilterRange. That method only changes it while
	/// it is 0, so once set it stays until a new build resets it to 0.
	/// </summary>
	public static int filterRangeIndex = 0;


		/// <summary>
		/// The shared instance returned by Instance(). Instance methods below work through this
		/// field.
		/// </summary>
		private static BoardManager boardManager;

		/// <summary>
		/// Instantiated copies loaded from resources at start-up, each wrapped in a one-element
		/// array (activeMats, inActiveMats) because MeshRenderer.materials takes an array.
		/// </summary>
		private Material activeMaterial;
		private Material inActiveMaterial;

		public Vector3 originalPosition;

		public TextAsset csvFile; // Reference of CSV file
		public TextAsset csvDynFile; // Reference of Dynamic CSV file

		public Text txtCountryName;
		public Text txtPhoneCode;
		public Text txtCountryCode;
		public Text txtContinent;
		public Text txtCapital;
		public Text txtPopulation;
		public Text txtSurfaceArea;
		public Text txtCoastline;
		public Text txtGovernmentForm;
		public Text txtCurrency;
		public Text txtCurrencyCode;
		public Text txtBirthrate;
		public Text txtDeathrate;
		public Text txtLifeExpectancy;
		public Text txtStatus;

		public Text forestArea;
		public Text co2Emissions;
		public Text tmeReqToStartBusiness;
		public Text patentApplications;
		public Text electricPowerConsumption;
		public Text populationLivingInSlums;
		public Text incomeLevel;
		public Text latitude;
		public Text longitude;
		public Text adminRegion;
		public Text lendingType;

		public GameObject buttonsPanel;
		private GameObject buttonPrefab;
		private GameObject pnlCountryPrefab;

		public GameObject map; // reference to map object

		public InputField filterCountries;
		public GameObject groupFilter;

		public GameObject pnlAttributes;

		public GameObject buyPanel;
		public GameObject pnlDynAttributes;

		public GameObject pnlDynPrefab;


		public GameObject countriesCanvas;

		public GameObject pnlCountries;

		public GameObject panelAttributes;

		public GameObject actionButtons;

		public Text txtRegion;

		public GameObject btnFindCountry;
		public GameObject pnlFindContryGame;

		public GameObject gameObjQuestion;

		public GameObject pnlAnswerOptions;


		public Hashtable gameAttributes;

		public GameObject togAnswerOptionPrefab;
		public GameObject flagOptionPrefab;

		public GameObject toggleGroup;

		public GameObject pnlScore;

		public GameObject btnStartGame;

		public GameObject pnlSettings;
		public GameObject btnSettings;
		public GameObject drpQuestionType;

		public TelvarenTTSPlugin telvarenTTSPlugin;

		public Toggle continents;
		public Toggle oceans;

		public Text txtFilterAdj;

		public GameObject pnlFilterAdj;
		public GameObject pnlFilter;

		public static float filterRange;

		/// <summary>
		/// Distinct values rounded to two decimals, collected per country by populateRange and
		/// sorted ascending at the end of a full load. setFilterRange starts the adjuster at the
		/// last, and so largest, entry.
		/// </summary>
		public static List<float> rangeCo2Emissions;

		public static List<float> rangeLifeExpectency;

		public static List<float> rangeForestArea;

		/// <summary>
		/// Comparison dropdown under the filter panel. Its option text must be exactly =, &gt;= or
		/// &lt;= for a numeric filter in loadCountries to apply.
		/// </summary>
		public static Dropdown filterCondition;

		public Text txtTotalQuestions;
		public Text txtCorrectAnswers;
		public Text txtWrongAnswers;

		/// <summary>
		/// Static quiz tallies shared by every user of the class. This file only resets them when
		/// the class is loaded.
		/// </summary>
		public static int totalQuestions = 0;
		public static int correctAnswers = 0;
		public static int wrongAnswers = 0;

		public GameObject quizSound;

		public GameObject scorePanel;
		public Text scoreTimer;


		public static int availableCoins;
		public Text txtAvailableCoins;

		/// <summary>
		/// Read and written by LoadData and SaveData. Its players table is keyed by player name,
		/// and getPlayerData looks up selectedPlayer in it.
		/// </summary>
		public static WMPlayerStats localPlayerData;

		public bool IsSceneBeingLoaded = false;

		public Text txtQuizRewardsEarned;
		public Text txtAvailableRewards;
		public Text txtContriesExplored;
		public Text txtQuizCovered;
		public Text txtQuizAnswered;

		public GameObject scoreBoardPanel;

		public Dropdown drpCountry1;
		public Dropdown drpCountry2;

		/// <summary>
		/// Country name to code, filled by readData together with countryNameList. After sorting,
		/// that list fills both comparison dropdowns.
		/// </summary>
		public Hashtable countryMap;

		public GameObject primaryCountryList;
		public GameObject compareCountryList;
		public GameObject countryComparePrefab;
		public List<string> countryNameList;


		public static bool firstAttepmt = true;


		public Dropdown drpContinents;

		public Button btnInfo;

		public GameObject pnlFeatures;

		public ParticleSystem ps;

		public Material originalBubbleMat;

		public List<Texture2D> bubbleTextures;

		public static Rect flagRect = new Rect(64, 64, 64, 64);
		/// <summary>
		/// Centre pivot passed to every Sprite.Create call that makes a flag sprite.
		/// </summary>
		public static Vector2 flagVector = new Vector2(0.5f, 0.5f);

		/// <summary>
		/// Codes whose map object has a second child (index 1) that handleCountriesText shows and
		/// hides along with the first. Instance() fills it.
		/// </summary>
		public static List<string> cWithTwoText = new List<string>();

		/// <summary>
		/// Coin prices callers pass to checkAvailableCoins. QUIZ_REWARD_COINS is also the step
		/// added to the per-type quiz counters and the multiplier for the rewards-earned label.
		/// </summary>
		public static int COUNTRY_CLICK_COST = 2;
		public static int COUNTRY_ATTRIB_CLICK_COST = 1;
		public static int QUIZ_COST = 2;
		public static int FILTER_RANGE_COST = 1;
		public static int OCEAN_CONTINENT_COST = 1;

		public static int QUIZ_REWARD_COINS = 5;

		public static int adCounter = 0;
		public Material[] activeMats { get; set;}

		public Material[] inActiveMats { get; set;}
		public static string countryName { get;	set; }
		public static string phoneCode { get; set; }
		public static string countryCode { get; set; }

		// Loads the instance of boardmanager.
		// Initializes all the necessary objects at the start of the game/app.
		public static BoardManager Instance ()
		{
				// A build runs when no instance exists yet or resetFlag is set. The isInit check
				// stops a nested call from rebuilding while the first build is still running.
				if (boardManager == null || resetFlag) {
				if(!isInit) { //boardmanager initialization condition
				
						// These codes are appended on every build, so a rebuild triggered by
						// resetFlag adds them to the list again.
						cWithTwoText.Add("US");
						cWithTwoText.Add("AG");
						cWithTwoText.Add("BQ");
						cWithTwoText.Add("PS");
						cWithTwoText.Add("PW");
						cWithTwoText.Add("SH");
						cWithTwoText.Add("TK");
						cWithTwoText.Add("TO");

						filterRangeIndex = 0;

						isInit = true;
						// Assigned before any setup call, because readData, loadCountries and the
						// other helpers reach shared data through this static field rather than
						// through this.
						boardManager = new BoardManager ();

						boardManager.countryNameList = new List<string>();
						boardManager.countryMap = new Hashtable();
				
						boardManager.telvarenAdManager = TelvarenAdManager.Instance();

						// Ads are requested only in the lite build. Otherwise bannerView and the
						// two interstitials stay null, and showBanner checks LITE before using
						// them.
						if(BoardManager.LITE) {
							boardManager.bannerView = boardManager.telvarenAdManager.requestBanner();
							boardManager.interstitial = boardManager.telvarenAdManager.RequestInterstitial();
							boardManager.interstitialRandom = boardManager.telvarenAdManager.RequestInterstitialRandom();
						}

						boardManager.mountOverride = new Hashtable();
						// Must run before loadCountries. populateCountry asks getMountOverride for
						// every listed country, and unboxing the null returned for a missing key
						// into a float throws.
						boardManager.loadMountOverride();

						// Continent objects are found with FindObjectsOfType, which only returns
						// active objects, and are switched off here at start-up.
						boardManager.disableContinents();

						// Fills gameAttributes, whose labels randomCountry appends to the question
						// text.
						boardManager.addAttributes();

						boardManager.countriesCanvas = GameObject.FindWithTag("canvasCountries");
						boardManager.pnlCountries = GameObject.FindWithTag ("pnlCountries");

						boardManager.panelAttributes = GameObject.FindWithTag("panelAttributes");

						boardManager.btnFindCountry = GameObject.FindWithTag("btnFindCountry");
						boardManager.pnlFindContryGame = GameObject.FindWithTag ("pnlFindContryGame");

						// The animator is stopped and disabled so it cannot overwrite the pivot
						// set on the next line.
						boardManager.pnlFindContryGame.GetComponent<Animator>().Stop();
						boardManager.pnlFindContryGame.GetComponent<Animator>().enabled = false;
						boardManager.pnlFindContryGame.GetComponent<RectTransform>().pivot = new Vector2(-1, 0);

						boardManager.gameObjQuestion = GameObject.FindGameObjectWithTag("pnlQuestion");
						boardManager.pnlAnswerOptions = GameObject.FindGameObjectWithTag("pnlAnswerOptions");
						boardManager.togAnswerOptionPrefab = (GameObject)Resources.Load ("TelvarenResources/Prefabs/togAnsOption");

						boardManager.toggleGroup = GameObject.FindGameObjectWithTag ("toggleGroup");

						boardManager.pnlScore = GameObject.FindGameObjectWithTag ("pnlScore");

						boardManager.btnStartGame = GameObject.FindGameObjectWithTag ("btnStartGame");

						boardManager.pnlSettings = GameObject.FindGameObjectWithTag("pnlSettings");

						boardManager.btnSettings = GameObject.FindGameObjectWithTag("btnSettings");

						boardManager.drpQuestionType = GameObject.FindGameObjectWithTag ("drpQuestionType");

						boardManager.continents = GameObject.FindGameObjectWithTag("fContinent").GetComponent<Toggle>();
						boardManager.oceans = GameObject.FindGameObjectWithTag("fOcean").GetComponent<Toggle>();

						boardManager.drpContinents = GameObject.FindWithTag("drpContinents").GetComponent<Dropdown>();

						boardManager.btnInfo = GameObject.FindWithTag("btnInfo").GetComponent<Button>();


						// Object.Instantiate makes separate material copies, so later changes to
						// these materials do not touch the asset in the resources folder.
						boardManager.activeMaterial = (Material)Object.Instantiate (Resources.Load ("TelvarenResources/Materials/Active", typeof(Material)));
		            	boardManager.activeMats = new Material[1];
		            	boardManager.activeMats[0] = boardManager.activeMaterial;
		            
		            	boardManager.inActiveMaterial = (Material)Object.Instantiate (Resources.Load ("TelvarenResources/Materials/InActive", typeof(Material)));
		            	boardManager.inActiveMats = new Material[1];
		            	boardManager.inActiveMats[0] = boardManager.inActiveMaterial;
			

						// The country data file read by readData further down. It must be loaded
						// before that call.
						boardManager.csvFile = (TextAsset)Object.Instantiate (Resources.Load ("TelvarenResources/Files/countries", typeof(TextAsset)));

						boardManager.txtCountryName = GameObject.FindWithTag ("countryName").GetComponent<Text>();
						boardManager.txtPhoneCode = GameObject.FindWithTag ("phoneCode").GetComponent<Text>();
						boardManager.txtCountryCode = GameObject.FindWithTag ("countryCode").GetComponent<Text>();
						boardManager.txtContinent = GameObject.FindWithTag ("continent").GetComponent<Text>();
						boardManager.txtRegion = GameObject.FindWithTag ("region").GetComponent<Text>();
						boardManager.txtCapital = GameObject.FindWithTag ("capital").GetComponent<Text>();
						boardManager.txtPopulation = GameObject.FindWithTag ("population").GetComponent<Text>();
						boardManager.txtSurfaceArea = GameObject.FindWithTag ("surfaceArea").GetComponent<Text>();
						boardManager.txtCoastline = GameObject.FindWithTag ("coastline").GetComponent<Text>();
						boardManager.txtGovernmentForm = GameObject.FindWithTag ("governmentForm").GetComponent<Text>();
						boardManager.txtCurrency = GameObject.FindWithTag ("currency").GetComponent<Text>();
						boardManager.txtCurrencyCode = GameObject.FindWithTag ("currencyCode").GetComponent<Text>();
						boardManager.txtBirthrate = GameObject.FindWithTag ("birthRate").GetComponent<Text>();
						boardManager.txtDeathrate = GameObject.FindWithTag ("deathRate").GetComponent<Text>();
						boardManager.txtLifeExpectancy = GameObject.FindWithTag ("lifeExpectancy").GetComponent<Text>();

				
						/**
						 * Filter Group Dropdown List
						 * Get reference of group filter drop down list.
						*/
						boardManager.groupFilter = GameObject.FindWithTag ("groupFilter");

						/**
						 * Buy panel UI components
						*/
						boardManager.buyPanel = GameObject.FindWithTag ("pnlBuyFullVer");

						/*
						 * All the buttons
						*/
						boardManager.actionButtons = GameObject.FindWithTag ("actionButtons");



						boardManager.pnlFilterAdj = GameObject.FindWithTag ("pnlFilterAdj");

						boardManager.pnlFilter = GameObject.FindWithTag ("pnlFilter");

						boardManager.scoreBoardPanel = GameObject.FindWithTag("scoreBoardPanel");
						// Found by fixed child paths under the scoreboard panel. If any object on
						// a path is renamed, FindChild returns null and the following
						// GetComponentInChildren call throws.
						boardManager.txtQuizRewardsEarned = boardManager.scoreBoardPanel.transform.
							FindChild("pnlScoreBoard/pnlRewards/pnlRewards/pnlRewards/pnlQuizRE/txtQuizRewardsEarned").GetComponentInChildren<Text>();
						boardManager.txtAvailableRewards = boardManager.scoreBoardPanel.transform.
							FindChild("pnlScoreBoard/pnlRewards/pnlRewards/pnlRewards/pnlAvailableRewards/txtAvailableRewards").GetComponentInChildren<Text>();
						boardManager.txtContriesExplored = boardManager.scoreBoardPanel.transform.
							FindChild("pnlScoreBoard/pnlRewards/pnlRewards/pnlRewards/pnlCountriesExplored/txtCountriesExplored").GetComponentInChildren<Text>();
						boardManager.txtQuizCovered = boardManager.scoreBoardPanel.transform.
							FindChild("pnlScoreBoard/pnlRewards/pnlRewards/pnlRewards/pnlQuizCovered/txtQuizCovered").GetComponentInChildren<Text>();
						boardManager.txtQuizAnswered = boardManager.scoreBoardPanel.transform.
							FindChild("pnlScoreBoard/pnlRewards/pnlRewards/pnlRewards/pnlQuizAns/txtQuizAns").GetComponentInChildren<Text>();

						boardManager.drpCountry1 = boardManager.scoreBoardPanel.transform.
							FindChild("pnlCompareCountries/pnlDropDown/pnlDrp1/drpCountry1").GetComponent<Dropdown>();
						boardManager.drpCountry2 = boardManager.scoreBoardPanel.transform.
							FindChild("pnlCompareCountries/pnlDropDown/pnlDrp2/drpCountry2").GetComponent<Dropdown>();

						boardManager.primaryCountryList = boardManager.scoreBoardPanel.transform.
							FindChild("pnlCompareCountries/pnlSelectCountry/pnlPrimary/list").gameObject;
						boardManager.compareCountryList = boardManager.scoreBoardPanel.transform.
							FindChild("pnlCompareCountries/pnlSelectCountry/pnlCompared/list").gameObject;
		

						boardManager.txtTotalQuestions = GameObject.FindWithTag("txtTotalQuestions").GetComponent<Text>();
						boardManager.txtCorrectAnswers = GameObject.FindWithTag("txtCorrectAnswers").GetComponent<Text>();
						boardManager.txtWrongAnswers = GameObject.FindWithTag("txtWrongAnswer").GetComponent<Text>();

						  boardManager.scorePanel = GameObject.FindWithTag("scorePanel");
						  boardManager.scoreTimer = GameObject.FindWithTag("txtTime").GetComponent<Text>();


						boardManager.txtAvailableCoins = GameObject.FindWithTag("txtAvailableCoins").GetComponent<Text>();

						boardManager.txtFilterAdj = boardManager.pnlFilter.transform.FindChild("adj/pnlAdj/pnlControls/pnlContr/pnlCtrls/txtFilterAdj").GetComponent<Text>();
						filterCondition = boardManager.pnlFilter.transform.FindChild("adj/pnlAdj/pnlControls/pnlContr/filterConditions").GetComponent<Dropdown>();

						boardManager.pnlFilter.transform.FindChild("adj/pnlAdj").gameObject.SetActive(false);

						// Guest is the only key initPlayerData creates, so getPlayerData finds
						// data only while this name is selected.
						selectedPlayer = "Guest";
						

						boardManager.forestArea = GameObject.FindWithTag("forestArea").GetComponent<Text>();
						boardManager.co2Emissions = GameObject.FindWithTag("co2Emissions").GetComponent<Text>();
						boardManager.tmeReqToStartBusiness = GameObject.FindWithTag("tmeReqToStartBusiness").GetComponent<Text>();
						boardManager.patentApplications = GameObject.FindWithTag("patentApplications").GetComponent<Text>();
						boardManager.electricPowerConsumption = GameObject.FindWithTag("electricPowerConsumption").GetComponent<Text>();
						boardManager.populationLivingInSlums = GameObject.FindWithTag("populationLivingInSlums").GetComponent<Text>();
						boardManager.incomeLevel = GameObject.FindWithTag("incomeLevel").GetComponent<Text>();
						boardManager.latitude = GameObject.FindWithTag("latitude").GetComponent<Text>();
						boardManager.longitude = GameObject.FindWithTag("longitude").GetComponent<Text>();
						boardManager.adminRegion = GameObject.FindWithTag("adminRegion").GetComponent<Text>();
						boardManager.lendingType = GameObject.FindWithTag("lendingType").GetComponent<Text>();

						boardManager.quizSound = GameObject.FindWithTag("quizSound");

						boardManager.flagOptionPrefab = (GameObject)Resources.Load ("TelvarenResources/Prefabs/flagOption");
						boardManager.telvarenTTSPlugin = new TelvarenTTSPlugin();
						// Needs csvFile, loaded above, and the countryNameList and countryMap
						// created at the top of the build.
						boardManager.readData();

						// Player data must exist before loadCountries, which writes totalCountries
						// into it. This call also needs txtAvailableCoins, which was found above.
						BoardManager.loadPlayerData();

						if(BoardManager.LITE) {
							boardManager.populateFreeCountries();
						}

						boardManager.buttonsPanel = GameObject.FindWithTag ("buttonsPanel");
						boardManager.map = GameObject.FindWithTag ("map");
						boardManager.buttonPrefab = (GameObject)Resources.Load ("TelvarenResources/Prefabs/UIbutton");
						boardManager.pnlCountryPrefab = (GameObject)Resources.Load ("TelvarenResources/Prefabs/pnlCountry");
						boardManager.countryComparePrefab = (GameObject)Resources.Load ("TelvarenResources/Prefabs/pnlCompareAttribute");
		
						/*
							 * Parameters: panel - buttons panel, prefab - button prefab(copy), map - the whole map object group,
							 * reload - reload flag, groupFilter - group filter, filterText - search text
						*/
						boardManager.loadCountries (boardManager.buttonsPanel, boardManager.buttonPrefab, boardManager.map, false,
								string.Empty,string.Empty);

					
						boardManager.filterCountries = GameObject.FindWithTag("filterCountries").GetComponent<InputField>();
						boardManager.pnlAttributes = GameObject.FindWithTag ("attributesPanel");


						// Scoreboard labels come from saved counters. Rewards earned is
						// quizAnswered times QUIZ_REWARD_COINS, so 4 answered quizzes show 20.
						boardManager.txtQuizRewardsEarned.text = (BoardManager.getPlayerData().quizAnswered * QUIZ_REWARD_COINS).ToString();
						boardManager.txtQuizAnswered.text = BoardManager.getPlayerData().quizAnswered + "";
						boardManager.txtQuizCovered.text = BoardManager.getPlayerData().quizAttempted + "";
						boardManager.txtAvailableRewards.text = getPlayerData().availableCoins + "";
						boardManager.txtContriesExplored.text = getPlayerData().getCountriesVisitedPercent() + "%";

						// The particle system must be a direct child named rewardBubble of the
						// main camera. Its current material is kept in originalBubbleMat.
						boardManager.ps = Camera.main.transform.FindChild("rewardBubble").GetComponent<ParticleSystem>();

						boardManager.originalBubbleMat = boardManager.ps.GetComponent<Renderer>().material;

					
						boardManager.filterCountries.interactable = true;

						// Sorted once, after readData has added every name, so both comparison
						// dropdowns list countries in sort order.
						boardManager.countryNameList.Sort();
						boardManager.drpCountry1.AddOptions(boardManager.countryNameList);
						boardManager.drpCountry2.AddOptions(boardManager.countryNameList);

						boardManager.pnlDynAttributes =  GameObject.FindWithTag("pnlDynAttributes");

						boardManager.pnlFeatures = GameObject.FindWithTag("pnlFeatures");

						// The second child of the features panel is shown only in the lite build.
						if(!BoardManager.LITE) {
							boardManager.pnlFeatures.transform.GetChild(1).gameObject.SetActive(false);
						}else {
							boardManager.pnlFeatures.transform.GetChild(1).gameObject.SetActive(true);
						}


						// Cleared only at the very end. An exception anywhere above leaves isInit
						// true, so later calls return the existing instance without another build.
						isInit = false;

				}
			}
			return boardManager;
		}
	
		/// <summary>
		/// Loads saved data once. If nothing could be loaded, it creates a fresh Guest record with
		/// 50 coins and writes it to disk straight away, then shows the coin count. Needs
		/// boardManager.txtAvailableCoins to be set already.
		/// </summary>
		public static void loadPlayerData() {
			if(BoardManager.localPlayerData == null) {
				try {
					BoardManager.LoadData();
				}catch(FileNotFoundException) {
					if(UnityEngine.Debug.isDebugBuild) {
						UnityEngine.Debug.Log("First load player data.");
					}
				}
			}

			if(BoardManager.localPlayerData == null) {
				// initPlayerData(0) takes the default branch, so the new Guest starts with 50
				// coins.
				BoardManager.initPlayerData(0f);
				BoardManager.SaveData();
			}

			if(BoardManager.localPlayerData != null) {

					boardManager.txtAvailableCoins.text = getPlayerData().availableCoins + "";
			}
		}

		/// <summary>
		/// Replaces all player data with a single Guest entry. A pCoins above zero becomes the
		/// starting balance; zero or a negative value gives 50. For example, initPlayerData(12)
		/// starts with 12 coins and initPlayerData(0) with 50.
		/// </summary>
		public static void initPlayerData(float pCoins) {
			BoardManager.localPlayerData = new WMPlayerStats();

			List<Player> players = new List<Player>();

				/**
				 * By defauls just create Guest
				 * 
				 * */

			BoardManager.selectedPlayer = "Guest";

			Player guestPlayer = new Player();
			guestPlayer.name = "Guest";

			if(pCoins > 0) {
				guestPlayer.availableCoins = pCoins;
			}else {
				guestPlayer.availableCoins = 50;
			}


			guestPlayer.countriesVisited = new List<string>();
			players.Add(guestPlayer);

			BoardManager.localPlayerData.players = new Hashtable();
			// The players table gets exactly one key, the value just set in selectedPlayer, which
			// is what getPlayerData looks up.
			BoardManager.localPlayerData.players.Add(BoardManager.selectedPlayer, guestPlayer);
		}

		/**
		 * Returns the active player data
		*/
		public static Player getPlayerData() {
			// Throws if localPlayerData is null, so loadPlayerData or initPlayerData must run
			// first. If selectedPlayer has no entry, the Hashtable returns null and so does this
			// method.
			return (Player)BoardManager.localPlayerData.players[BoardManager.selectedPlayer];
		}
		/// <summary>
		/// Child 0 of the buy panel belongs to the show/hide buy-panel pair and child 1 to the
		/// error-message pair. Showing either locks the map UI through disableScript; hiding either
		/// unlocks it through enableScript.
		/// </summary>
		public void hideBuyPanel() {
			boardManager.buyPanel.transform.GetChild(0).gameObject.SetActive(false);
			enableScript();
		}

		public void showBuyPanel() {
			boardManager.buyPanel.transform.GetChild(0).gameObject.SetActive(true);
			disableScript();
		}

		public void showErrorMsgPanel() {
			boardManager.buyPanel.transform.GetChild(1).gameObject.SetActive(true);
			disableScript();
		}

		public void hideErrorMsgPanel() {
			boardManager.buyPanel.transform.GetChild(1).gameObject.SetActive(false);
			enableScript();
		}

		/// <summary>
		/// Adds a fixed set of seven country codes. Instance() calls it only in the lite build.
		/// </summary>
		public void populateFreeCountries() {

			freeCountries.Add("AD");
			freeCountries.Add("AE");
			freeCountries.Add("AF");
			freeCountries.Add("AG");
			freeCountries.Add("AL");
			freeCountries.Add("AM");
			freeCountries.Add("AO");


		}

		/// <summary>
		/// Rebuilds the list from the search field and the selected group. isClear empties the
		/// search field found by tag first. If the passed field is that same field, the empty-text
		/// branch below then reloads with the group filter only.
		/// </summary>
		public void filterCountry(InputField filter, bool isClear) {
			Dropdown dd = boardManager.groupFilter.GetComponent<Dropdown>();

			if(isClear) {

				GameObject.FindWithTag("filterCountries").GetComponent<InputField>().text = string.Empty;
			}

			// Empty or whitespace-only search text: the list is rebuilt, with the current group
			// and no text, only when clearing. Otherwise nothing changes and the scroll position
			// is kept.
			if(filter.text.Trim().Length <= 0) {
				if(isClear)
				loadCountries(buttonsPanel, buttonPrefab, map, true,
							dd.options [dd.value].text,string.Empty);
				return;
			}

			if(filter.text.Trim().Length >= 1) {
				// Any non-empty search takes the filtered path in loadCountries, because a reload
				// with text always qualifies.
				loadCountries(buttonsPanel, buttonPrefab, map, true,
							dd.options [dd.value].text, filter.text);

			}else {
				loadCountries(buttonsPanel, buttonPrefab, map, false,
						dd.options [dd.value].text, string.Empty);
			}

			// Resets the list panel's anchored position to its origin after a text search.
			boardManager.buttonsPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,0);
		}

		/// <summary>
		/// Restores each Country's recorded original materials, then gives the reward bubble a
		/// random texture again. GetComponentsInChildren returns the map and all its descendants,
		/// so only objects with a Country are touched.
		/// </summary>
		public void resetCountryMats() {
		
			Transform[] t = map.transform.GetComponentsInChildren<Transform> ();
		
			foreach (Transform go in t) {
				if(go.gameObject.GetComponent<Country>() != null) {
						go.gameObject.GetComponent<MeshRenderer>().materials = go.gameObject.GetComponent<Country>().originalMaterials;
				}
			}
		
			restoreBubble();
		}

		/// <summary>
		/// Caps the particle system at 10 particles and sets its material texture to one of the
		/// numbered bubble textures. Reading Renderer.material gives that renderer its own material
		/// instance, so the shared asset is unchanged.
		/// </summary>
		public void restoreBubble() {
			var main = boardManager.ps.main;
			main.maxParticles = 10;


			Texture2D texture =  boardManager.getRandomBubbleTexture();

			Material m = boardManager.ps.GetComponent<Renderer>().material;
			m.mainTexture = texture;
		}

		/// <summary>
		/// Copies the strings stored on the Country by populateCountry into the attribute labels.
		/// Only surface area gets a unit suffix, " km".
		/// </summary>
		public void displayCountryAttributes(Country c) {
			boardManager.txtCountryName.text = c.countryName;
			boardManager.txtPhoneCode.text = c.phoneCode;
			boardManager.txtCountryCode.text = c.countryCode;
			boardManager.txtContinent.text = c.continent;
			boardManager.txtRegion.text = c.region;
			boardManager.txtCapital.text = c.capital;
			boardManager.txtPopulation.text = c.population;
			boardManager.txtSurfaceArea.text = c.surfaceArea + " km";
			boardManager.txtCoastline.text= c.coastline;
			boardManager.txtGovernmentForm.text = c.governmentForm;
			boardManager.txtCurrency.text = c.currency;
			boardManager.txtCurrencyCode.text = c.currencyCode;
			boardManager.txtBirthrate.text = c.birthrate;
			boardManager.txtDeathrate.text = c.deathrate;
			boardManager.txtLifeExpectancy.text = c.lifeExpectancy;
		
			boardManager.forestArea.text = c.forestArea;
			boardManager.co2Emissions.text = c.co2Emissions;
			boardManager.tmeReqToStartBusiness.text = c.tmeReqToStartBusiness;
			boardManager.patentApplications.text = c.patentApplications;
			boardManager.electricPowerConsumption.text = c.electricPowerConsumption;
			boardManager.populationLivingInSlums.text = c.populationLivingInSlums;
			boardManager.incomeLevel.text = c.incomeLevel;
			boardManager.latitude.text = c.latitude;
			boardManager.longitude.text = c.longitude;
			boardManager.adminRegion.text = c.adminRegion;

			boardManager.lendingType.text = c.lendingType;
		}



		private void updateDynData() {
			foreach(Country country in this.countries.Values) {
			
			}
		}


		/// <summary>
		/// Parses the data file into CountryDomain records keyed by code, and fills the name list
		/// and the name-to-code map. It uses the static boardManager for those two collections, so
		/// it must run after Instance() has assigned that field.
		/// </summary>
		private void readData() {
				string[] sdata = csvFile.text.Split (lineSeperater);

				CountryDomain cd = null;

				foreach (string item in sdata) {
					cd = new CountryDomain ();
					string[] x = item.Split (fieldSeperator);
					//Converting CSV file value into CountryDomain object and storing in hashtable
					if (x.Length > 37) {
						// Only columns 0–17 and the odd columns 19–37 are read. The even columns
						// between them are never used.
						cd.countryName = (x [0]).Replace ("\"", string.Empty);
						// The code and iso2Code both come from column 2. That value is the key
						// under which loadCountries and populateCountry look up each map object by
						// its name.
						cd.countryCode = (x [2]).Replace ("\"", string.Empty);
						cd.iso2Code = (x [2]).Replace ("\"", string.Empty);
						cd.countryNameLocal = (x [3]).Replace ("\"", string.Empty);
						cd.continent = (x [4]).Replace ("\"", string.Empty);
						cd.currency = (x [5]).Replace ("\"", string.Empty);
						cd.currencyCode = (x [6]).Replace ("\"", string.Empty);
						cd.coastline = (x [7]).Replace ("\"", string.Empty);
					
						cd.governmentForm = (x [8]).Replace ("\"", string.Empty);
						cd.phoneCode = (x [9]).Replace ("\"", string.Empty);
						cd.incomeLevel = (x [10]).Replace ("\"", string.Empty);
						cd.capital = (x [11]).Replace ("\"", string.Empty);
						cd.latitude = (x [12]).Replace ("\"", string.Empty);
						cd.longitude = (x [13]).Replace ("\"", string.Empty);
						cd.adminRegion = (x [14]).Replace ("\"", string.Empty);
						cd.region = (x [15]).Replace ("\"", string.Empty);
						cd.lendingType = (x [16]).Replace ("\"", string.Empty);
						cd.population = (x [17]).Replace ("\"", string.Empty);

						cd.surfaceArea = (x [19]).Replace ("\"", string.Empty);
						cd.forestArea = (x [21]).Replace ("\"", string.Empty);
						cd.co2Emissions = (x [23]).Replace ("\"", string.Empty);
						cd.lifeExpectancy = (x [25]).Replace ("\"", string.Empty);
				
						cd.tmeReqToStartBusiness = (x [27]).Replace ("\"", string.Empty);
						cd.birthrate = (x [29]).Replace ("\"", string.Empty);
						cd.deathrate = (x [31]).Replace ("\"", string.Empty);
						cd.patentApplications = (x [33]).Replace ("\"", string.Empty);
						cd.electricPowerConsumption = (x [35]).Replace ("\"", string.Empty);

						cd.populationLivingInSlums = (x [37]).Replace ("\"", string.Empty);
				
						countries.Add (cd.countryCode, cd);
					
						boardManager.countryNameList.Add(cd.countryName);
						boardManager.countryMap.Add(cd.countryName, cd.countryCode);
					} else if (UnityEngine.Debug.isDebugBuild) {
						UnityEngine.Debug.Log(x[0]);
					}
				}
			if (UnityEngine.Debug.isDebugBuild) {
				UnityEngine.Debug.Log ("Total Countries Loaded " + countries.Count);
			}
		}

		/// <summary>
		/// Shortcut overload that reuses the stored panel, prefab and map and passes no search
		/// text.
		/// </summary>
		public void loadCountries(bool pReload, string pGroupFilter) {
			loadCountries (buttonsPanel, buttonPrefab, map, pReload,
			               pGroupFilter, string.Empty);
		}
	/// <summary>
	/// Sorts a new array of every CountryAction in the scene. Array.Sort needs CountryAction to be
	/// comparable, or it throws InvalidOperationException.
	/// </summary>
	public void sorButtons () {

        var actions = Object.FindObjectsOfType<CountryAction>();
       
        Array.Sort(actions);
		}

		/// <summary>
		/// Empties the search field found by tag, without rebuilding the list.
		/// </summary>
		public void clearTextFilter() {
			GameObject.FindWithTag("filterCountries").GetComponent<InputField>().text = string.Empty;
		}

		/// <summary>
		/// Seeds the adjuster text with the largest value in the range list for the selected group.
		/// For example, a CO2 list of [0.5, 3.2, 16.1] shows 16.1 and sets filterRangeIndex to 2.
		/// It only acts while filterRangeIndex is 0 and the list is non-empty, and it reads the
		/// lists built by populateRange during the first full load.
		/// </summary>
		public void setFilterRange() {
			Dropdown dd = boardManager.groupFilter.GetComponent<Dropdown>();


				if(dd.options[dd.value].text.Contains("CO2") && rangeCo2Emissions.Count > 0 && filterRangeIndex == 0) {
			
					boardManager.txtFilterAdj.text = rangeCo2Emissions[rangeCo2Emissions.Count - 1] + "";
					filterRangeIndex = rangeCo2Emissions.Count - 1;
				}
		
				if(dd.options[dd.value].text.Contains("Life Expectency") && rangeLifeExpectency.Count > 0 && filterRangeIndex == 0) {
					boardManager.txtFilterAdj.text = rangeLifeExpectency[rangeLifeExpectency.Count - 1] + "";
					filterRangeIndex = rangeLifeExpectency.Count - 1;
				}
			
				if(dd.options[dd.value].text.Contains("Forest Area") && rangeForestArea.Count > 0 && filterRangeIndex == 0) {
					boardManager.txtFilterAdj.text = rangeForestArea[rangeForestArea.Count - 1] + "";
					filterRangeIndex = rangeForestArea.Count - 1;
				}
		}


		/// <summary>
		/// Rebuilds the country list panel in one of two modes: a filtered reload that dims the map
		/// and lists only matches, or a full build that lists every country and gathers totals and
		/// ranges.
		/// </summary>
		public void loadCountries(GameObject panel, GameObject prefab, GameObject map, bool reload, 
				string groupFilter, string filterText) {

				// Country components anywhere under the map, sorted by Country's own comparison,
				// so list entries are added in that order.
				Country[] countries = map.transform.GetComponentsInChildren<Country>();
       
        			Array.Sort(countries);
		
				bool hasAdd = false;

			// Old entries are destroyed first. Object.Destroy only takes effect at the end of the
			// frame, so the old entries still exist while the new ones are being added.
			removeAllButtons(panel);
			
			// Continent filter text. Any option containing All turns continent filtering off.
			string continentFilter = boardManager.drpContinents.options[boardManager.drpContinents.value].text;

			// The filtered path runs only for a reload that actually filters: a group whose text
			// lacks Filter, some search text, or a specific continent. A reload with none of these
			// falls through to the full build below.
			if(reload && (!groupFilter.Contains("Filter") || filterText.Length > 0 || !continentFilter.Contains("All"))) {
				// Every country is dimmed first. populateCountry restores original materials only
				// for the countries it lists, so matches stand out on the map.
				clearAllCountryMats();

				setFilterRange();

				Dropdown dd = boardManager.groupFilter.GetComponent<Dropdown>();

				CountryDomain cd = null;
				foreach (Country item in countries) {
					hasAdd = false;

					// A map object's name must equal its data code. Objects without a matching
					// record are never listed.
					cd = (CountryDomain)boardManager.countries[item.name];

					if(cd != null) {

							// A search-text match settles the case at once. The group rules below
							// decide only when there is no text or the name does not match.
							if(filterText.Length > 0 &&
									boardManager.isFilterMatch(item.gameObject.GetComponent<Country> (), cd, filterText)) {
									hasAdd = true;
							}else {
									
									// Numeric groups: the adjuster value is rounded to two
									// decimals and compared with getFilterValue. With >=, a
									// country is listed when its value is at least the adjuster
									// value; with <=, when it is at most that value. For example,
									// adjuster 70.5, condition >= and life expectancy 72.34 gives
									// 72.34 ≥ 70.5, so the country is listed. Countries without a
									// number compare as 0.
									if(!dd.options[dd.value].text.Contains("Filter") && !dd.options[dd.value].text.Contains("income")) {

											if(!dd.options[dd.value].text.Contains("income") && filterCondition.options[filterCondition.value].text == "=") {

													if((float)Math.Round(float.Parse(boardManager.txtFilterAdj.text), 2) 
															== getFilterValue(cd)) {
															hasAdd = true;
													}else {
															hasAdd = false;
													}
											
											} else if(!dd.options[dd.value].text.Contains("income") && filterCondition.options[filterCondition.value].text == ">=") {
												
													if((float)Math.Round(float.Parse(boardManager.txtFilterAdj.text), 2) 
															<= getFilterValue(cd)) {
															
															hasAdd = true;
													}else {
														
														hasAdd = false;
													}
											
											}else if(!dd.options[dd.value].text.Contains("income") && filterCondition.options[filterCondition.value].text == "<=") {
												
													if((float)Math.Round(float.Parse(boardManager.txtFilterAdj.text), 2) 
															>= getFilterValue(cd)) {
															
															hasAdd = true;
													}else {
														
														hasAdd = false;
													}
											
											}

									}else { //income filter
											// Income groups list every country here when no text
											// was typed. populateCountry then drops those whose
											// income level does not start with the group text.
											if(filterText.Length == 0) {
												hasAdd = true;
											}
									}
							}

							//checking the continent
							if(!continentFilter.Contains("All") && !cd.continent.ToLower().Contains(continentFilter.ToLower())) {
									hasAdd = false;
							}

						}

					if(hasAdd) {
						populateCountry (item.name, (item).gameObject.GetComponent<Country> (), panel, prefab, groupFilter);
					}
				}
				// The filtered path returns here, so player totals and range sorting only happen
				// on full builds.
				return;
			}

			foreach (Country item in countries) {
				if (item.gameObject.GetComponent<Country> ()) {

					// Original materials are captured only the first time, before anything dims
					// the map. Later reloads, resetCountryMats and handleCountriesText all restore
					// from this copy.
					if ((item).gameObject.GetComponent<Country> ().originalMaterials == null ||
							(item).gameObject.GetComponent<Country> ().originalMaterials.Length == 0) {

							(item).gameObject.GetComponent<Country> ().originalMaterials = (item).gameObject.GetComponent<MeshRenderer> ().materials;

					}

					populateCountry (item.name, (item).gameObject.GetComponent<Country> (), panel, prefab, groupFilter);

				}
			}


			// Counts loaded data rows, not map objects. It is stored on the player for the
			// explored percentage.
			getPlayerData().totalCountries = boardManager.countries.Count; //update number of countries in player attributes

			// Sorting ascending makes the last entry the maximum, which setFilterRange relies on.
			rangeCo2Emissions.Sort();
			rangeLifeExpectency.Sort();
			rangeForestArea.Sort();
		}

		/// <summary>
		/// Returns the numeric value of the attribute named by the selected group, parsed with the
		/// invariant culture and rounded to two decimals; for example "16.127" becomes 16.13. Empty
		/// values, values starting with a letter, and groups other than CO2, Life Expectency and
		/// Forest Area all give 0.
		/// </summary>
		public float getFilterValue(CountryDomain countryDomain) {
			
			  float value = 0;
			
			  Dropdown dd = boardManager.groupFilter.GetComponent<Dropdown>();

				if (dd.options [dd.value].text.Contains ("CO2")) {
					if (countryDomain.co2Emissions != null && countryDomain.co2Emissions.Length > 0 && !char.IsLetter(countryDomain.co2Emissions.ToCharArray()[0])) {
							return (float)Math.Round(float.Parse(countryDomain.co2Emissions, CultureInfo.InvariantCulture), 2);
					}
				}else if (dd.options [dd.value].text.Contains ("Life Expectency")) {
									if (countryDomain.lifeExpectancy != null && countryDomain.lifeExpectancy.Length > 0 && !char.IsLetter(countryDomain.lifeExpectancy.ToCharArray()[0])) {
										return (float)Math.Round(float.Parse(countryDomain.lifeExpectancy, CultureInfo.InvariantCulture), 2);
									}
				}else if (dd.options [dd.value].text.Contains ("Forest Area")) {
									if (countryDomain.forestArea != null && countryDomain.forestArea.Length > 0 && !char.IsLetter(countryDomain.forestArea.ToCharArray()[0])) {
										return (float)Math.Round(float.Parse(countryDomain.forestArea, CultureInfo.InvariantCulture), 2);
									}							
				}
	
			
			return value;
		}

		/// <summary>
		/// Collects distinct two-decimal values of CO2 emissions, life expectancy and forest area
		/// from the strings populateCountry has just set on the Country. Each list is created on
		/// first use. Values that are empty or start with a letter are skipped, and a value already
		/// in a list is not added again.
		/// </summary>
		private void populateRange(Country country) {

				if (country.co2Emissions != null && country.co2Emissions.Length > 0 && !char.IsLetter(country.co2Emissions.ToCharArray()[0])) {
					if(rangeCo2Emissions == null) {
						rangeCo2Emissions = new List<float>();
							// Extra debug log, written for one country code only.
							if(country.countryCode.Equals("US") && UnityEngine.Debug.isDebugBuild) {
								UnityEngine.Debug.Log("Converted CO2emi " + country.co2Emissions + " -> " + (float)Math.Round(float.Parse(country.co2Emissions,
								                                                                            System.Globalization.NumberStyles.AllowDecimalPoint), 2));
							}
						rangeCo2Emissions.Add((float)Math.Round(float.Parse(country.co2Emissions), 2));
					}else {
							if (!rangeCo2Emissions.Contains ((float)Math.Round (float.Parse (country.co2Emissions), 2))) {
									if(country.countryCode.Equals("US") && UnityEngine.Debug.isDebugBuild) {
										UnityEngine.Debug.Log("Converted CO2emi " + country.co2Emissions + " -> " + (float)Math.Round(float.Parse(country.co2Emissions), 2));
									}
								rangeCo2Emissions.Add((float)Math.Round(float.Parse(country.co2Emissions), 2));
							}
					}
				}
			
				if (country.lifeExpectancy != null && country.lifeExpectancy.Length > 0 && !char.IsLetter(country.lifeExpectancy.ToCharArray()[0])) {
					if(rangeLifeExpectency == null) {
						rangeLifeExpectency = new List<float>();
						rangeLifeExpectency.Add((float)Math.Round(float.Parse(country.lifeExpectancy), 2));
					}else {
						if (!rangeLifeExpectency.Contains ((float)Math.Round (float.Parse (country.lifeExpectancy), 2))) {
							rangeLifeExpectency.Add((float)Math.Round(float.Parse(country.lifeExpectancy), 2));
						}
					}
				}

				if (country.forestArea != null && country.forestArea.Length > 0 && !char.IsLetter(country.forestArea.ToCharArray()[0])) {
							if(rangeForestArea == null) {
								rangeForestArea = new List<float>();
								rangeForestArea.Add((float)Math.Round(float.Parse(country.forestArea), 2));
							}else {
								if (!rangeForestArea.Contains ((float)Math.Round (float.Parse (country.forestArea), 2))) {
									rangeForestArea.Add((float)Math.Round(float.Parse(country.forestArea), 2));
								}
							}
				}
		}

	/// <summary>
	/// Case-insensitive substring match on the country name, with the search text trimmed. For
	/// example, "ger" would match names such as Algeria, Germany, Niger and Nigeria. Empty text
	/// matches everything.
	/// </summary>
	public bool isFilterMatch(Country pCountry, CountryDomain pCountryDomain, string pFilterText) {
			
		if(pFilterText.Length == 0) {
			return true;
		}

			  if(pCountry.gameObject.GetComponent<Country>() != null) {
				if(pCountryDomain.countryName.ToLower().Contains(pFilterText.ToLower().Trim())) {
					return true;
				}

			  } 

			
			return false;
		}

	/// <summary>
	/// Destroys the game object of every CountryAction under the panel, including the panel itself
	/// if it carries one.
	/// </summary>
	private void removeAllButtons (GameObject panel)
	{
       
        CountryAction[] actions = panel.transform.GetComponentsInChildren<CountryAction>(); ;

        foreach (CountryAction action in actions) {
			Object.Destroy (action.gameObject);
		}
	}

		/// <summary>
		/// Creates one plain button per active Country in the scene, named after the country's
		/// object and labelled with its name. No filters apply, and no click listener is added
		/// here.
		/// </summary>
		private void addActionButtons(GameObject panel, GameObject prefab) {
		
		Country[] countries = Object.FindObjectsOfType<Country>();

        Array.Sort(countries);

        foreach (Country item in countries) {

				GameObject button = Object.Instantiate (prefab);
				button.name = item.gameObject.name;

                //add country action componenet
				button.GetComponent<CountryAction>().countryCode = item.countryCode;
				button.GetComponent<CountryAction>().countryName = item.countryName;
				button.GetComponentInChildren<Text> ().text = item.gameObject.GetComponent <Country> ().countryName;
		
				button.transform.SetParent(panel.transform, false);

			}
		}

		/// <summary>
		/// Fills a Country from its data record and adds its list entry with flag. If the code has
		/// no record, nothing happens. An income group whose text the income level does not start
		/// with also ends the call early, before anything on the Country changes.
		/// </summary>
		private void populateCountry (string countryCode, Country country, GameObject panel, GameObject prefab, string groupFilter) {

				//Get the country to populate from the loaded CSV file
				CountryDomain cd = (CountryDomain)boardManager.countries [countryCode];

				if(cd != null) {

           				
				// Only income groups filter here. A country is dropped unless its income level
				// starts with the group text, ignoring case.
				if(groupFilter != null && groupFilter != "Filter") {
						
						if(groupFilter.Contains("income") && !cd.incomeLevel.ToLower().StartsWith(groupFilter.ToLower())) {
							return;
						}
				}


				country.countryName = cd.countryName;
				country.countryNameLocal = cd.countryNameLocal;
				country.countryCode = cd.countryCode;
				country.phoneCode = cd.phoneCode;
				country.capital = cd.capital;
				country.continent = cd.continent;
				country.population = cd.population;
				country.surfaceArea = cd.surfaceArea;
				country.coastline = cd.coastline;
				country.governmentForm = cd.governmentForm;
				country.currency = cd.currency;
				country.currencyCode = cd.currencyCode;
	
				// Numeric strings longer than one character that do not start with a letter are
				// rounded to two decimals, e.g. "12.3456" becomes "12.35". One-character values
				// such as "5", and text values, are kept as they are. Parsing uses the invariant
				// culture, but the rounded number is written back as text in the current culture.
				if(cd.birthrate.Length > 1 && !char.IsLetter(cd.birthrate.ToCharArray()[0])) {
					country.birthrate = Math.Round(float.Parse(cd.birthrate, CultureInfo.InvariantCulture), 2).ToString();
				}else {
					country.birthrate = cd.birthrate;
				}

				if(cd.deathrate.Length > 1 && !char.IsLetter(cd.deathrate.ToCharArray()[0])) {
					country.deathrate = Math.Round(float.Parse(cd.deathrate, CultureInfo.InvariantCulture), 2).ToString();
				}else {
					country.deathrate = cd.deathrate;
				}


				if(cd.lifeExpectancy.Length > 1 && !char.IsLetter(cd.lifeExpectancy.ToCharArray()[0])) {
					country.lifeExpectancy = Math.Round(float.Parse(cd.lifeExpectancy, CultureInfo.InvariantCulture), 2).ToString();
				}else {
					country.lifeExpectancy = cd.lifeExpectancy;
				}

				if(cd.forestArea.Length > 1 && !char.IsLetter(cd.forestArea.ToCharArray()[0])) {
					country.forestArea = Math.Round(float.Parse(cd.forestArea, CultureInfo.InvariantCulture), 2).ToString();
				}else {
					country.forestArea = cd.forestArea;
				}

				if(cd.co2Emissions.Length > 1 && !char.IsLetter(cd.co2Emissions.ToCharArray()[0])) {
					country.co2Emissions = Math.Round(float.Parse(cd.co2Emissions, CultureInfo.InvariantCulture), 2).ToString();
				}else {
					country.co2Emissions = cd.co2Emissions;
				}
	
				country.tmeReqToStartBusiness = cd.tmeReqToStartBusiness;

				country.patentApplications = cd.patentApplications;

				if(cd.electricPowerConsumption.Length > 1 && !char.IsLetter(cd.electricPowerConsumption.ToCharArray()[0])) {
					country.electricPowerConsumption = Math.Round(float.Parse(cd.electricPowerConsumption, CultureInfo.InvariantCulture), 2).ToString();
				}else {
					country.electricPowerConsumption = cd.electricPowerConsumption;
				}
			
				country.populationLivingInSlums = cd.populationLivingInSlums;

				country.incomeLevel = cd.incomeLevel;

				country.latitude = cd.latitude;
				country.longitude = cd.longitude;

				country.adminRegion = cd.adminRegion;
				country.region = cd.region;

				country.lendingType = cd.lendingType;

				country.isDeveloped = cd.isDeveloped;
				country.isDeveloping = cd.isDeveloping;
				country.isLeastDeveloped = cd.isLeastDeveloped;

				// The current world position is recorded on every populate, including filtered
				// reloads.
				country.originalPosition = country.gameObject.transform.position;


				// Looked up from the distance table. A code missing from that table throws here.
				country.mountOverride = determineMountPoint(country.countryCode);

				// Must come after the attribute strings above are set, because populateRange reads
				// them from the Country.
				populateRange(country);

				// Restores the colours captured on the first full build, undoing the dimming done
				// by loadCountries.
				country.gameObject.GetComponent<MeshRenderer>().materials = country.originalMaterials;

				// List entry. Clicking it calls CountryAction.CountryClick with the code and name
				// set below; every entry built here has isProOnly set to false.
				GameObject pnlCountry = Object.Instantiate (boardManager.pnlCountryPrefab);
				pnlCountry.name = country.gameObject.name;
				pnlCountry.AddComponent<CountryAction>();
				pnlCountry.GetComponent<Button>().onClick.AddListener(pnlCountry.GetComponent<CountryAction>().CountryClick);

				//add country action componenet
				pnlCountry.GetComponent<CountryAction>().countryCode = country.countryCode;
				pnlCountry.GetComponent<CountryAction>().countryName = country.countryName;
				pnlCountry.GetComponent<CountryAction>().isProOnly = false;
				pnlCountry.transform.FindChild("UIbutton").GetComponentInChildren<Text> ().text = country.gameObject.GetComponent <Country> ().countryName;
				pnlCountry.transform.SetParent(panel.transform, false);


				// A flag texture must exist under Flags, named by the lower-case code. If
				// Resources.Load finds nothing, flag is null and reading its width throws.
				Texture2D flag = Resources.Load ("TelvarenResources/Materials/Flags/" + country.countryCode.ToLower (), typeof(Texture2D)) as Texture2D;
				pnlCountry.transform.FindChild("Image").GetComponent<Image>().sprite = Sprite.Create(flag, 
			                                                      new Rect(0, 0, flag.width , flag.height), flagVector);

			}
		}

		/// <summary>
		/// Dims every Country under the map except the one whose code equals the given country's,
		/// so only the selection keeps its colours.
		/// </summary>
		public void clearCountryMatsForZoom(Country pCountry) {
		
			Transform[] t = map.transform.GetComponentsInChildren<Transform> ();
			
			foreach (Transform go in t) {
				if (go.gameObject.GetComponent<Country>() != null) {
					if(!pCountry.countryCode.Equals(go.gameObject.GetComponent<Country>().countryCode)) {
	      				go.gameObject.GetComponent<MeshRenderer>().materials = inActiveMats;
					}
				}
			}
		}
	/// <summary>
	/// Dims every active Country in the scene, not only those under map.
	/// </summary>
	public void clearAllCountryMats() {

			var mapCountries = Object.FindObjectsOfType<Country>();
       
			foreach (Country item in mapCountries) {
				item.gameObject.GetComponent<MeshRenderer>().materials = inActiveMats;
			}

	}

	/// <summary>
	/// Dims the country, then restores its original materials when it belongs to the group named by
	/// the filter prefix (Developed, Developing, Least), or when the filter contains Filter or is
	/// blank. Any other filter text leaves it dimmed. A null country is ignored.
	/// </summary>
	public void setCountryInactiveMats(string pGroupFilter, Country country) {
        
			if(country == null) {
					return;
			}
	
			country.gameObject.GetComponent<MeshRenderer>().materials = inActiveMats;
		if (pGroupFilter.StartsWith ("Developed")) {
			if (pGroupFilter.StartsWith ("Developed")
				&& !country.isDeveloped) {
					 country.gameObject.GetComponent<MeshRenderer>().materials = inActiveMats;
			}else if(pGroupFilter.StartsWith ("Developed") && country.isDeveloped) {
					country.gameObject.GetComponent<MeshRenderer>().materials = country.originalMaterials;
			}
		} else if (pGroupFilter.StartsWith ("Developing")) {
			if (pGroupFilter.StartsWith ("Developing")
				&& !country.isDeveloping) {
					 country.gameObject.GetComponent<MeshRenderer>().materials = inActiveMats;
			}else if(pGroupFilter.StartsWith ("Developing") && country.isDeveloping) {
					country.gameObject.GetComponent<MeshRenderer>().materials = country.originalMaterials;
			}
		} else if (pGroupFilter.StartsWith ("Least")) {
			if (pGroupFilter.StartsWith ("Least")
				&& !country.isLeastDeveloped) {
					 country.gameObject.GetComponent<MeshRenderer>().materials = inActiveMats;
			}else if(pGroupFilter.StartsWith ("Least") && country.isLeastDeveloped) {
					 country.gameObject.GetComponent<MeshRenderer>().materials = country.originalMaterials;
			}
		} else if(pGroupFilter.Contains("Filter") || pGroupFilter.Trim().Length == 0) {
			//when user filters by search text, the material is reset to the normal colors of the country
				country.gameObject.GetComponent<MeshRenderer>().materials = country.originalMaterials;
				
        } 
	
    }
	/// <summary>
	/// Puts the same placeholder text in every attribute label and hides the flag image on the
	/// camera's flag mount.
	/// </summary>
	public void clearCountryAttributes() {

			boardManager.txtCountryName.text = "--select country---";
			boardManager.txtPhoneCode.text = "--select country---";
			boardManager.txtCountryCode.text = "--select country---";
			boardManager.txtContinent.text = "--select country---";
			boardManager.txtRegion.text = "--select country---";
			boardManager.txtCapital.text = "--select country---";
			boardManager.txtPopulation.text = "--select country---";
			boardManager.txtSurfaceArea.text = "--select country---";
			boardManager.txtCoastline.text= "--select country---";
			boardManager.txtGovernmentForm.text = "--select country---";
			boardManager.txtCurrency.text = "--select country---";
			boardManager.txtCurrencyCode.text = "--select country---";
			boardManager.txtBirthrate.text = "--select country---";
			boardManager.txtDeathrate.text = "--select country---";
			boardManager.txtLifeExpectancy.text = "--select country---";
			boardManager.forestArea.text = "--select country---"; ;
			boardManager.co2Emissions.text = "--select country---";
			boardManager.tmeReqToStartBusiness.text = "--select country---";
			boardManager.patentApplications.text = "--select country---";
			boardManager.electricPowerConsumption.text = "--select country---";
			boardManager.populationLivingInSlums.text = "--select country---";
			boardManager.incomeLevel.text = "--select country---";
			boardManager.latitude.text = "--select country---";
			boardManager.longitude.text = "--select country---";
			boardManager.adminRegion.text = "--select country---";
			boardManager.lendingType.text = "--select country---";

		// The flag image is hidden only when the camera script has a flag mount assigned.
		if(Camera.main.GetComponent<MenuCameraMove>().flagMount != null) {
				Camera.main.GetComponent<MenuCameraMove>().flagMount.transform.GetChild(0).GetComponent<Image>().gameObject.SetActive(false);
		}
	}

		/// <summary>
		/// Locks the map UI: both dropdowns, the search field, every country button, and every Nav
		/// component together with its button. enableScript reverses each step.
		/// </summary>
		public void disableScript () {
				boardManager.groupFilter.GetComponent<Dropdown> ().interactable = false;
				boardManager.drpContinents.GetComponent<Dropdown> ().interactable = false;
				GameObject.FindWithTag ("filterCountries").GetComponent<InputField> ().interactable = false;

				var actions = Object.FindObjectsOfType<CountryAction> ();

				foreach (CountryAction item in actions) {
						if (item.GetComponentInChildren<Button> () != null) {
								item.GetComponentInChildren<Button> ().interactable = false;
						}
				}

				Nav[] navs = Object.FindObjectsOfType<Nav> ();

				foreach (Nav item in navs) {
						item.gameObject.GetComponent<Nav> ().enabled = false;

						if (item.gameObject.GetComponent<Button> () != null) {
								item.gameObject.GetComponent<Button> ().interactable = false;
						}
				}

				boardManager.continents.interactable = false;
				boardManager.oceans.interactable = false;
		}


		public void disableContinents() {
				Continent[] continents = Object.FindObjectsOfType<Continent>();

				foreach (Continent continent in continents) {
						continent.gameObject.SetActive(false);
				}
		}

		public void enableContinents() {
				Continent[] continents = Object.FindObjectsOfType<Continent>();

				foreach (Continent continent in continents) {
						continent.gameObject.SetActive(true);
				}
		}

		/// <summary>
		/// Unlocks everything disableScript locked, and also resets each country button's text
		/// colour to black.
		/// </summary>
		public void enableScript () {
				boardManager.groupFilter.GetComponent<Dropdown> ().interactable = true;
				boardManager.drpContinents.GetComponent<Dropdown> ().interactable = true;
				GameObject.FindWithTag ("filterCountries").gameObject.GetComponent<InputField> ().interactable = true;

				var actions = Object.FindObjectsOfType<CountryAction> ();

				foreach (CountryAction item in actions) {
						if (item.GetComponentInChildren<Button> () != null) {
								item.GetComponentInChildren<Button> ().interactable = true;
				                item.GetComponentInChildren<Button>().GetComponentInChildren<Text>().color = Color.black;
						}
				}

				Nav[] navs = Object.FindObjectsOfType<Nav> ();

				foreach (Nav item in navs) {
						item.gameObject.GetComponent<Nav> ().enabled = true;

						if (item.gameObject.GetComponent<Button> () != null) {
								item.gameObject.GetComponent<Button> ().interactable = true;
						}
				}

				boardManager.continents.interactable = true;
				boardManager.oceans.interactable = true;
		}



	/// <summary>
	/// Zooms to a country: dims the others, shows its attributes and flag, moves the camera target,
	/// and locks the UI. A null or empty code does nothing.
	/// </summary>
	public void ClickCountry(string countryCode) {
			
		if(countryCode != null && countryCode != string.Empty) {
			// Looks for the map's direct child named by the code. FindChild only searches one
			// level down, and a missing child makes .gameObject throw.
			GameObject pnl = GameObject.FindWithTag("map").transform.FindChild(countryCode).gameObject;

			// GetComponentInParent also checks the object itself, so this works whether the
			// Country sits on the child or on an ancestor.
			boardManager.clearCountryMatsForZoom(pnl.GetComponentInParent<Country>());

			Transform trCountry = null;

			if(pnl.GetComponent<Country>() != null) {
						boardManager.displayCountryAttributes(pnl.GetComponent<Country>());
						trCountry = pnl.transform;
				}else if(pnl.GetComponentInParent<Country>() != null){
						boardManager.displayCountryAttributes(pnl.GetComponentInParent<Country>());
						trCountry = pnl.GetComponentInParent<Country>().gameObject.transform;
				}

			if(UnityEngine.Debug.isDebugBuild) {
				UnityEngine.Debug.Log("Requesting flag country code : " + pnl.GetComponentInParent<Country>().countryCode.ToLower() );
			}
			// The same flag texture is used for the particle material, the mount image and the
			// sprite below, so it must exist or Sprite.Create fails on the null width.
			Texture2D flag = Resources.Load ("TelvarenResources/Materials/Flags/" + pnl.GetComponentInParent<Country>().countryCode.ToLower (), typeof(Texture2D)) as Texture2D;

							Camera.main.GetComponent<MenuCameraMove>().mountDistance = boardManager.determineMountPoint(pnl.GetComponentInParent<Country>().countryCode);
							Camera.main.GetComponent<MenuCameraMove>().selectedCountry = pnl.GetComponentInParent<Country>();
			 				// The camera's distance ends up as the country's mountOverride, which
			 				// populateCountry set earlier from the same table.
			 				Camera.main.GetComponent<MenuCameraMove>().mountDistance = pnl.GetComponentInParent<Country>().mountOverride;


				// Outside a game, the reward bubble particles show the clicked country's flag.
				if(!BoardManager.isGameOn) {
					var main = boardManager.ps.main;
					main.maxParticles = 10;

					Material m = boardManager.ps.GetComponent<Renderer>().material;
					m.mainTexture = flag;
				}

			Camera.main.GetComponent<MenuCameraMove>().flagMount.transform.GetChild(0).GetComponent<Image>().sprite = Sprite.Create(flag, 
			                                                      new Rect(0, 0, flag.width , flag.height), flagVector);

			Camera.main.GetComponent<MenuCameraMove>().flagMount.transform.GetChild(0).GetComponent<Image>().gameObject.SetActive(true);

			// The camera target is offset by the mount distance along negative z; for example, a
			// country at (10, 5, 0) with distance 15 gives (10, 5, -15). A distance of 0 puts the
			// target on the country itself.
			Camera.main.GetComponent<MenuCameraMove>().currentMountPosition = new Vector3 (trCountry.position.x, 
		                        trCountry.position.y, 
		                        trCountry.position.z - Camera.main.GetComponent<MenuCameraMove>().mountDistance); 

			Camera.main.GetComponent<MenuCameraMove>().distance = Vector3.Distance(Camera.main.transform.position, 
			                               Camera.main.GetComponent<MenuCameraMove>().currentMountPosition);
				
			// Stays true until other code clears it; reset() also sets it.
			isZoom = true;

			boardManager.disableScript();

			// setMount receives the country's transform after the target position and distance
			// have been computed above.
			Camera.main.GetComponent<MenuCameraMove>().setMount(trCountry);
		}
	}

	/// <summary>
	/// Loads every texture in the Particle folder into bubbleTextures and logs the count in debug
	/// builds.
	/// </summary>
	public void loadAllBubbleTextures() {
		boardManager.bubbleTextures = new List<Texture2D>();
		Texture2D[] textureArray = Resources.LoadAll("TelvarenResources/Materials/Particle/", typeof(Texture2D)).Cast<Texture2D>().ToArray();
		 foreach(Texture2D tex in textureArray) {
			 			boardManager.bubbleTextures.Add(tex);
		 }

		if(UnityEngine.Debug.isDebugBuild) {
			UnityEngine.Debug.Log("Bubble textures loaded " + boardManager.bubbleTextures.Count);
		}
	}


	/// <summary>
	/// With integers, Random.Range excludes the upper bound, so this loads one of the textures
	/// named 1 to 13. A missing name returns null.
	/// </summary>
	public Texture2D getRandomBubbleTexture() {
		int randomText = UnityEngine.Random.Range(1,14);

		Texture2D nextTexture = Resources.Load("TelvarenResources/Materials/Particle/" + randomText,  typeof(Texture2D)) as Texture2D;

		return nextTexture;
	}

	/// <summary>
	/// Moves the main-screen mount back to the camera script's originalPosition, mounts the camera
	/// there with a 0.1 distance, and recomputes the current distance from the camera to that
	/// mount.
	/// </summary>
	public void reset() {
			Camera.main.GetComponent<MenuCameraMove>().mountDistance = 0.1f;
	
			var mount = GameObject.FindWithTag("mainScreenMount").transform;
			mount.position = Camera.main.GetComponent<MenuCameraMove>().originalPosition;
	

			Camera.main.GetComponent<MenuCameraMove>().setMount(mount);
			Camera.main.GetComponent<MenuCameraMove>().currentMountPosition = mount.position; 

			Camera.main.GetComponent<MenuCameraMove>().distance = Vector3.Distance(mount.position,
			                                                                        Camera.main.transform.position);
			isZoom = true;
	}

	/// <summary>
	/// Returns the same value as getMountOverride.
	/// </summary>
	public float determineMountPoint(string countryCode) {
		return boardManager.getMountOverride(countryCode);
	}

	/// <summary>
	/// Camera distance per country code, with values from 0 to 250. ClickCountry subtracts the
	/// value from the country's z, so 0 puts the camera target on the country itself. Every code
	/// that gets listed must appear here, and Hashtable.Add throws if a code is added twice.
	/// </summary>
	public void loadMountOverride() { 
		boardManager.mountOverride.Add("AD",1.5f);
		boardManager.mountOverride.Add("AE",10f);
		boardManager.mountOverride.Add("AF",15f);
		boardManager.mountOverride.Add("AG",2f);
		boardManager.mountOverride.Add("AI",5f);
		boardManager.mountOverride.Add("AL",5f);
		boardManager.mountOverride.Add("AM",5f);
		boardManager.mountOverride.Add("AO",30f);
		boardManager.mountOverride.Add("AR",50f);
		boardManager.mountOverride.Add("AS",2f);
		boardManager.mountOverride.Add("AT",15f);
		boardManager.mountOverride.Add("AU",50f);
		boardManager.mountOverride.Add("AW",2f);
		boardManager.mountOverride.Add("AX",0f);
		boardManager.mountOverride.Add("AZ",10f);
		boardManager.mountOverride.Add("BA",10f);
		boardManager.mountOverride.Add("BB",2f);
		boardManager.mountOverride.Add("BD",10f);
		boardManager.mountOverride.Add("BE",10f);
		boardManager.mountOverride.Add("BF",15f);
		boardManager.mountOverride.Add("BG",10f);
		boardManager.mountOverride.Add("BH",2f);
		boardManager.mountOverride.Add("BI",3f);
		boardManager.mountOverride.Add("BJ",10f);
		boardManager.mountOverride.Add("BL",0f);
		boardManager.mountOverride.Add("BM",2f);
		boardManager.mountOverride.Add("BN",2f);
		boardManager.mountOverride.Add("BO",20f);
		boardManager.mountOverride.Add("BQ",0f);
		boardManager.mountOverride.Add("BR",70f);
		boardManager.mountOverride.Add("BS",10f);
		boardManager.mountOverride.Add("BT",5f);
		boardManager.mountOverride.Add("BV",0f);
		boardManager.mountOverride.Add("BW",15f);
		boardManager.mountOverride.Add("BY",15f);
		boardManager.mountOverride.Add("BZ",5f);
		boardManager.mountOverride.Add("CA",200f);
		boardManager.mountOverride.Add("CC",0f);
		boardManager.mountOverride.Add("CD",25f);
		boardManager.mountOverride.Add("CF",30f);
		boardManager.mountOverride.Add("CG",10f);
		boardManager.mountOverride.Add("CH",10f);
		boardManager.mountOverride.Add("CI",10f);
		boardManager.mountOverride.Add("CK",0f);
		boardManager.mountOverride.Add("CL",60f);
		boardManager.mountOverride.Add("CM",20f);
		boardManager.mountOverride.Add("CN",70f);
		boardManager.mountOverride.Add("CO",30f);
		boardManager.mountOverride.Add("CR",10f);
		boardManager.mountOverride.Add("CU",15f);
		boardManager.mountOverride.Add("CV",10f);
		boardManager.mountOverride.Add("CW",2f);
		boardManager.mountOverride.Add("CX",0f);
		boardManager.mountOverride.Add("CY",5f);
		boardManager.mountOverride.Add("CZ",15f);
		boardManager.mountOverride.Add("DE",15f);
		boardManager.mountOverride.Add("DJ",5f);
		boardManager.mountOverride.Add("DK",10f);
		boardManager.mountOverride.Add("DM",2f);
		boardManager.mountOverride.Add("DO",10f);
		boardManager.mountOverride.Add("DZ",30f);
		boardManager.mountOverride.Add("EC",50f);
		boardManager.mountOverride.Add("EE",15f);
		boardManager.mountOverride.Add("EG",20f);
		boardManager.mountOverride.Add("EH",0f);
		boardManager.mountOverride.Add("ER",10f);
		boardManager.mountOverride.Add("ES",15f);
		boardManager.mountOverride.Add("ET",15f);
		boardManager.mountOverride.Add("FI",30f);
		boardManager.mountOverride.Add("FJ",10f);
		boardManager.mountOverride.Add("FK",0f);
		boardManager.mountOverride.Add("FM",20f);
		boardManager.mountOverride.Add("FO",5f);
		boardManager.mountOverride.Add("FR",30f);
		boardManager.mountOverride.Add("GA",10f);
		boardManager.mountOverride.Add("GB",30f);
		boardManager.mountOverride.Add("GD",2f);
		boardManager.mountOverride.Add("GE",10f);
		boardManager.mountOverride.Add("GF",0f);
		boardManager.mountOverride.Add("GG",0f);
		boardManager.mountOverride.Add("GH",10f);
		boardManager.mountOverride.Add("GI",0f);
		boardManager.mountOverride.Add("GL",150f);
		boardManager.mountOverride.Add("GM",10f);
		boardManager.mountOverride.Add("GN",10f);
		boardManager.mountOverride.Add("GO",0f);
		boardManager.mountOverride.Add("GP",0f);
		boardManager.mountOverride.Add("GQ",5f);
		boardManager.mountOverride.Add("GR",20f);
		boardManager.mountOverride.Add("GS",0f);
		boardManager.mountOverride.Add("GT",10f);
		boardManager.mountOverride.Add("GU",2f);
		boardManager.mountOverride.Add("GW",5f);
		boardManager.mountOverride.Add("GY",20f);
		boardManager.mountOverride.Add("HK",1f);
		boardManager.mountOverride.Add("HM",0f);
		boardManager.mountOverride.Add("HN",10f);
		boardManager.mountOverride.Add("HR",10f);
		boardManager.mountOverride.Add("HT",5f);
		boardManager.mountOverride.Add("HU",10f);
		boardManager.mountOverride.Add("ID",55f);
		boardManager.mountOverride.Add("IE",10f);
		boardManager.mountOverride.Add("IL",5f);
		boardManager.mountOverride.Add("IM",2f);
		boardManager.mountOverride.Add("IN",50f);
		boardManager.mountOverride.Add("IO",0f);
		boardManager.mountOverride.Add("IQ",10f);
		boardManager.mountOverride.Add("IR",50f);
		boardManager.mountOverride.Add("IS",40f);
		boardManager.mountOverride.Add("IT",30f);
		boardManager.mountOverride.Add("JE",0f);
		boardManager.mountOverride.Add("JM",5f);
		boardManager.mountOverride.Add("JO",15f);
		boardManager.mountOverride.Add("JP",30f);
		boardManager.mountOverride.Add("JU",0f);
		boardManager.mountOverride.Add("KE",30f);
		boardManager.mountOverride.Add("KG",20f);
		boardManager.mountOverride.Add("KH",10f);
		boardManager.mountOverride.Add("KI",10f);
		boardManager.mountOverride.Add("KM",5f);
		boardManager.mountOverride.Add("KN",2f);
		boardManager.mountOverride.Add("KP",10f);
		boardManager.mountOverride.Add("KR",10f);
		boardManager.mountOverride.Add("KW",5f);
		boardManager.mountOverride.Add("KY",3f);
		boardManager.mountOverride.Add("KZ",60f);
		boardManager.mountOverride.Add("LA",20f);
		boardManager.mountOverride.Add("LB",5f);
		boardManager.mountOverride.Add("LC",2f);
		boardManager.mountOverride.Add("LI",1f);
		boardManager.mountOverride.Add("LK",15f);
		boardManager.mountOverride.Add("LR",15f);
		boardManager.mountOverride.Add("LS",5f);
		boardManager.mountOverride.Add("LT",10f);
		boardManager.mountOverride.Add("LU",5f);
		boardManager.mountOverride.Add("LV",15f);
		boardManager.mountOverride.Add("LY",25f);
		boardManager.mountOverride.Add("MA",25f);
		boardManager.mountOverride.Add("MC",1f);
		boardManager.mountOverride.Add("MD",10f);
		boardManager.mountOverride.Add("ME",10f);
		boardManager.mountOverride.Add("MF",1f);
		boardManager.mountOverride.Add("MG",30f);
		boardManager.mountOverride.Add("MH",10f);
		boardManager.mountOverride.Add("MK",10f);
		boardManager.mountOverride.Add("ML",30f);
		boardManager.mountOverride.Add("MM",30f);
		boardManager.mountOverride.Add("MN",50f);
		boardManager.mountOverride.Add("MO",1f);
		boardManager.mountOverride.Add("MP",10f);
		boardManager.mountOverride.Add("MQ",0f);
		boardManager.mountOverride.Add("MR",50f);
		boardManager.mountOverride.Add("MS",2f);
		boardManager.mountOverride.Add("MT",2f);
		boardManager.mountOverride.Add("MU",2f);
		boardManager.mountOverride.Add("MV",2f);
		boardManager.mountOverride.Add("MW",25f);
		boardManager.mountOverride.Add("MX",60f);
		boardManager.mountOverride.Add("MY",50f);
		boardManager.mountOverride.Add("MZ",50f);
		boardManager.mountOverride.Add("NA",50f);
		boardManager.mountOverride.Add("NC",20f);
		boardManager.mountOverride.Add("NE",25f);
		boardManager.mountOverride.Add("NF",1f);
		boardManager.mountOverride.Add("NG",30f);
		boardManager.mountOverride.Add("NI",20f);
		boardManager.mountOverride.Add("NL",20f);
		boardManager.mountOverride.Add("NO",30f);
		boardManager.mountOverride.Add("NP",10f);
		boardManager.mountOverride.Add("NR",1f);
		boardManager.mountOverride.Add("NU",1f);
		boardManager.mountOverride.Add("NZ",50f);
		boardManager.mountOverride.Add("OM",15f);
		boardManager.mountOverride.Add("PA",15f);
		boardManager.mountOverride.Add("PE",40f);
		boardManager.mountOverride.Add("PF",20f);
		boardManager.mountOverride.Add("PG",30f);
		boardManager.mountOverride.Add("PH",50f);
		boardManager.mountOverride.Add("PK",50f);
		boardManager.mountOverride.Add("PL",20f);
		boardManager.mountOverride.Add("PM",1f);
		boardManager.mountOverride.Add("PN",1f);
		boardManager.mountOverride.Add("PR",5f);
		boardManager.mountOverride.Add("PS",5f);
		boardManager.mountOverride.Add("PT",20f);
		boardManager.mountOverride.Add("PW",20f);
		boardManager.mountOverride.Add("PY",20f);
		boardManager.mountOverride.Add("QA",10f);
		boardManager.mountOverride.Add("RE",1f);
		boardManager.mountOverride.Add("RO",20f);
		boardManager.mountOverride.Add("RS",15f);
		boardManager.mountOverride.Add("RU",200f);
		boardManager.mountOverride.Add("RW",10f);
		boardManager.mountOverride.Add("SA",25f);
		boardManager.mountOverride.Add("SB",15f);
		boardManager.mountOverride.Add("SC",1f);
		boardManager.mountOverride.Add("SD",35f);
		boardManager.mountOverride.Add("SE",35f);
		boardManager.mountOverride.Add("SG",1f);
		boardManager.mountOverride.Add("SH",2f);
		boardManager.mountOverride.Add("SI",15f);
		boardManager.mountOverride.Add("SJ",0f);
		boardManager.mountOverride.Add("SK",15f);
		boardManager.mountOverride.Add("SL",10f);
		boardManager.mountOverride.Add("SM",1f);
		boardManager.mountOverride.Add("SN",10f);
		boardManager.mountOverride.Add("SO",35f);
		boardManager.mountOverride.Add("SR",10f);
		boardManager.mountOverride.Add("SS",25f);
		boardManager.mountOverride.Add("ST",5f);
		boardManager.mountOverride.Add("SV",5f);
		boardManager.mountOverride.Add("SX",1f);
		boardManager.mountOverride.Add("SY",20f);
		boardManager.mountOverride.Add("SZ",5f);
		boardManager.mountOverride.Add("TC",3f);
		boardManager.mountOverride.Add("TD",30f);
		boardManager.mountOverride.Add("TF",1f);
		boardManager.mountOverride.Add("TG",15f);
		boardManager.mountOverride.Add("TH",30f);
		boardManager.mountOverride.Add("TJ",20f);
		boardManager.mountOverride.Add("TK",1f);
		boardManager.mountOverride.Add("TL",10f);
		boardManager.mountOverride.Add("TM",30f);
		boardManager.mountOverride.Add("TN",10f);
		boardManager.mountOverride.Add("TO",8f);
		boardManager.mountOverride.Add("TR",30f);
		boardManager.mountOverride.Add("TT",6f);
		boardManager.mountOverride.Add("TV",10f);
		boardManager.mountOverride.Add("TW",10f);
		boardManager.mountOverride.Add("TZ",50f);
		boardManager.mountOverride.Add("UA",30f);
		boardManager.mountOverride.Add("UG",20f);
		boardManager.mountOverride.Add("UM-DQ",1f);
		boardManager.mountOverride.Add("UM-FQ",1f);
		boardManager.mountOverride.Add("UM-HQ",1f);
		boardManager.mountOverride.Add("UM-JQ",1f);
		boardManager.mountOverride.Add("UM-MQ",1f);
		boardManager.mountOverride.Add("UM-WQ",1f);
		boardManager.mountOverride.Add("US",250f);
		boardManager.mountOverride.Add("UY",30f);
		boardManager.mountOverride.Add("UZ",30f);
		boardManager.mountOverride.Add("VA",1f);
		boardManager.mountOverride.Add("VC",2f);
		boardManager.mountOverride.Add("VE",40f);
		boardManager.mountOverride.Add("VG",1f);
		boardManager.mountOverride.Add("VI",2f);
		boardManager.mountOverride.Add("VN",30f);
		boardManager.mountOverride.Add("VU",20f);
		boardManager.mountOverride.Add("WF",1f);
		boardManager.mountOverride.Add("WS",2f);
		boardManager.mountOverride.Add("XK",10f);
		boardManager.mountOverride.Add("YE",15f);
		boardManager.mountOverride.Add("YT",1f);
		boardManager.mountOverride.Add("ZA",20f);
		boardManager.mountOverride.Add("ZM",30f);
		boardManager.mountOverride.Add("ZW",20f);
	}

	/// <summary>
	/// Unboxes the stored float. An unknown code gives null, and the cast then throws
	/// NullReferenceException.
	/// </summary>
	public float getMountOverride(string countryCode) {
		return (float)boardManager.mountOverride[countryCode];
	}

	/// <summary>
	/// Shows the banner only in the lite build, which is the only build in which Instance()
	/// requests it.
	/// </summary>
	public void showBanner(){
		if(BoardManager.LITE) {
				boardManager.bannerView.Show ();
		}
		}
		public void hideBanner(){
				
		}

		/// <summary>
		/// Keeps countries whose name is set and non-empty. Map objects that populateCountry never
		/// filled have no name and are left out of quizzes.
		/// </summary>
		public List<Country> removeEmptyCountries(Country[] countries) {
		List<Country> namedCountries = new List<Country>();

			for (int i = 0; i < countries.Length; i++) {
				if (countries[i].countryName != null && !countries[i].countryName.Equals(string.Empty)) {
						namedCountries.Add(countries[i]);
				}
			}
					return namedCountries;
		}


		/// <summary>
		/// Builds one quiz round. It clears the old options, picks a random named country as the
		/// answer, then three more, removing each pick so all four differ. At least four named
		/// countries are needed, or GetRange throws. Only the first option is given the answer
		/// object in addOption. The question text comes from gameAttributes by question type, and
		/// the options are shuffled into the answers panel.
		/// </summary>
		public Country randomCountry() {
				clearAnswerOptions();

				Country[] countries = map.transform.GetComponentsInChildren<Country>();

				List<Country> namedCountries = removeEmptyCountries(countries);
		
				List<GameObject> answers = new List<GameObject>();
				List<GameObject> answerOptions = new List<GameObject>();

				int index = UnityEngine.Random.Range(0, namedCountries.Count);
				// GetRange(index, 1)[0] is the element at index, and Random.Range(0, Count) never
				// returns Count.
				Country country = namedCountries.GetRange(index,1)[0];

				answers.Add(country.gameObject);
				answerOptions.Add(addOption(country.gameObject, country.gameObject));
				namedCountries.Remove(country);

				index = UnityEngine.Random.Range(0, namedCountries.Count);
				Country country1 = namedCountries.GetRange(index, 1)[0];
				answers.Add(country1.gameObject);
				answerOptions.Add(addOption(country1.gameObject, null));
				namedCountries.Remove(country1);

				index = UnityEngine.Random.Range(0, namedCountries.Count);
				Country country2 = namedCountries.GetRange(index, 1)[0];
				answers.Add(country2.gameObject);
				answerOptions.Add(addOption(country2.gameObject, null));
				namedCountries.Remove(country2);

				index = UnityEngine.Random.Range(0, namedCountries.Count);
				Country country3 = namedCountries.GetRange(index, 1)[0];
				answers.Add(country3.gameObject);
				answerOptions.Add(addOption(country3.gameObject, null));
				namedCountries.Remove(country3);
			

				// Question stores the correct object and all four candidates in pick order, while
				// answerOptions holds the UI objects that are shuffled below.
				boardManager.gameObjQuestion.GetComponentInChildren<Question>().answer = country.gameObject;
				boardManager.gameObjQuestion.GetComponentInChildren<Question>().answerOptions = answers;

				// Stays empty if the question type matches none of the three filters, leaving the
				// text "Select correct ".
				string theAttr = string.Empty;
				string questionType = getDropDownValue(boardManager.drpQuestionType);
				
				if (questionType.Contains(FILTER_CAPITAL)) {
						theAttr = (string)gameAttributes["capital"];
						
                } else if (questionType.Contains(FILTER_COUNTRY_NAME)) {
						theAttr = (string)gameAttributes["countryName"];
						
                } else if (questionType.Contains(FILTER_FLAG)) {
                        theAttr = (string)gameAttributes["flag"];
                }
				
		
				boardManager.gameObjQuestion.GetComponentInChildren<Text>().text = "Select correct " + theAttr;

				randomizeList(answerOptions);

				return country;
		}

		/// <summary>
		/// Updates counters for an event and always saves afterwards. A wrong answer only logs.
		/// </summary>
		public void increaseCount(string eventType) {
			
				switch(eventType) {
					
					case EVENT_COUNTRY_CLICK :
						
                                if(UnityEngine.Debug.isDebugBuild) {
                                        UnityEngine.Debug.Log("EVENT COUNTRY CLICK");
                                }

						// Every click event adds one, so clicking the same country twice counts
						// twice.
						BoardManager.getPlayerData().countriesExplored +=1;
							break;


					case EVENT_QUIZ_CORRECT_ANSWER :

                                if(UnityEngine.Debug.isDebugBuild) {
                                        UnityEngine.Debug.Log("EVENT CORRECT ANSWER");
                                }

						updatePlayerCounts(true);
                       
						break;

					case EVENT_QUIZ_WRONG_ANSWER :

                                if(UnityEngine.Debug.isDebugBuild) {
                                        UnityEngine.Debug.Log("EVENT WRONG ANSWER");
                                }

                       break;
                } 

				BoardManager.SaveData();
		}



		/// <summary>
		/// On a correct answer, adds QUIZ_REWARD_COINS (5) to the counter for the current question
		/// type, so countryCapitalAnswered goes from 10 to 15. An incorrect answer or an unknown
		/// type changes nothing. The checks run in the order Capital, Country, Flag, so a label
		/// containing both Capital and Flag counts as Capital.
		/// </summary>
		public void updatePlayerCounts(bool isCorrect) {

			string questionType = getDropDownValue(boardManager.drpQuestionType);
				
			if (questionType.Contains(FILTER_CAPITAL)) {
				if(isCorrect) {
						BoardManager.getPlayerData().countryCapitalAnswered = BoardManager.getPlayerData().countryCapitalAnswered + QUIZ_REWARD_COINS;
				}
			} else if (questionType.Contains(FILTER_COUNTRY_NAME)) {
				if(isCorrect) {
						BoardManager.getPlayerData().countryNamesAnswered = BoardManager.getPlayerData().countryNamesAnswered + QUIZ_REWARD_COINS;
				}
				
			} else if (questionType.Contains(FILTER_FLAG)) {
				if(isCorrect) {
					BoardManager.getPlayerData().countryFlagAnswered = BoardManager.getPlayerData().countryFlagAnswered + QUIZ_REWARD_COINS;
				}
			}
		}

		/// <summary>
		/// Swaps each position with a random position anywhere in the list, iterating over a copy
		/// so the list itself can be changed.
		/// </summary>
		public void randomizeList(List<GameObject> answers) {
				int i = 0;
				int randomIndex = 0;
				GameObject temp;

				foreach (GameObject item in answers.ToArray()) {
						temp = answers[i];
					
						randomIndex = UnityEngine.Random.Range(0, answers.Count);
						answers[i] = answers[randomIndex];
						answers[randomIndex] = temp;
					
						i++;
				}

				// SetParent adds each option as the last child, so the panel shows the options in
				// the shuffled order.
				foreach (GameObject item in answers) {
					item.gameObject.transform.SetParent(boardManager.pnlAnswerOptions.transform);
				}
		}

	/// <summary>
	/// Maps question keys to the words shown after "Select correct". Called once per build, before
	/// randomCountry needs it.
	/// </summary>
	public void addAttributes() {
				gameAttributes = new Hashtable();
			
				boardManager.gameAttributes.Add("countryName", "country name");
				boardManager.gameAttributes.Add("capital", "capital");
				boardManager.gameAttributes.Add("flag", "flag");
		}

	/// <summary>
	/// Destroys the previous round's Answer objects and resets the start button to dark text
	/// reading Start, with its Button enabled.
	/// </summary>
	public void clearAnswerOptions() {
			Answer[] options = boardManager.pnlAnswerOptions.GetComponentsInChildren<Answer>();
			
			foreach (Answer item in options) {
						Object.Destroy(item.gameObject);
			}

			Color color = new Color();
				ColorUtility.TryParseHtmlString("#161615FF", out color);
				boardManager.btnStartGame.GetComponentInChildren<Text>().color = color;
				boardManager.btnStartGame.GetComponentInChildren<Text>().text = "Start";
				boardManager.btnStartGame.GetComponentInChildren<Button>().enabled = true;
	}

	/// <summary>
	/// Restores original materials and shows or hides each country's first child object. Codes in
	/// cWithTwoText also get their second child shown or hidden.
	/// </summary>
	public void handleCountriesText(bool flag) {
		
		var mapCountries = Object.FindObjectsOfType<Country>();

		foreach(Country item in mapCountries) {
			
			item.gameObject.GetComponent<MeshRenderer>().materials = item.gameObject.GetComponent<Country>().originalMaterials;
			
			item.gameObject.transform.GetChild(0).gameObject.SetActive(flag);
			
			if(BoardManager.cWithTwoText.Contains(item.countryCode)) {
							
				item.gameObject.transform.GetChild(1).gameObject.SetActive(flag);
			}
		}
	}

	//creating options for toggle/options
	public GameObject addOption(GameObject gameObject, GameObject pAnswer) {
		
		// Flag questions use the flag prefab with the country's flag and wider spacing. Other
		// types use the toggle prefab, set its text to the capital or the name, and join the
		// shared toggle group. Only an option given pAnswer carries the answer object, display
		// text and speech text; the others get null and empty strings.
		GameObject answerOption = null;
		
		if(getDropDownValue(boardManager.drpQuestionType).Contains(FILTER_FLAG)) {
			answerOption = Object.Instantiate (boardManager.flagOptionPrefab);
			Texture2D flag = Resources.Load ("TelvarenResources/Materials/Flags/" + gameObject.GetComponent<Country>().countryCode.ToLower (), typeof(Texture2D)) as Texture2D;
			answerOption.GetComponent<Image>().sprite = Sprite.Create(flag, 
			                                                              new Rect(0, 0, flag.width , flag.height), flagVector);
			
			

			boardManager.pnlAnswerOptions.GetComponent<HorizontalLayoutGroup>().spacing = 20;
			boardManager.pnlAnswerOptions.GetComponent<HorizontalLayoutGroup>().padding.left = 0;
				boardManager.pnlAnswerOptions.GetComponent<HorizontalLayoutGroup>().padding.right = 0;
		}else {

			boardManager.pnlAnswerOptions.GetComponent<HorizontalLayoutGroup>().spacing = 5;
			boardManager.pnlAnswerOptions.GetComponent<HorizontalLayoutGroup>().padding.left = 5;
			boardManager.pnlAnswerOptions.GetComponent<HorizontalLayoutGroup>().padding.right = 0;

			answerOption = Object.Instantiate (boardManager.togAnswerOptionPrefab);
			
			if(getDropDownValue(boardManager.drpQuestionType).Contains(FILTER_CAPITAL)) {
				answerOption.GetComponentInChildren<Text>().text = gameObject.GetComponent<Country>().capital;
			}else if(getDropDownValue(boardManager.drpQuestionType).Contains(FILTER_COUNTRY_NAME)) {
				answerOption.GetComponentInChildren<Text>().text = gameObject.GetComponent<Country>().countryName;
			}
			
			
			answerOption.GetComponent<Toggle>().group = boardManager.toggleGroup.GetComponent<ToggleGroup>();


		}

		if(pAnswer != null) {

			answerOption.GetComponent<Answer>().answer = pAnswer;

			if(getDropDownValue(boardManager.drpQuestionType).Contains(FILTER_CAPITAL)) {
				answerOption.GetComponentInChildren<Text>().text = pAnswer.GetComponent<Country>().capital;
				answerOption.GetComponent<Answer>().answerText = pAnswer.GetComponent<Country>().capital;
				answerOption.GetComponent<Answer>().speakText = "Capital of " + pAnswer.GetComponent<Country>().countryName + 
					" is " + pAnswer.GetComponent<Country>().capital;
			}else {
				answerOption.GetComponent<Answer>().answerText = pAnswer.GetComponent<Country>().countryName;
				answerOption.GetComponent<Answer>().speakText = pAnswer.GetComponent<Country>().countryName;
			}


		}else {
			answerOption.GetComponent<Answer>().answer = null;
			answerOption.GetComponent<Answer>().speakText = string.Empty;
			answerOption.GetComponent<Answer>().answerText = string.Empty;
		}
		

		return answerOption;
	}
	
	/// <summary>
	/// Returns the text of the selected option. Throws if the object has no Dropdown or the
	/// dropdown has no options.
	/// </summary>
	public string getDropDownValue(GameObject pDropDown) {
		
		Dropdown dd = pDropDown.GetComponent<Dropdown>();

		return dd.options [dd.value].text;
	}

	/// <summary>
	/// Returns one of five cheering strings, chosen uniformly at random.
	/// </summary>
	public static string getGreeting() {
		List<string> greetings = new List<string>();
				greetings.Add("Hurray!!!");
				 greetings.Add("Excellent!!!!");
				greetings.Add("Good job!!!!");
				greetings.Add("Fantastic!!!!");
				greetings.Add("Awesome!!!!");
	

		int index = UnityEngine.Random.Range(0, greetings.Count);

		return greetings[index];
	}

	public static string getSadGreeting() {
		List<string> sadGeetings = new List<string>();
				sadGeetings.Add("Wrong!!!!");
				sadGeetings.Add("Not correct!!!!");
				sadGeetings.Add("InCorrect!!!!");
				// With this empty entry, about one call in four returns no text.
				sadGeetings.Add(string.Empty);

		int index = UnityEngine.Random.Range(0, sadGeetings.Count);
		
		return sadGeetings[index];
	}
	
	public void playGameOn() {
	}
		
	public void playGameOff() {
	}

	/// <summary>
	/// Starts the attribute panel animation only if its animator is off, then clears the score
	/// text.
	/// </summary>
	public void disableAttributesInfo() {
			if(!boardManager.panelAttributes.GetComponent<Animator>().enabled) {
				boardManager.panelAttributes.GetComponent<Animator>().enabled = true;
				boardManager.panelAttributes.GetComponent<Animator>().Play("findCntryPnlAttrib");
			}
			boardManager.pnlScore.GetComponentInChildren<Text>().text = string.Empty;
	}

	/// <summary>
	/// Unlike disableAttributesInfo, this always enables the animator and plays the same state.
	/// </summary>
	public void enableAttributesInfo() {
			boardManager.panelAttributes.GetComponent<Animator>().enabled = true;
			boardManager.panelAttributes.GetComponent<Animator>().Play("findCntryPnlAttrib");
	}

	/// <summary>
	/// Clears the text under the attribute panel's pnlInfo child. A missing child makes the call
	/// throw.
	/// </summary>
	public void disableDescription() {
			Transform pnlInfo = boardManager.panelAttributes.transform.FindChild("pnlInfo");
			pnlInfo.GetComponentInChildren<Text>().text = string.Empty;
	}


	/// <summary>
	/// Serializes all player data with BinaryFormatter into a fixed file under persistentDataPath,
	/// replacing any earlier file. WMPlayerStats and everything it holds must be serializable, or
	/// Serialize throws.
	/// </summary>
	public static void SaveData() {
		
			BinaryFormatter bf = new BinaryFormatter ();
			FileStream file = File.Create (Application.persistentDataPath + "/wm-lite-player1.dat"); 
			bf.Serialize(file, localPlayerData);
			file.Close ();
	
	}

	/// <summary>
	/// Reads the player file if it exists. Any exception while opening or deserializing keeps the
	/// old data or, if there is none, creates a fresh Guest with 50 coins. The finally block closes
	/// the stream either way. A missing file changes nothing, and loadPlayerData then creates the
	/// default.
	/// </summary>
	public static void LoadData() {

		FileStream file = null;

		try {
			
			if (File.Exists (Application.persistentDataPath + "/wm-lite-player1.dat")) {
					BinaryFormatter bf = new BinaryFormatter ();
					file = File.Open (Application.persistentDataPath + "/wm-lite-player1.dat", FileMode.OpenOrCreate);
			
					localPlayerData = ((WMPlayerStats)bf.Deserialize (file));

					if(BoardManager.localPlayerData == null) {
						BoardManager.initPlayerData(BoardManager.getPlayerData().availableCoins);
					}

					file.Close ();
			}
			return;
		} catch (System.Exception) {
				if(localPlayerData == null) {
						BoardManager.initPlayerData(50);
				}

		} finally {
				if (file != null) {
						file.Close ();
				}
		}
		
	}




	/// <summary>
	/// In the lite build, asks the ad manager to show a rewarded video. It then refreshes the coin
	/// label and hides the buy panel.
	/// </summary>
	public void earnCoins() {
		
		if(BoardManager.LITE){
		 telvarenAdManager.ShowAd("rewardedVideo");
		}
		

		if(BoardManager.localPlayerData != null) {
			boardManager.txtAvailableCoins.text = getPlayerData().availableCoins + "";
		}

		boardManager.hideBuyPanel();
	}

	/// <summary>
	/// count may be negative. For example, 7 coins and addCoins(5) gives 12.
	/// </summary>
	public void addCoins(int count) {
			getPlayerData().availableCoins = getPlayerData().availableCoins + (count);
			
			if(BoardManager.localPlayerData != null) {
					boardManager.txtAvailableCoins.text = getPlayerData().availableCoins + "";
			}
	}

	/// <summary>
	/// In the lite build, charges cost if the balance covers it and opens the buy panel if it does
	/// not. For example, 3 coins and cost 2 leave 1 and return true; 1 coin and cost 2 return false
	/// and leave the balance unchanged. The full build always returns true and charges nothing.
	/// </summary>
	public bool checkAvailableCoins (int cost) {
		bool fSuccess = false;
		
		if(BoardManager.LITE) {
			
			if(getPlayerData().availableCoins < cost) {
								boardManager.showBuyPanel();
			}
			
			if (getPlayerData().availableCoins >= cost) {
				getPlayerData().availableCoins -= cost;
				fSuccess = true;
			}
		}else {
			fSuccess = true;
		}

		if(BoardManager.localPlayerData != null) {
			boardManager.txtAvailableCoins.text = getPlayerData().availableCoins + "";
		}

		// Scoreboard labels are refreshed and the data saved on every check, whether or not the
		// charge went through.
		boardManager.txtQuizRewardsEarned.text = (BoardManager.getPlayerData().quizAnswered * QUIZ_REWARD_COINS).ToString();
		boardManager.txtQuizAnswered.text = BoardManager.getPlayerData().quizAnswered + "";
		boardManager.txtAvailableRewards.text = getPlayerData().availableCoins + "";
		boardManager.txtContriesExplored.text = getPlayerData().getCountriesVisitedPercent() + "%";
		boardManager.txtQuizCovered.text = BoardManager.getPlayerData().quizAttempted + "";

		BoardManager.SaveData();
		
		return fSuccess;
	}



		/// <summary>
		/// Turns both toggles off and hides the Continents and Oceans objects that sit beside the
		/// map under the same parent.
		/// </summary>
		public void resetContinents() {
					boardManager.continents.GetComponent<Toggle>().isOn = false;
					boardManager.oceans.GetComponent<Toggle>().isOn = false;

					boardManager.map.transform.parent.FindChild("Continents").gameObject.SetActive(false);
					boardManager.map.transform.parent.FindChild("Oceans").gameObject.SetActive(false);
		}

		/// <summary>
		/// Physical height in inches is pixels divided by dots per inch; for example, 1920 / 480 =
		/// 4.0, which counts as a tablet, while anything below 3.1 does not. Screen.height is an
		/// int and Screen.dpi a float, so the division is done in floating point.
		/// </summary>
		public static bool isTablet() {

				bool fReturn = false;

				float screenHeight = Screen.height/Screen.dpi;

				Debug.Log("Heigh inch : " + screenHeight);

				if(screenHeight < 3.1) {
					fReturn = false;
				}else {
					fReturn = true;
				}

				return fReturn;
		}
}
