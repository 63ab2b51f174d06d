using UnityEngine;

public class Enemy : MonoBehaviour {

	public enum Group { Fighting, RandomWalk, Hide }

	public static GameObject[] gangsterPoints;
	public static GameObject[] hidePoints;
	// A wave's group sizes, drawn by EnemyManager, and how many enemies have taken each.
	public static int fightingGCount;
	public static int randomWalkGCount;
	public static int hideGCount;
	private static int fightingTaken;
	private static int randomWalkTaken;
	private static int hideTaken;
	public Group group;

	public static void ResetGangster()
	{
		fightingTaken = 0;
		randomWalkTaken = 0;
		hideTaken = 0;
	}

	// Takes the first group that still has room; one that finds all three full fights.
	void Start () {
		if (fightingTaken < fightingGCount)
		{
			fightingTaken++;
			group = Group.Fighting;
		}
		else if (randomWalkTaken < randomWalkGCount)
		{
			randomWalkTaken++;
			group = Group.RandomWalk;
		}
		else if (hideTaken < hideGCount)
		{
			hideTaken++;
			group = Group.Hide;
		}
		else
		{
			group = Group.Fighting;
		}
	}

	public void ApplyDamage(bool headShot)
	{
		tag = "GangstersDeath";
		EnemyManager.EnemyNumbers--;
		Data.JiShaShu++;
		Data.KillCount++;
		if (headShot)
			Data.HeadShotCount++;
		if (Data.MoShi == Data.Mode.Custom)
			Data.CustomWaveJiShaShu++;
		Messenger.Broadcast("updatePlayData");

		if (Data.JiShaShu == Data.RenWuJiShaShu)
		{
			EnemyManager.instance.SetNextLvEnemy();
		}
		else if (Data.MoShi == Data.Mode.Custom && Data.CustomWaveJiShaShu == Data.CustomWaveShu)
		{
			EnemyManager.instance.CreateOneWaveEnemy();
		}
	}
}
