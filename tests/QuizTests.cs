/*
 * Tests the quiz round: starting one from the question-type dropdown, answering right or wrong,
 * and being refused when coins run short. Each test calls Game.Open first and then drives the
 * scene through tagged objects. The helpers find the answer options under the options panel and
 * pick the right one by comparing each option's answer object with the question's.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class QuizTests
{
	static Answer[] Options () { return Game.Tagged ("pnlAnswerOptions").GetComponentsInChildren<Answer> (); }

	internal static Answer Right ()
	{
		GameObject asked = Game.Tagged ("pnlQuestion").GetComponent<Question> ().answer;
		// Single throws unless exactly one option holds the asked answer object, so this also
		// checks that the right answer appears exactly once.
		return Options ().Single (option => option.answer == asked);
	}

	static void StartRound (string questionType)
	{
		Dropdown types = Game.Tagged ("drpQuestionType").GetComponent<Dropdown> ();
		// Picks the option whose label equals the type, so the type strings must match the
		// dropdown texts exactly.
		types.value = types.options.FindIndex (option => option.text == questionType);
		Game.Click ("pnlFindContryGame", "btnStartGame");
	}

	[Theory]
	[InlineData ("Country")]
	[InlineData ("Capital")]
	[InlineData ("Flag")]
	public void ARoundAsksOneCountryWithFourOptionsOfItsType (string questionType)
	{
		Game.Open ();

		StartRound (questionType);

		Assert.True (BoardManager.isGameOn);
		Assert.Equal (48f, Game.Coins);
		Assert.Equal ("1", Game.Text ("txtTotalQuestions"));
		Assert.Equal (1f, BoardManager.getPlayerData ().quizAttempted);
		Assert.True (Game.Tagged ("panelAttributes").GetComponent<Animator> ().enabled);
		Answer[] options = Options ();
		Assert.Equal (4, options.Length);
		Country asked = Right ().answer.GetComponent<Country> ();
		Assert.Same (asked, Camera.main.GetComponent<MenuCameraMove> ().selectedCountry);
		Country[] countries = Game.Tagged ("map").GetComponentsInChildren<Country> ();
		// Maps each option back to its country: flag options by sprite texture name against the
		// lower-cased country code, text options by capital or country name; Single fails if a
		// label matches no country or several.
		Country[] shown = options.Select (option => countries.Single (country => questionType == "Flag"
			? option.GetComponent<Image> ().sprite.texture.name == country.countryCode.ToLower ()
			: option.GetComponentInChildren<Text> ().text == (questionType == "Capital" ? country.capital : country.countryName))).ToArray ();
		// Four distinct countries means no country is offered twice.
		Assert.Equal (4, shown.Distinct ().Count ());
		Assert.Contains (asked, shown);
	}

	[Fact]
	public void ARightAnswerRewardsAndIsSpokenAndAWrongOneCountsWrong ()
	{
		Game.Open ();
		StartRound ("Capital");
		Answer right = Right ();
		string speakText = right.speakText;

		// OnPointerClick is called with null event data, and the speak call is read from the
		// printed output.
		string spoken = Game.Printed (() => right.OnPointerClick (null));

		// 53 is five above the 48 seen right after a round starts.
		Assert.Equal (53f, Game.Coins);
		Assert.Equal ("1", Game.Text ("txtCorrectAnswers"));
		Assert.Equal (1f, BoardManager.getPlayerData ().quizAnswered);
		Assert.StartsWith ("Capital of ", speakText);
		Assert.Contains ("TTSpeak(" + speakText, spoken);
		Assert.Contains (Game.Find<Text> ("pnlFindContryGame", "pnlScore/txtScore").text, new[] { "Hurray!!!", "Excellent!!!!", "Good job!!!!", "Fantastic!!!!", "Awesome!!!!" });
		Assert.False (BoardManager.isGameOn);
		Assert.Empty (Options ());

		StartRound ("Country");
		// Right() is evaluated for each option, so First returns the first option that is not the
		// right one.
		Options ().First (option => option != Right ()).OnPointerClick (null);

		// From 53 coins, starting this round and answering wrong leave 51, two less in total.
		Assert.Equal (51f, Game.Coins);
		Assert.Equal ("1", Game.Text ("txtWrongAnswer"));
		Assert.Equal ("1", Game.Text ("txtCorrectAnswers"));
		Assert.Empty (Options ());
	}

	[Fact]
	public void WithTooFewCoinsNoRoundStarts ()
	{
		Game.Open ();
		// One coin is below what a round takes, so the start is refused and the buy panel opens.
		Game.Coins = 1;

		StartRound ("Country");

		Assert.False (BoardManager.isGameOn);
		Assert.Empty (Options ());
		Assert.True (Game.BuyPanel.activeSelf);
	}
}
