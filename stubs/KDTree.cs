// Stand-in for the KDTree helper that ships with MegaFiers: a plain k-d tree over 3D points.
using UnityEngine;

public class KDTree
{
	class Node
	{
		public int index;
		public int axis;
		public Node left, right;
	}

	readonly Vector3[] points;
	readonly Node root;

	public KDTree(Vector3[] points)
	{
		this.points = points;
		int[] order = new int[points.Length];
		for (int i = 0; i < order.Length; i++) order[i] = i;
		root = Build(order, 0, order.Length, 0);
	}

	static float Coord(Vector3 p, int axis) { return axis == 0 ? p.x : axis == 1 ? p.y : p.z; }

	Node Build(int[] order, int from, int to, int depth)
	{
		if (from >= to) return null;
		int axis = depth % 3;
		System.Array.Sort(order, from, to - from, System.Collections.Generic.Comparer<int>.Create((a, b) => Coord(points[a], axis).CompareTo(Coord(points[b], axis))));
		int mid = (from + to) / 2;
		return new Node { index = order[mid], axis = axis, left = Build(order, from, mid, depth + 1), right = Build(order, mid + 1, to, depth + 1) };
	}

	/// <summary>The index of the point nearest pt.</summary>
	public int FindNearest(Vector3 pt)
	{
		int best = -1;
		float bestDist = float.MaxValue;
		Search(root, pt, ref best, ref bestDist);
		return best;
	}

	void Search(Node node, Vector3 pt, ref int best, ref float bestDist)
	{
		if (node == null) return;
		float dist = (points[node.index] - pt).sqrMagnitude;
		if (dist < bestDist) { best = node.index; bestDist = dist; }
		float delta = Coord(pt, node.axis) - Coord(points[node.index], node.axis);
		Search(delta < 0 ? node.left : node.right, pt, ref best, ref bestDist);
		if (delta * delta < bestDist) Search(delta < 0 ? node.right : node.left, pt, ref best, ref bestDist);
	}
}
