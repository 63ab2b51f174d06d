/*
 * Load resets the engine and the static game state, builds a Scene and steps one frame. Start also
 * spawns enemies, and Run steps fixed 1/30 s frames until the requested time has passed. Test
 * parallelisation is turned off because every test shares this static state.
 */
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Loads the example's scene afresh, as the game starts it, and runs its frames.
static class Play
{
	public static Scene Load(int level = 1, int[] waves = null, bool alternativeTutorial = false, int savedTutorial = 0)
	{
		Engine.Clear();
		PlayerPrefs.SetInt("TUTORIAL", savedTutorial);
		EnemyManager.EnemyNumbers = 0;
		Player.CurLifeValue = 100;
		Data.ShenyinKai = true;
		Data.ShiYongQiang = 0;
		Data.DiRenZhiLi = 0;
		Scene scene = new Scene(level, waves, alternativeTutorial);
		Engine.Frame(1 / 30f);
		return scene;
	}

	public static Scene Start(int level = 1, int[] waves = null)
	{
		Scene scene = Load(level, waves);
		EnemyManager.instance.CreateEnemy();
		return scene;
	}

	public static void Run(float seconds)
	{
		// Run(1.05f) steps about 32 frames, and it can overshoot the deadline by up to one frame.
		float end = Time.time + seconds;
		while (Time.time < end)
			Engine.Frame(1 / 30f);
	}

	public static GameObject[] Enemies()
	{
		return GameObject.FindGameObjectsWithTag("Gangsters");
	}
}
