// The part that Unity plays: the map screen's scene as the game's scripts look it up (by tag and
// by FindChild path), the five prefabs handed to Resources, and the frames that run the scene's
// behaviours. Handlers are wired to the buttons as Unity's inspector would wire them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Build must run before Frames, since Frames only finds the behaviours that Build attached.
/// MenuCameraMove.Start looks up the object tagged mainScreenMount, which Build creates.
/// </summary>
public static class MapScreen
{
	/// <summary>
	/// These are the behaviours that have already had Start. HashSet.Add returns false on a second
	/// add, which is what keeps Start to once per behaviour. Build clears the set so a rebuilt
	/// scene starts from none.
	/// </summary>
	static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();

	// The tags of the country's facts, each shown in a row that can speak it.
	static readonly string[] attributeTags = {
		"countryName", "phoneCode", "countryCode", "continent", "region", "capital", "population",
		"surfaceArea", "coastline", "governmentForm", "currency", "currencyCode", "birthRate", "deathRate",
		"lifeExpectancy", "forestArea", "co2Emissions", "tmeReqToStartBusiness", "patentApplications",
		"electricPowerConsumption", "populationLivingInSlums", "incomeLevel", "latitude", "longitude",
		"adminRegion", "lendingType"
	};

	// The codes that BoardManager.cWithTwoText names: their countries carry two labels.
	static readonly string[] twoLabels = { "US", "AG", "BQ", "PS", "PW", "SH", "TK", "TO" };

	public static void Build ()
	{
		SceneManager.CreateScene ("MapScreen");
		started.Clear ();
		// BuildPrefabs runs once the scene exists. Resources.Add takes each prefab back out of the
		// scene and keeps it for a later Load of its path.
		BuildPrefabs ();

		// A missing data file gives null here, and the next line then throws
		// NullReferenceException, so Build stops before the map is made.
		TextAsset data = (TextAsset)Resources.Load ("TelvarenResources/Files/countries", typeof (TextAsset));
		// Each line is split on ';' and kept only with at least 38 fields, which drops blank lines
		// such as one after a final newline. Every index read below (2, 4, 10, 12, 13) is
		// therefore in range.
		List<string[]> countries = data.text.Split ('\n').Select (line => line.Split (';')).Where (fields => fields.Length > 37).ToList ();
		Material countryMaterial = (Material)Resources.Load ("TelvarenResources/Materials/Active", typeof (Material));

		// The camera and the point that it is mounted on.
		Make ("mainScreenMount", null, "mainScreenMount").transform.position = new Vector3 (365f, 135f, -100f);
		// The camera only takes the mount's place when MenuCameraMove.Start runs in the first
		// frame, not here.
		GameObject camera = Make ("Main Camera", null, "MainCamera");
		camera.AddComponent<Camera> ();
		MenuCameraMove cameraMove = camera.AddComponent<MenuCameraMove> ();
		camera.AddComponent<TouchCamera> ();
		// As a child of the camera, the reward bubble moves with it, and it shares the country
		// material.
		GameObject bubble = Make ("rewardBubble", camera);
		bubble.AddComponent<ParticleSystem> ();
		bubble.AddComponent<Renderer> ().materials = new Material[] { countryMaterial };
		bubble.AddComponent<Particle> ();

		// The map: a country for each line of the data file, at its latitude and longitude.
		GameObject world = Make ("World", null);
		GameObject map = Make ("map", world, "map");
		foreach (string[] fields in countries) {
			// Field 2 names the object and is the code matched against twoLabels. Field 13 is
			// added to x and field 12 to y around the mount's (365, 135). For example, fields 10.5
			// and 51 put the country at (375.5, 186, 0), 100 units along z from the mount at -100.
			GameObject country = Make (fields [2], map);
			// InvariantCulture makes '.' the decimal separator whatever the machine's culture. A
			// field that is not a number throws FormatException and ends Build.
			country.transform.position = new Vector3 (365f + float.Parse (fields [13], CultureInfo.InvariantCulture), 135f + float.Parse (fields [12], CultureInfo.InvariantCulture), 0f);
			country.AddComponent<Country> ();
			country.AddComponent<MeshRenderer> ().materials = new Material[] { countryMaterial };
			Make ("label", country);
			if (twoLabels.Contains (fields [2]))
				Make ("label2", country);
		}
		GameObject continents = Make ("Continents", world);
		continents.AddComponent<Continent> ();
		GameObject oceans = Make ("Oceans", world);
		oceans.AddComponent<Ocean> ();
		// While Oceans stays inactive, Frames sends no Start to its behaviours.
		oceans.SetActive (false);

		GameObject canvas = Make ("canvasCountries", null, "canvasCountries");
		// This is assigned directly, as the inspector would; the flag image under it starts
		// inactive.
		cameraMove.flagMount = Make ("flagMount", canvas);
		Add<Image> ("imgFlag", cameraMove.flagMount).gameObject.SetActive (false);

		// The country list, its search and its filters.
		GameObject pnlCountries = Make ("pnlCountries", canvas, "pnlCountries");
		// The list's entries end up under this tagged panel, and Program reads the CountryAction
		// of each from it after the frames.
		Add<RectTransform> ("buttonsPanel", pnlCountries, "buttonsPanel");
		Add<Nav> ("filterCountries", pnlCountries, "filterCountries").gameObject.AddComponent<InputField> ();
		NavButton ("btnClearSearch", pnlCountries, nav => nav.clearTextFilter);
		List<string> groups = new List<string> { "Filter", "CO2 Emissions", "Life Expectency", "Forest Area" };
		// Four fixed entries come first, then each distinct value of field 10 once, sorted. For
		// example, values High, Low, High give Filter, CO2 Emissions, Life Expectency, Forest
		// Area, High, Low.
		groups.AddRange (countries.Select (fields => fields [10]).Distinct ().OrderBy (level => level));
		NavDropdown ("groupFilter", pnlCountries, "groupFilter", groups);
		List<string> continentNames = new List<string> { "All" };
		continentNames.AddRange (countries.Select (fields => fields [4]).Distinct ().OrderBy (name => name));
		NavDropdown ("drpContinents", pnlCountries, "drpContinents", continentNames);
		GameObject pnlFilter = Make ("pnlFilter", canvas, "pnlFilter");
		// The panel tagged pnlFilterAdj sits at pnlFilter/adj/pnlAdj, and Path then adds
		// pnlControls/pnlContr beneath it.
		GameObject pnlAdj = Make ("pnlAdj", Make ("adj", pnlFilter), "pnlFilterAdj");
		GameObject pnlContr = Path (pnlAdj, "pnlControls/pnlContr");
		NavDropdown ("filterConditions", pnlContr, "Untagged", new List<string> { "=", ">=", "<=" });
		GameObject pnlCtrls = Make ("pnlCtrls", pnlContr);
		Add<Text> ("txtFilterAdj", pnlCtrls);
		NavButton ("btnFilterUp", pnlCtrls, nav => nav.OnClickFilterUp);
		NavButton ("btnFilterDown", pnlCtrls, nav => nav.OnClickFilterDown);
		foreach (string layer in new[] { "Continent", "Ocean" }) {
			// This makes two toggles, tagged fContinent and fOcean, and each toggle's Nav holds
			// both layers.
			Nav nav = Add<Nav> ("tog" + layer, canvas, "f" + layer);
			nav.gameObject.AddComponent<Toggle> ();
			nav.continents = continents;
			nav.oceans = oceans;
		}

		// The buttons that move the view, go home and exit.
		GameObject actionButtons = Make ("actionButtons", canvas, "actionButtons");
		NavButton ("btnLeft", actionButtons, nav => nav.moveLeft);
		NavButton ("btnRight", actionButtons, nav => nav.moveRight);
		NavButton ("btnUp", actionButtons, nav => nav.moveUp);
		NavButton ("btnDown", actionButtons, nav => nav.moveDown);
		NavButton ("btnZoomIn", actionButtons, nav => nav.zoomIn);
		NavButton ("btnZoomOut", actionButtons, nav => nav.zoomOut);
		NavButton ("btnReset", actionButtons, nav => nav.btnReset);
		NavButton ("btnHome", actionButtons, nav => nav.btnHome);
		NavButton ("btnExit", actionButtons, nav => nav.btnExit);
		// These three buttons get no listener here; they are only made findable by tag.
		Add<Button> ("btnFindCountry", actionButtons, "btnFindCountry");
		Add<Button> ("btnInfo", actionButtons, "btnInfo");
		Add<Button> ("btnSettings", actionButtons, "btnSettings");
		GameObject pnlSettings = Make ("pnlSettings", canvas, "pnlSettings");
		ApplicationManager applicationManager = Add<ApplicationManager> ("btnQuit", pnlSettings);
		applicationManager.gameObject.AddComponent<Button> ().onClick.AddListener (applicationManager.Quit);

		// The facts of the selected country: a label, a speak button and the value, in each row.
		GameObject panelAttributes = Make ("panelAttributes", canvas, "panelAttributes");
		// This Animator is added disabled, unlike the quiz panel's, which stays enabled.
		panelAttributes.AddComponent<Animator> ().enabled = false;
		Add<Text> ("pnlInfo", panelAttributes);
		GameObject attributesPanel = Make ("attributesPanel", panelAttributes, "attributesPanel");
		// Each fact gets a row pnl<tag> with a label showing the tag, a speak button wired to that
		// row's plugin, and a value Text tagged with the tag itself. For example, the capital's
		// value object is txtcapital, tagged capital.
		foreach (string tag in attributeTags) {
			TTSAttribPlugin row = Add<TTSAttribPlugin> ("pnl" + tag, attributesPanel);
			Add<Text> ("lbl" + tag, row.gameObject).text = tag;
			// Every row has a child named btnSpeak; the name repeats across rows but not within
			// one, so a lookup from the row finds one.
			Add<Button> ("btnSpeak", row.gameObject).onClick.AddListener (row.Speak);
			Add<Text> ("txt" + tag, row.gameObject, tag);
		}
		TTSPlugin speakCountry = Add<TTSPlugin> ("btnSpeakCountry", panelAttributes);
		speakCountry.gameObject.AddComponent<Button> ().onClick.AddListener (speakCountry.Speak);

		// The quiz.
		GameObject pnlFindContryGame = Make ("pnlFindContryGame", canvas, "pnlFindContryGame");
		pnlFindContryGame.AddComponent<Animator> ();
		pnlFindContryGame.AddComponent<RectTransform> ();
		Question question = Add<Question> ("pnlQuestion", pnlFindContryGame, "pnlQuestion");
		Add<Text> ("txtQuestion", question.gameObject);
		Add<HorizontalLayoutGroup> ("pnlAnswerOptions", pnlFindContryGame, "pnlAnswerOptions");
		Add<ToggleGroup> ("toggleGroup", pnlFindContryGame, "toggleGroup");
		Add<Text> ("txtScore", Make ("pnlScore", pnlFindContryGame, "pnlScore"));
		Button btnStartGame = Add<Button> ("btnStartGame", pnlFindContryGame, "btnStartGame");
		Add<Text> ("txtStart", btnStartGame.gameObject).text = "Start";
		btnStartGame.onClick.AddListener (question.StartGame);
		Add<Dropdown> ("drpQuestionType", pnlFindContryGame, "drpQuestionType").AddOptions (new List<string> { "Country", "Capital", "Flag" });
		Add<Text> ("txtTotalQuestions", pnlFindContryGame, "txtTotalQuestions");
		Add<Text> ("txtCorrectAnswers", pnlFindContryGame, "txtCorrectAnswers");
		Add<Text> ("txtWrongAnswer", pnlFindContryGame, "txtWrongAnswer");
		Add<Text> ("txtTime", Make ("scorePanel", pnlFindContryGame, "scorePanel"), "txtTime");
		Make ("quizSound", pnlFindContryGame, "quizSound");

		// The coins, the buy panel (child 0) and the ad error panel (child 1).
		Add<Text> ("txtAvailableCoins", canvas, "txtAvailableCoins");
		// Making pnlBuy before pnlError is what gives them child indices 0 and 1.
		Nav buyNav = Add<Nav> ("pnlBuyFullVer", canvas, "pnlBuyFullVer");
		GameObject pnlBuy = Make ("pnlBuy", buyNav.gameObject);
		GameObject pnlError = Make ("pnlError", buyNav.gameObject);
		Add<Button> ("btnEarnCoins", pnlBuy).onClick.AddListener (buyNav.btnEarnCoins);
		Add<Button> ("btnClose", pnlBuy).onClick.AddListener (buyNav.btnCloseBuyPanel);
		// Both panels have a child named btnClose, each wired to its own close handler on the same
		// Nav.
		Add<Button> ("btnClose", pnlError).onClick.AddListener (buyNav.btnCloseErrorMsg);
		pnlBuy.SetActive (false);
		pnlError.SetActive (false);

		// The scoreboard and the comparison of two countries.
		GameObject scoreBoardPanel = Make ("scoreBoardPanel", canvas, "scoreBoardPanel");
		// Path reuses a step that already exists under the current object and makes the rest. Here
		// it makes three nested objects all named pnlRewards, each searched for under the one
		// before.
		GameObject rewards = Path (scoreBoardPanel, "pnlScoreBoard/pnlRewards/pnlRewards/pnlRewards");
		// Each of the five paths is resolved from the innermost pnlRewards, and its last object
		// gets a Text.
		foreach (string path in new[] { "pnlQuizRE/txtQuizRewardsEarned", "pnlAvailableRewards/txtAvailableRewards",
				"pnlCountriesExplored/txtCountriesExplored", "pnlQuizCovered/txtQuizCovered", "pnlQuizAns/txtQuizAns" })
			Path (rewards, path).AddComponent<Text> ();
		// The compare paths share prefixes. This call makes
		// pnlCompareCountries/pnlDropDown/pnlDrp1, and the next reuses the first two and adds
		// pnlDrp2. Both dropdowns start with no options.
		NavDropdown ("drpCountry1", Path (scoreBoardPanel, "pnlCompareCountries/pnlDropDown/pnlDrp1"), "Untagged", new List<string> ());
		NavDropdown ("drpCountry2", Path (scoreBoardPanel, "pnlCompareCountries/pnlDropDown/pnlDrp2"), "Untagged", new List<string> ());
		// This makes pnlSelectCountry/pnlPrimary/list, and the next line reuses pnlSelectCountry.
		// Nothing is put in either list here.
		Path (scoreBoardPanel, "pnlCompareCountries/pnlSelectCountry/pnlPrimary/list");
		Path (scoreBoardPanel, "pnlCompareCountries/pnlSelectCountry/pnlCompared/list");

		Make ("pnlDynAttributes", canvas, "pnlDynAttributes");
		GameObject pnlFeatures = Make ("pnlFeatures", canvas, "pnlFeatures");
		Make ("pnlFull", pnlFeatures);
		Make ("pnlLite", pnlFeatures);
	}

	/// <summary>
	/// Each prefab is built like any other object, then handed to Resources under its load path,
	/// where Load finds it before looking at any file.
	/// </summary>
	static void BuildPrefabs ()
	{
		GameObject uiButton = Make ("UIbutton", null);
		uiButton.AddComponent<Button> ();
		Add<Text> ("Text", uiButton);
		Resources.Add ("TelvarenResources/Prefabs/UIbutton", uiButton);

		GameObject pnlCountry = Make ("pnlCountry", null);
		pnlCountry.AddComponent<Button> ();
		Add<Text> ("UIbutton", pnlCountry);
		Add<Image> ("Image", pnlCountry);
		Resources.Add ("TelvarenResources/Prefabs/pnlCountry", pnlCountry);

		GameObject compareAttribute = Make ("pnlCompareAttribute", null);
		compareAttribute.AddComponent<CompareAttribute> ();
		Add<Text> ("lblAttribute1", compareAttribute);
		// Path makes pnlValue and txtAttribute1 beneath the prefab, and the Text goes on the last.
		Path (compareAttribute, "pnlValue/txtAttribute1").AddComponent<Text> ();
		Resources.Add ("TelvarenResources/Prefabs/pnlCompareAttribute", compareAttribute);

		GameObject togAnsOption = Make ("togAnsOption", null);
		togAnsOption.AddComponent<Toggle> ();
		togAnsOption.AddComponent<Answer> ();
		Add<Text> ("Label", togAnsOption);
		Resources.Add ("TelvarenResources/Prefabs/togAnsOption", togAnsOption);

		GameObject flagOption = Make ("flagOption", null);
		flagOption.AddComponent<Image> ();
		flagOption.AddComponent<Answer> ();
		Resources.Add ("TelvarenResources/Prefabs/flagOption", flagOption);
	}

	// Runs frames as the engine does: Start once, before the first Update, on each enabled
	// behaviour of an active object; then Update on each.
	public static void Frames (int count)
	{
		// FindObjectsOfType is called again for the Update pass, so a behaviour created by a Start
		// gets Update in the same frame and its own Start in the next. With Frames(3), a behaviour
		// present from the start gets Start once and Update three times.
		for (int frame = 0; frame < count; frame++) {
			// started.Add is tested last, so a disabled or inactive behaviour is not recorded and
			// still gets its Start in a later frame once it is enabled and active.
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour> ())
				if (behaviour.enabled && behaviour.gameObject.activeInHierarchy && started.Add (behaviour))
					Send (behaviour, "Start");
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour> ())
				if (behaviour.enabled)
					Send (behaviour, "Update");
		}
	}

	// Calls a message such as Start, Update or OnParticleCollision, public or not, as the engine does.
	public static void Send (MonoBehaviour behaviour, string message, params object[] args)
	{
		// The lookup is by name alone, and a class without the method is skipped silently.
		// Arguments that don't fit the parameters make Invoke throw a reflection error that the
		// catch below does not take.
		MethodInfo method = behaviour.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		try {
			if (method != null)
				method.Invoke (behaviour, args);
		} catch (TargetInvocationException e) {
			// This rethrows the method's own exception in place of the reflection wrapper, keeping
			// its original stack trace, so a failing Start surfaces as itself.
			ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
		}
	}

	/// <summary>
	/// A null parent leaves the object at the scene's root.
	/// </summary>
	static GameObject Make (string name, GameObject parent, string tag = "Untagged")
	{
		GameObject gameObject = new GameObject (name);
		gameObject.tag = tag;
		if (parent != null)
			gameObject.transform.SetParent (parent.transform);
		return gameObject;
	}

	static T Add<T> (string name, GameObject parent, string tag = "Untagged") where T : Component, new()
	{
		return Make (name, parent, tag).AddComponent<T> ();
	}

	// Makes each missing object of a path such as "pnlValue/txtAttribute1" and gives the last.
	static GameObject Path (GameObject root, string path)
	{
		// Each step is looked up only among the direct children of the current object, which it
		// then replaces. For example, with "a" present, "a/b" reuses a and makes b under it.
		foreach (string step in path.Split ('/')) {
			Transform child = root.transform.FindChild (step);
			root = child != null ? child.gameObject : Make (step, root);
		}
		return root;
	}

	/// <summary>
	/// The handler picks its method from the Nav made here, so each button calls its own Nav
	/// instance, not a shared one.
	/// </summary>
	static void NavButton (string name, GameObject parent, Func<Nav, UnityAction> handler)
	{
		Nav nav = Add<Nav> (name, parent);
		nav.gameObject.AddComponent<Button> ().onClick.AddListener (handler (nav));
	}

	static void NavDropdown (string name, GameObject parent, string tag, List<string> options)
	{
		// Options keep the list's order, so index 0 is the first entry, for example Filter for
		// groupFilter.
		Nav nav = Add<Nav> (name, parent, tag);
		nav.gameObject.AddComponent<Dropdown> ().AddOptions (options);
	}
}
