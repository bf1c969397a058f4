/*
 * Holds battle-panel data only; each per-skill array has twelve entries indexed by skill, matching
 * the price tables Program copies in.
 */
using UnityEngine;

/// <summary>
/// 战斗界面（"GameRun_Group"）：教学状态，选中的技能，各按钮的价格和时间。
/// </summary>
public class PlayingGUIManager : MonoBehaviour {
	public static bool IsInTeaching = false;
	public static bool ShowTeaching = false;

	public int SkillType;
	public int[] skillMakePrice = new int[12];
	public float[] now_activetime = new float[12];
	public float[] max_activetime = new float[12];
	public bool[] now_activetimeOk = new bool[12];
	public float[] max_maketime = new float[12];
	public CastleAI playercastle;
}
