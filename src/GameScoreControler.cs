/// <summary>
/// 挑战关按电脑难度累计的胜利次数。
/// </summary>
public class GameScoreControler {
	/// <summary>
	/// Each count is saved per save name by RecordGameDate.SaveRecord.
	/// </summary>
	public static int EasyChallengeScore = 0;
	public static int NormalChallengeScore = 0;
	public static int HardChallengeScore = 0;
}
