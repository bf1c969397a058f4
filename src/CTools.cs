/*
 * Small shared helpers: length-bounded array copies, an in-place add, a Vector3 builder and zero
 * padding.
 */
using UnityEngine;

/// <summary>
/// 通用工具函数。
/// </summary>
public class CTools {
	public static void ArrayCopy(int[] dest, int[] src)
	{
		// Copies only the shorter length, so a short source leaves the rest of dest unchanged and
		// a long one is cut off.
		System.Array.Copy(src, dest, System.Math.Min(src.Length, dest.Length));
	}

	public static void ArrayCopy(float[] dest, float[] src)
	{
		System.Array.Copy(src, dest, System.Math.Min(src.Length, dest.Length));
	}

	//数组每个元素加上 v
	public static void ArrayAdd(float[] a, float v)
	{
		for (int i = 0; i < a.Length; i++)
			a[i] += v;
	}

	public static Vector3 getVector3(float x, float y, float z)
	{
		return new Vector3(x, y, z);
	}

	//前面补 0 到 n 位
	public static string getNumString(string s, int n)
	{
		return s.PadLeft(n, '0');
	}
}
