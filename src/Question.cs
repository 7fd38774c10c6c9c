using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On the question panel. The Start button calls StartGame, which asks one question; each option
/// carries an Answer, and the option whose Answer.answer is this answer is the right one.
/// </summary>
public class Question : MonoBehaviour {

	public GameObject answer;
	public List<GameObject> answerOptions;

	public void StartGame () {
		BoardManager boardManager = BoardManager.Instance ();

		if (!boardManager.checkAvailableCoins (BoardManager.QUIZ_COST)) {
			return;
		}

		BoardManager.isGameOn = true;
		boardManager.disableAttributesInfo ();

		Country country = boardManager.randomCountry ();
		boardManager.ClickCountry (country.countryCode);

		BoardManager.totalQuestions++;
		BoardManager.getPlayerData ().quizAttempted++;
		boardManager.txtTotalQuestions.text = BoardManager.totalQuestions + "";
	}
}
