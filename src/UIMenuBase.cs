/*
 * Holds the level list and the custom-mode waves, reachable through the instance set in Awake.
 */
using UnityEngine;

public class UIMenuBase : MonoBehaviour {

	public static UIMenuBase _instance;
	// 1-based: level 1 is gameLevelDates[0].
	public static int CurrentSelectLevel = 1;
	public GameLevelData[] gameLevelDates;
	public ChallangeModel challangeModel;

	void Awake () {
		_instance = this;
	}
}
