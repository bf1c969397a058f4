/*
 * Adds gold and mana every unpaused frame, scaled by deltaTime, using the peasant count that
 * initGame recounts each frame for this castle's force. Start must run before Update, as it
 * fetches the castle's EnemyAI and the main camera's initGame.
 */
using UnityEngine;

/// <summary>
/// 城堡资源（和城堡的 EnemyAI 在一起）：本方每个活着的农民每秒带来 GoldPerPeasant 金币，
/// 法力每秒增加 MpPerSecond。
/// </summary>
public class CastleAI : MonoBehaviour {
	public float playerGolds;
	public float playerMp;
	public float GoldPerPeasant = 1f;
	public float MpPerSecond = 1f;
	public bool CastleHumanSkill1;		//战术-双倍农民补给收益
	public bool CastleHumanSkill2;		//战术-购买栏增加弓兵
	public bool CastleHumanSkill3;		//指令-金币增加3.5倍

	private EnemyAI castle;
	private initGame init;

	void Start () {
		castle = GetComponent<EnemyAI>();
		init = Camera.mainCamera.GetComponent<initGame>();
	}

	void Update () {
		if (GameManager.isGamePause || ScriptGlobleDate.ScriptIsRunning || PlayingGUIManager.IsInTeaching)
			return;
		int peasants = (castle.froceID == 0) ? init.PlayerpeasantNum : init.EnemypeasantNum;
		float gold = GoldPerPeasant * peasants;
		// The two multipliers stack: 3 peasants at 2 gold with both on give 3 * 2 * 2 * 3.5 = 42
		// gold a second.
		if (CastleHumanSkill1)
			gold *= 2;
		if (CastleHumanSkill3)
			gold *= 3.5f;
		playerGolds += gold * Time.deltaTime;
		playerMp += MpPerSecond * Time.deltaTime;
	}
}
