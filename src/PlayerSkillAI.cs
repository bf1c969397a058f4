/*
 * Data only, with no Start or Update; other scripts fill and read these fields.
 */
using UnityEngine;

/// <summary>
/// 技能特效：目标、技能编号和释放方势力。
/// </summary>
public class PlayerSkillAI : MonoBehaviour {
	public GameObject AttackTarget;
	public int SkillIndex;
	public int froceId;
}
