using UnityEngine;

public class GameLevelData : MonoBehaviour {

	public int[] guns;
	public int MapId;
	/// <summary>
	/// EnemyNums is the kill target for the level in normal mode.
	/// </summary>
	public int EnemyNums;
	public int HitHeadNums;
	public float Times;
	public bool MineLevel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
