/*
 * Writes map progress, the GlobalGameDate values and the challenge scores to PlayerPrefs under
 * keys prefixed with a save name; InitSaveGame resets the progress first and then saves.
 */
using UnityEngine;

/// <summary>
/// 存档：地图进度、全局数值和挑战分数按存档名保存到 PlayerPrefs。
/// </summary>
public class RecordGameDate {
	public static string NewGameName = "Record1";

	//新游戏：只开放第一个势力的地图和它的第一关
	public static void InitSaveGame(string name)
	{
		for (int f = 0; f < 3; f++)
		{
			// Only force 0's map and its level 0 start open; scores and GlobalGameDate values are
			// saved as they stand, not reset.
			BigMapControler.CurLockLevel[f] = 0;
			BigMapControler.BigLevelUnLock[f] = (f == 0) ? 1 : 0;
			for (int l = 0; l < 10; l++)
				BigMapControler.LevelUnLock[f, l] = (f == 0 && l == 0) ? 1 : 0;
		}
		SaveRecord(name);
	}

	public static void SaveRecord(string name)
	{
		for (int f = 0; f < 3; f++)
		{
			// Keys carry force and level, e.g. "Record1LevelUnLock0_3" for force 0, level 3.
			PlayerPrefs.SetInt(name + "CurLockLevel" + f, BigMapControler.CurLockLevel[f]);
			PlayerPrefs.SetInt(name + "BigLevelUnLock" + f, BigMapControler.BigLevelUnLock[f]);
			for (int l = 0; l < 10; l++)
				PlayerPrefs.SetInt(name + "LevelUnLock" + f + "_" + l, BigMapControler.LevelUnLock[f, l]);
		}
		GlobalGameDate.Y(name);
		PlayerPrefs.SetInt(name + "EasyChallengeScore", GameScoreControler.EasyChallengeScore);
		PlayerPrefs.SetInt(name + "NormalChallengeScore", GameScoreControler.NormalChallengeScore);
		PlayerPrefs.SetInt(name + "HardChallengeScore", GameScoreControler.HardChallengeScore);
	}
}
