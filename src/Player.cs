using UnityEngine;

public class Player : MonoBehaviour {

	public static bool isPressedFire = false;
	public static int CurLifeValue = 100;
}
