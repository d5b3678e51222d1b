using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void StartSpendsALifeAndTheWaveComes()
	{
		StartLevel("3");
		Assert.Equal(4, InitScript.Instance.GetLife());
		Assert.NotNull(PlayerManager.instance.ball);
		Assert.True(Until(() => GameObject.Find("Zombie1(Clone)") != null, 2));
		Assert.NotNull(GameObject.Find("enemybar(Clone)"));
	}

	[Fact]
	public void LastZombieDownOwnsTheLevel()
	{
		StartLevel("3");
		for (int i = 0; i < 60 * 60 && GameObject.Find("EndTitle") == null; i++)
			KickWhenReady();
		Assert.Equal("Level Owned", Text("EndTitle"));
		Assert.Equal("4", AWSManager.Instance.UserInfo.Progress);
		Assert.True(AWSManager.Instance.UserInfo.Coins > 0);
	}
}
