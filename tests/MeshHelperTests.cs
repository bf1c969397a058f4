/*
 * Checks the mesh helpers: BallBounce driving MegaStretch and MegaModifyObject, the three spring
 * force formulas of Spring2D on two masses of a MegaSoft2D, and NearestPointTest's nearest point
 * on a mesh and on a triangle. The mesh cases use a 2 by 2 square in the z = 0 plane split into
 * two triangles, and compare the KDTree search with a plain scan.
 */
using UnityEngine;
using Xunit;

public class MeshHelperTests : SceneTest
{
	[Fact]
	public void BallFallsSquashesOnTheGroundAndSpringsBack()
	{
		GameObject go = new GameObject("Ball");
		BallBounce ball = go.AddComponent<BallBounce>();
		ball.radius = 2;
		MegaStretch stretch = go.AddComponent<MegaStretch>();
		MegaModifyObject deformer = go.AddComponent<MegaModifyObject>();
		bool squashed = false, restedAfter = false;
		float before = 0, landedAt = -1;

		// 1500 frames of 0.02 s run 30 s, long enough to fall, squash and settle.
		for (int frame = 0; frame < 1500; frame++)
		{
			FrameLoop.Step(0.02f);
			Assert.True(go.transform.position.y >= ball.ground);
			// The stretch amount is the ball's depth below the ground, clamped to between -100 and
			// 0, over its radius; e.g. 1 below with radius 2 gives -0.5.
			Assert.Equal(Mathf.Clamp(ball.py - ball.ground, -100, 0) / ball.radius, stretch.amount);
			// The deformer is off only when the amount was 0 both on this frame and on the one
			// before.
			Assert.Equal(!(before == 0 && stretch.amount == 0), deformer.enabled);
			if (!squashed && stretch.amount < 0) landedAt = frame * 0.02f;
			squashed |= stretch.amount < 0;
			// restedAfter needs the deformer to turn off again after the first squash.
			restedAfter |= squashed && !deformer.enabled;
			before = stretch.amount;
		}
		Assert.InRange(landedAt, 0.4f, 0.5f); // a 1 m free fall under 9.81 takes 0.45 s
		Assert.True(restedAfter);
	}

	static MegaSoft2D Masses(float distance)
	{
		MegaSoft2D soft = new GameObject("Soft").AddComponent<MegaSoft2D>();
		// Mass 0 is at the origin and mass 1 at (distance, 0).
		soft.masses = new[] { new Mass2D(), new Mass2D { pos = new Vector2(distance, 0) } };
		return soft;
	}

	[Fact]
	public void SpringRestsAtItsStartLengthAndPullsStretchedMassesTogether()
	{
		MegaSoft2D soft = Masses(1);
		Spring2D spring = new Spring2D(0, 1, 10, 0, soft);
		// The rest length is taken from the distance between the masses at construction.
		Assert.Equal(1f, spring.restLen);

		soft.masses[1].pos = new Vector2(2, 0);
		spring.doCalculateSpringForce(soft);

		// Stretching from 1 to 2 with 10 as the third argument pulls the masses together: +10 on
		// mass 0 and -10 on mass 1.
		Assert.Equal(new Vector2(10, 0), soft.masses[0].force);
		Assert.Equal(new Vector2(-10, 0), soft.masses[1].force);
	}

	/// <summary>
	/// All three formulas agree: a stretch of 1 past rest gives 10, a squeeze to 0.5 gives -5,
	/// equal and opposite on the two masses.
	/// </summary>
	[Theory]
	[InlineData(0, 2f, 10f)]
	[InlineData(0, 0.5f, -5f)]
	[InlineData(1, 2f, 10f)]
	[InlineData(1, 0.5f, -5f)]
	[InlineData(2, 2f, 10f)]
	[InlineData(2, 0.5f, -5f)]
	public void EachSpringForcePullsOrPushesEquallyAndOppositely(int method, float distance, float pull)
	{
		MegaSoft2D soft = Masses(1);
		Spring2D spring = new Spring2D(0, 1, 10, 0, soft);
		soft.masses[1].pos = new Vector2(distance, 0);

		if (method == 0) spring.doCalculateSpringForce(soft);
		else if (method == 1) spring.doCalculateSpringForce1(soft);
		else spring.doCalculateSpringForce2(soft);

		Assert.Equal(pull, soft.masses[0].force.x, 4);
		Assert.Equal(-pull, soft.masses[1].force.x, 4);
	}

	[Fact]
	public void NormalizedSpringLeavesCoincidentMassesAlone()
	{
		MegaSoft2D soft = Masses(1);
		Spring2D spring = new Spring2D(0, 1, 10, 0, soft);
		// With both masses at one point there is no direction to push along.
		soft.masses[1].pos = Vector2.zero;

		spring.doCalculateSpringForce1(soft);

		Assert.Equal(Vector2.zero, soft.masses[0].force);
		Assert.Equal(Vector2.zero, soft.masses[1].force);
		// len is expected to stay at 1, the length before the masses met.
		Assert.Equal(1f, spring.len);
	}

	static void Same(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 1e-4f, expected + " != " + actual);
	}

	static readonly Vector3 A = new Vector3(0, 0, 0), B = new Vector3(2, 0, 0), C = new Vector3(2, 2, 0), D = new Vector3(0, 2, 0);

	[Fact]
	public void NearestPointOnAMeshLiesOnTheTrianglesAroundTheNearestVertex()
	{
		// The triangles (A, B, C) and (A, C, D) share the diagonal AC.
		Mesh mesh = new Mesh { vertices = new[] { A, B, C, D }, triangles = new[] { 0, 1, 2, 0, 2, 3 } };
		VertTriList list = new VertTriList(mesh);
		KDTree tree = new KDTree(mesh.vertices);

		foreach (Vector3 pt in new[] { new Vector3(1.5f, 0.5f, 3), new Vector3(0.2f, 1.9f, -1), new Vector3(3, 3, 0) })
		{
			Vector3 found = NearestPointTest.NearestPointOnMesh(pt, mesh.vertices, tree, mesh.triangles, list);
			Vector3 scanned = NearestPointTest.NearestPointOnMesh(pt, mesh.vertices, mesh.triangles, list);
			// For each probe the tree search must give the same point as the full scan.
			Same(scanned, found);
		}
		// A point above the square drops straight down onto it; a point beyond C gives C itself.
		Same(new Vector3(1.5f, 0.5f, 0), NearestPointTest.NearestPointOnMesh(new Vector3(1.5f, 0.5f, 3), mesh.vertices, tree, mesh.triangles, list));
		Same(C, NearestPointTest.NearestPointOnMesh(new Vector3(3, 3, 0), mesh.vertices, tree, mesh.triangles, list));
	}

	/// <summary>
	/// Rows against triangle A, B, C: a point inside projects by dropping z; (1, -1) lands on edge
	/// AB at (1, 0); (3, 1) on edge BC at (2, 1); (3, -1) on corner B; (-1, -1) on corner A.
	/// </summary>
	[Theory]
	[InlineData(1.5f, 0.2f, 4f, 1.5f, 0.2f, 0f)]
	[InlineData(1f, -1f, 0f, 1f, 0f, 0f)]
	[InlineData(3f, 1f, 0f, 2f, 1f, 0f)]
	[InlineData(3f, -1f, 0f, 2f, 0f, 0f)]
	[InlineData(-1f, -1f, 2f, 0f, 0f, 0f)]
	public void NearestPointOnATriangleProjectsInsideClampsToEdgesAndCorners(float x, float y, float z, float ex, float ey, float ez)
	{
		Vector3 found = NearestPointTest.NearestPointOnTri(new Vector3(x, y, z), A, B, C);
		Same(new Vector3(ex, ey, ez), found);
	}
}
