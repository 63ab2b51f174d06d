/*
 * Plays whole levels through Play: each test loads a scene, advances simulated time so spawning
 * has happened, and kills enemies by sending them ApplyDamage. Each then checks the kill target,
 * the HUD labels, the wave messages and the game-over screen. The custom-mode test passes a wave
 * array, and its kill target is the sum of the waves. The last test sets Data.DiRenZhiLi before
 * spawning and checks how the spawned enemies are split into groups.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Takes the first count enemies found by tag, so a count above the live number kills every
	/// enemy. The false argument is the same flag that the win test sets to true for its one head
	/// shot.
	/// </summary>
	static void Kill(int count)
	{
		foreach (GameObject enemy in Play.Enemies().Take(count))
			enemy.SendMessage("ApplyDamage", false);
	}

	[Fact]
	public void NormalLevelStartsWithItsKillTargetAndSpawnsASecondLater()
	{
		Play.Start(1);

		Assert.Equal(3, Data.RenWuJiShaShu);
		Assert.True(UIGameIn.instance.GameInUI.activeSelf);
		Assert.Equal("0/3", UIGameIn.instance.KillLabel.text);
		Assert.Empty(Play.Enemies());

		// Runs 1.05 s rather than 1 s, so the 1/30 s frames surely pass the one-second spawn
		// point.
		Play.Run(1.05f);
		GameObject[] points = GameObject.FindGameObjectsWithTag("TutorialPoint");
		Assert.Equal(3, Play.Enemies().Length);
		Assert.All(Play.Enemies(), e => Assert.Contains(points, p => Vector3.Distance(p.transform.position, e.transform.position) == 0));
	}

	[Fact]
	public void CustomModeRunsItsWavesAndIsWon()
	{
		// Waves {3, 2} give a kill target of 3 + 2 = 5, and the first wave spawns 3 enemies.
		Play.Start(1, new int[] { 3, 2 });
		Assert.Equal(5, Data.RenWuJiShaShu);
		Assert.Equal("Wave 1", UIGameIn.instance.MsgLabel.text);
		Play.Run(1.05f);
		Assert.Equal(3, Play.Enemies().Length);

		Kill(3);
		Assert.Equal("Wave 2", UIGameIn.instance.MsgLabel.text);
		Assert.Equal("3/5", UIGameIn.instance.KillLabel.text);
		// Once wave 1 is dead, the three group counters already add up to the next wave's size of
		// 2, before that wave spawns.
		Assert.Equal(2, Enemy.fightingGCount + Enemy.randomWalkGCount + Enemy.hideGCount);
		Play.Run(1.05f);
		Assert.Equal(2, Play.Enemies().Length);
		Assert.Empty(GameObject.FindGameObjectsWithTag("GangstersDeath"));

		Kill(2);
		Assert.True(UIGameOver._instance.GameOverUI.activeSelf);
		Assert.Equal("Mission Complete", UIGameOver._instance.ResultLabel.text);
		Assert.Equal(0, EnemyManager.EnemyNumbers);
	}

	[Fact]
	public void NormalLevelIsWonWhenItsLastEnemyDies()
	{
		Play.Start(1);
		Play.Run(1.05f);

		Kill(2);
		Assert.False(UIGameOver._instance.GameOverUI.activeSelf);
		Play.Enemies()[0].SendMessage("ApplyDamage", true);
		Assert.True(UIGameOver._instance.GameOverUI.activeSelf);
		Assert.Equal("Mission Complete", UIGameOver._instance.ResultLabel.text);
		Assert.Equal(3, Data.KillCount);
		Assert.Equal(1, Data.HeadShotCount);
	}

	[Fact]
	public void WaveEnemiesTakeTheDrawnGroupsFightingFirst()
	{
		// Uses Load rather than Start, so Data.DiRenZhiLi is set before CreateEnemy reads it.
		Play.Load(2);
		Data.DiRenZhiLi = 20;
		EnemyManager.instance.CreateEnemy();
		Play.Run(1.1f);

		Enemy.Group[] groups = Play.Enemies().Select(e => e.GetComponent<Enemy>().group).ToArray();
		Assert.Equal(5, groups.Length);
		// Fighting enemies come first in tag order, and the Fighting total is 5 minus the other
		// two groups' counts.
		Assert.All(groups.Take(Enemy.fightingGCount), g => Assert.Equal(Enemy.Group.Fighting, g));
		Assert.Equal(Enemy.randomWalkGCount, groups.Count(g => g == Enemy.Group.RandomWalk));
		Assert.Equal(Enemy.hideGCount, groups.Count(g => g == Enemy.Group.Hide));
		Assert.Equal(5 - Enemy.randomWalkGCount - Enemy.hideGCount, groups.Count(g => g == Enemy.Group.Fighting));
	}
}
