using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void NormalLevelStartsWithItsKillTargetAndSpawnsASecondLater()
	{
		Play.Start(1);

		Assert.Equal(3, Data.RenWuJiShaShu);
		Assert.True(UIGameIn.instance.GameInUI.activeSelf);
		Assert.Equal("0/3", UIGameIn.instance.KillLabel.text);
		Assert.Empty(Play.Enemies());

		Play.Run(1.05f);
		GameObject[] points = GameObject.FindGameObjectsWithTag("TutorialPoint");
		Assert.Equal(3, Play.Enemies().Length);
		Assert.All(Play.Enemies(), e => Assert.Contains(points, p => Vector3.Distance(p.transform.position, e.transform.position) == 0));
	}
}
