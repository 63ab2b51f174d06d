/*
 * Exposes the scene's map-selection panel through a static instance set in Awake.
 */
using UnityEngine;

public class UIMapSelect : MonoBehaviour {

	public static UIMapSelect _instance;
	public GameObject MapUI;

	void Awake () {
		_instance = this;
	}
}
