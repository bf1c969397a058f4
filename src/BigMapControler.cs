/// <summary>
/// 大地图进度，每个势力一行：当前进度、十个关卡的解锁状态、势力地图是否开放。
/// </summary>
public class BigMapControler {
	public static int[] CurLockLevel = new int[3];
	/// <summary>
	/// Indexed [force, level]: three forces by ten levels each.
	/// </summary>
	public static int[,] LevelUnLock = new int[3, 10];
	public static int[] BigLevelUnLock = new int[3];
}
