using UnityEngine;

public class Enemy : MonoBehaviour {

	public static GameObject[] gangsterPoints;
	public static GameObject[] hidePoints;
	public static int fightingGCount;
	public static int randomWalkGCount;
	public static int hideGCount;

	public static void ResetGangster()
	{
	}
}
