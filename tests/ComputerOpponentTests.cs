using UnityEngine;
using Xunit;

public class ComputerOpponentTests : SceneTest
{
	[Fact]
	public void ComputerBuildsAPeasantAndPaysForIt()
	{
		Build.MainCamera();
		CastleAI castle = Build.Castle(1, 5000, 100, 0);
		Build.ComputerAI(castle);

		FrameLoop.Step(0.1f);

		EnemyAI peasant = Assert.Single(Units(1, 0));
		Assert.Equal(5000f, peasant.transform.position.x);
		Assert.Equal(80f, castle.playerGolds);
		Assert.Equal(1, GameOver.enemyProduce);
	}
}
