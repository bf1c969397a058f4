/*
 * Holds the battle scene's prefabs and counters and recounts each side's living peasants every
 * frame; CastleAI reads those counts to pay gold.
 */
using UnityEngine;

/// <summary>
/// 战斗场景数据（挂在主摄像机上）：各族单位与技能的预制体、地图终点、路线和电脑的出兵计数。
/// 双方农民数每帧按场上活着的农民重新统计。
/// </summary>
public class initGame : MonoBehaviour {
	public GameObject[] HumanPrefab = new GameObject[9];
	public GameObject[] ElvesPrefab = new GameObject[10];
	public GameObject[] OrcsPrefab = new GameObject[9];
	public GameObject OrcsSkull;
	public GameObject MapEnd;					//电脑一方的地图尽头
	public Transform GameParentPanel;
	public int selectpath;
	public int startpath;
	public int endpath;
	public int EnemyNearNum;
	public int EnemyFarNum;
	public int EnemyLargeNum;
	public int EnemyAssistNum;
	public int EnemyTowerNum;
	public int PlayerpeasantNum;
	public int EnemypeasantNum;

	void Update () {
		int player = 0;
		int enemy = 0;
		foreach (GameObject o in GameObject.FindGameObjectsWithTag("Player"))
		{
			EnemyAI unit = o.GetComponent<EnemyAI>();
			// Only peasants (EnemyID 0) with curHp above 0 count, and forces other than 0 and 1
			// are ignored; every tagged object needs an EnemyAI.
			if (unit.EnemyID != 0 || unit.curHp <= 0)
				continue;
			if (unit.froceID == 0)
				player++;
			else if (unit.froceID == 1)
				enemy++;
		}
		PlayerpeasantNum = player;
		EnemypeasantNum = enemy;
	}
}
