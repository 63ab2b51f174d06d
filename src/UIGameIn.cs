/*
 * Becomes the shared instance in Awake and listens for four messages: ShowPlay shows or hides
 * GameInUI, updatePlayData rewrites the kill label as kills/target (2 kills of 5 reads 2/5), and
 * both showWave and showMsg set the message label.
 */
using UnityEngine;

public class UIGameIn : MonoBehaviour {

	public static UIGameIn instance;
	public GameObject SimpleTutorial;
	public GameObject GameInUI;
	public GameObject MineDesmantle;
	public UISlider BloodSlider;
	public UILabel KillLabel;
	public UILabel MsgLabel;

	void Awake () {
		instance = this;
		Messenger<bool>.AddListener("ShowPlay", ShowPlay);
		Messenger.AddListener("updatePlayData", UpdatePlayData);
		Messenger<string>.AddListener("showWave", ShowMsg);
		Messenger<string>.AddListener("showMsg", ShowMsg);
	}

	void ShowPlay (bool show) {
		GameInUI.SetActive(show);
	}

	void UpdatePlayData () {
		KillLabel.text = Data.JiShaShu + "/" + Data.RenWuJiShaShu;
	}

	void ShowMsg (string msg) {
		MsgLabel.text = msg;
	}
}
