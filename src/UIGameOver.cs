/*
 * Becomes the shared instance in Awake and listens for showGameOver, which shows GameOverUI and
 * writes Mission Complete or Mission Failed.
 */
using UnityEngine;

public class UIGameOver : MonoBehaviour {

	public static UIGameOver _instance;
	public GameObject GameOverUI;
	public UILabel ResultLabel;

	void Awake () {
		_instance = this;
		Messenger<bool>.AddListener("showGameOver", ShowGameOver);
	}

	void ShowGameOver (bool win) {
		GameOverUI.SetActive(true);
		ResultLabel.text = win ? "Mission Complete" : "Mission Failed";
	}
}
