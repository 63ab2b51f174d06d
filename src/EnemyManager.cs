/*
 * Spawns enemies in waves against a kill target. CreateEnemy sets Data.RenWuJiShaShu and resets
 * the run counters, then starts a wave. In Custom mode that target is the sum of the per-wave
 * counts; otherwise it is the selected level's EnemyNums. CreateOneWaveEnemy sizes the wave,
 * splits it into Enemy's three group counts and advances _round. One second later
 * CreateOneWaveEnemyDelay clears old enemies and instantiates EnemyPrefab at tagged points.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyManager : MonoBehaviour {
	public GameObject EnemyPrefab;
	public static EnemyManager instance = null;
	private int _round = 0;
	private int _LevelEnemyNum;
	/// <summary>
	/// Incremented once per spawned enemy; EnemySoundController reads it.
	/// </summary>
	public static int EnemyNumbers = 0;
	private int _roundEnemyNum = 3;
	// Use this for initialization
	void Start () {
		instance = this;
	}
	
	public void CreateEnemy()
	{
		if (Data.MoShi == Data.Mode.Custom)
		{
			int s_sum = 0;
			for(int i = 0;i < UIMenuBase._instance.challangeModel.EveryWaveEnemyNums.Length;i++)
			{
				s_sum += UIMenuBase._instance.challangeModel.EveryWaveEnemyNums[i];
			}
			Data.RenWuJiShaShu = s_sum;//由用户界面输入获得
		}
		else
		{
			// Levels are 1-based here, so level 1 reads element 0.
			_LevelEnemyNum = UIMenuBase._instance.gameLevelDates[UIMenuBase.CurrentSelectLevel-1].EnemyNums;
			Data.RenWuJiShaShu = _LevelEnemyNum;//由级别获得
		}
		
		Data.SheJiShu = 0;
		Data.HeadShotCount = 0;
		Data.KillCount = 0;
		Data.SheZhongShu = 0;
		Data.RewardCoins = 0;
		Data.RewardScores = 0;
		Enemy.gangsterPoints = null;
		Enemy.hidePoints = null;
		_round = 0;
		Data.JiShaShu = 0;
		CreateOneWaveEnemy();
		Messenger<bool>.Broadcast("ShowPlay",true);
		Messenger.Broadcast("updatePlayData");
	}
	
	public void SetNextLvEnemy()
	{
		Messenger<bool>.Broadcast("showGameOver",true);
		Messenger.Broadcast("updatePlayData");
	}
	
	
	public void CreateOneWaveEnemy()
	{
		if(Data.MoShi == Data.Mode.Normal)
		{
			_roundEnemyNum = Data.RenWuJiShaShu;
		}
		else
		{
			// _round is incremented only further down, so wave one reads element 0.
			_roundEnemyNum = UIMenuBase._instance.challangeModel.EveryWaveEnemyNums[_round];
			FireBtnEvent.isUserShoot = false;
		}
		// With DiRenZhiLi 20, max is 3.0 unless the wave is smaller. Truncating Random.Range(1.0,
		// 3.0) then gives 1 or 2 fighters, and 3 only on an exact roll of max.
		float max = Data.DiRenZhiLi*0.1f + 1.0f;
		if(max > _roundEnemyNum)
			max = _roundEnemyNum;
		Enemy.fightingGCount = (int)(Random.Range(1.0f, max));//此处随机1到max，表示为1分组
		Enemy.randomWalkGCount = 0;
		Enemy.hideGCount = 0;
		
		int leftEnemy = _roundEnemyNum-Enemy.fightingGCount;
		if(leftEnemy >= 1)
		{
			float maxNum = leftEnemy;
			if(max <= leftEnemy)
				maxNum = max;
			// The extra 0.1 lets truncation reach maxNum. For example, 5 enemies with 1 fighter
			// leave 4, maxNum is 3, and this gives 1 to 3 walkers.
			Enemy.randomWalkGCount = (int)(Random.Range(1.0f, maxNum+0.1f));
		}

		leftEnemy = _roundEnemyNum - Enemy.fightingGCount-Enemy.randomWalkGCount;
		if (leftEnemy >= 1)
		{
			float maxNum = leftEnemy;
			if(max <= leftEnemy)
				maxNum = max;
			Enemy.hideGCount = (int)(Random.Range(1.0f, maxNum+0.1f));
		}

		_round++;
		if (Data.MoShi == Data.Mode.Custom)
		{
			Messenger<string>.Broadcast("showWave", "Wave " + _round);
			Data.CustomWaveShu = UIMenuBase._instance.challangeModel.EveryWaveEnemyNums[_round - 1];
			Data.CustomWaveJiShaShu = 0;
		}
		// Invoked by name, so this string must match the method name.
		Invoke("CreateOneWaveEnemyDelay", 1.0f);
	}
	
	private void CreateOneWaveEnemyDelay()
	{
		int killsLeft = Data.RenWuJiShaShu - Data.JiShaShu;
		int spawnCount = 0;
		// Caps the spawn at the kills still needed: with a target of 10, 8 killed and a wave of 3,
		// only 2 spawn.
		if(_roundEnemyNum <= killsLeft)
		{
			spawnCount = _roundEnemyNum;
		}
		else
		{
			spawnCount = killsLeft;
		}

		Enemy.ResetGangster();
		DestroyDieEnemy();
		GameObject[] points = GameObject.FindGameObjectsWithTag("GangstersPoint");
		GameObject[] tutorialPoints = GameObject.FindGameObjectsWithTag("TutorialPoint");
		// Without any GangstersPoint object nothing spawns, even if tutorial points exist.
		if (points.Length <= 0)
		{
			return;
		}

		ArrayList usablePoints = new ArrayList();
		
		// Tutorial points replace the normal ones below level 3 in Normal mode until tutorial step
		// 15.
		if (UIMenuBase.CurrentSelectLevel < 3 && tutorialPoints.Length>0 && Data.MoShi == Data.Mode.Normal && TutorialManager.TutorialIndex < 15)
		{
			for (int i = 0; i < tutorialPoints.Length; i++)
			{
				usablePoints.Add(tutorialPoints[i]);
			}
		}
		else
		{
			for (int i = 0; i < points.Length; i++)
			{
				usablePoints.Add(points[i]);
			}
		}

		for (int i=0;i<spawnCount;i++)
		{
			int num = Random.Range(0, usablePoints.Count);
			GameObject p = (GameObject)usablePoints[num];
			Instantiate(EnemyPrefab, p.transform.position, Quaternion.identity);

			EnemyNumbers++;
			if (TutorialManager.TutorialIndex < 16 && Data.MoShi == Data.Mode.Normal && UIMenuBase.CurrentSelectLevel == 2)
			{
				// On level 2 during the tutorial each point is used once, so a wave needs as many
				// tutorial points as enemies.
				usablePoints.Remove(p);
			}
		}
	}
	
	/// <summary>
	/// Removes both dead and live enemies by tag before a new wave is placed.
	/// </summary>
	private void DestroyDieEnemy()
	{
		GameObject[] obj = GameObject.FindGameObjectsWithTag("GangstersDeath");
		
		for(int i=0;i<obj.Length;i++)
		{
			Destroy(obj[i]);
		}
		obj = GameObject.FindGameObjectsWithTag("Gangsters");
		for(int i=0;i<obj.Length;i++)
		{
			Destroy(obj[i]);
		}
	}
}
