using UnityEngine;

/// <summary>
/// Static, so these values outlive a scene; nothing in this class resets them.
/// </summary>
public static class Data {

	public enum Mode { Normal, Custom }

	public static Mode MoShi = Mode.Normal;	//模式
	public static int RenWuJiShaShu;		//任务击杀数
	public static int JiShaShu;				//击杀数
	public static int KillCount;
	public static int HeadShotCount;
	public static int SheJiShu;				//射击数
	public static int SheZhongShu;			//射中数
	public static int RewardCoins;
	public static int RewardScores;
	public static int DiRenZhiLi;			//敌人智力
	public static int CustomWaveShu;
	public static int CustomWaveJiShaShu;
	public static int ShiYongQiang;			//使用枪, 0 to 11, 11 the grenade
	public static int descCount;
	public static bool ShenyinKai = true;	//声音开
	/// <summary>
	/// Twelve entries, one for each value of ShiYongQiang.
	/// </summary>
	public static int[] DanHeShangXian = new int[12];	//弹盒上限, bullets of each gun
}
