/*
 * Judges a clicked quiz option. A right option adds a correct answer, the quiz reward coins and a
 * spoken line; a wrong one adds a wrong answer. Either way it shows both counts, ends the round
 * and clears the options.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// On each answer option of the quiz. A click judges the option and ends the round.
/// </summary>
public class Answer : MonoBehaviour, IPointerClickHandler {

	public GameObject answer;
	public string answerText;
	public string speakText;

	public void OnPointerClick (PointerEventData data) {
		BoardManager boardManager = BoardManager.Instance ();

		// This compares object references, so the option is right only when both fields hold the
		// same GameObject.
		if (answer == boardManager.gameObjQuestion.GetComponentInChildren<Question> ().answer) {
			BoardManager.correctAnswers++;
			BoardManager.getPlayerData ().quizAnswered++;
			boardManager.addCoins (BoardManager.QUIZ_REWARD_COINS);
			boardManager.increaseCount (BoardManager.EVENT_QUIZ_CORRECT_ANSWER);
			boardManager.pnlScore.GetComponentInChildren<Text> ().text = BoardManager.getGreeting ();
			boardManager.telvarenTTSPlugin.Speak (speakText);
		} else {
			BoardManager.wrongAnswers++;
			boardManager.increaseCount (BoardManager.EVENT_QUIZ_WRONG_ANSWER);
			boardManager.pnlScore.GetComponentInChildren<Text> ().text = BoardManager.getSadGreeting ();
		}

		boardManager.txtCorrectAnswers.text = BoardManager.correctAnswers + "";
		boardManager.txtWrongAnswers.text = BoardManager.wrongAnswers + "";

		BoardManager.isGameOn = false;
		boardManager.clearAnswerOptions ();
	}
}
