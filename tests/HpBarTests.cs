/*
 * Checks DrawEnemyHP on the main camera: after one frame, each living unit with its renderer on
 * gets two quads, black first and then red sized by health, while dead and hidden units get none.
 */
using UnityEngine;
using Xunit;

public class HpBarTests : SceneTest
{
	[Fact]
	public void EachLivingVisibleUnitGetsABlackBarAndARedBarByHealth()
	{
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<DrawEnemyHP>().mat = new Material();
		EnemyAI hurt = Build.Unit("Hurt", 0, 1, 100);
		hurt.curHp = 25;
		Build.Unit("Dead", 1, 1, 200).curHp = 0;
		Build.Unit("Hidden", 1, 1, 300).renderer.enabled = false;

		FrameLoop.Step(0.1f);

		// Only the hurt unit is drawn: eight vertices, four for each quad.
		Assert.Equal(8, GL.Vertices.Count);
		Assert.Equal(new[] { Color.black, Color.black, Color.black, Color.black }, GL.Colors.GetRange(0, 4));
		Assert.Equal(new[] { Color.red, Color.red, Color.red, Color.red }, GL.Colors.GetRange(4, 4));
		Assert.Equal(470f / 800, GL.Vertices[0].x, 5);
		Assert.Equal(60f / 800, GL.Vertices[2].x - GL.Vertices[0].x, 5);
		// The red bar is 15 wide against the black bar's 60, a quarter, for 25 health.
		Assert.Equal(15f / 800, GL.Vertices[6].x - GL.Vertices[4].x, 5);
		Assert.Equal((240f + 60) / 480, GL.Vertices[0].y, 5);
		Assert.Equal(8f / 480, GL.Vertices[1].y - GL.Vertices[0].y, 5);
	}
}
