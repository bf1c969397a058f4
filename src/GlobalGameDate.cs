/*
 * Static save values that RecordGameDate.SaveRecord writes through Y.
 */
using UnityEngine;

/// <summary>
/// 全局存档数值。N 是付费标记，G 是它在 PlayerPrefs 里的键；付费标记只由计费一方写入。
/// </summary>
public class GlobalGameDate {
	public static int H;
	public static int I;
	public static int J;
	public static int K;
	public static int L;
	public static int N;
	public static int Q;
	public static int R;
	public static string G = "N";

	//保存到 PlayerPrefs，参数为存档名（空为当前存档）；不写付费标记
	public static void Y(string name)
	{
		// Each key is the save name plus the field's letter, e.g. "Record1H"; seven ints are
		// written, and N is not.
		PlayerPrefs.SetInt(name + "H", H);
		PlayerPrefs.SetInt(name + "I", I);
		PlayerPrefs.SetInt(name + "J", J);
		PlayerPrefs.SetInt(name + "K", K);
		PlayerPrefs.SetInt(name + "L", L);
		PlayerPrefs.SetInt(name + "Q", Q);
		PlayerPrefs.SetInt(name + "R", R);
	}
}
