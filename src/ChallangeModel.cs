/// <summary>
/// The custom mode's waves: how many enemies each wave holds.
/// </summary>
[System.Serializable]
public class ChallangeModel {

	public int[] EveryWaveEnemyNums;
}
