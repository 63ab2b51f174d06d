using UnityEngine;

public class UIGameIn : MonoBehaviour {

	public static UIGameIn instance;
	public GameObject SimpleTutorial;
	public GameObject GameInUI;
	public GameObject MineDesmantle;
	public UISlider BloodSlider;

	void Awake () {
		instance = this;
	}
}
