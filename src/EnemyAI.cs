/*
 * Holds a unit's or castle's fields and applies path, pose, appear and damage calls to them; other
 * scripts search "Player"-tagged objects and read froceID, EnemyID and curHp to find castles and
 * count units.
 */
using UnityEngine;

/// <summary>
/// 城堡和每个单位的状态（标签 "Player"）：血量，势力 froceID（0 玩家，1 电脑），兵种 EnemyID
/// （0 农民，1-4 战斗单位，6 城堡），路线。移动和战斗不在这里。
/// </summary>
public class EnemyAI : MonoBehaviour {
	public static float gamespeed = 1;

	public float curHp = 100;
	public float maxHp = 100;
	public int froceID;
	public int dir;
	public int EnemyID;
	public int AllEnemyID;
	public bool isTrap;
	public bool IsInitPath = true;
	public GameObject[] hurtObject = new GameObject[6];
	public string pose = "";					//win 或 fail
	public int[] path = new int[3];				//选中路线、起点、终点

	//SendMessage 调用：记下路线；IsInitPath 时放到本方城堡
	void changepath(int[] setpath)
	{
		CTools.ArrayCopy(path, setpath);
		if (!IsInitPath)
			return;
		// Looks for this force's castle (EnemyID 6) among tagged objects; with none found the
		// position stays as it was.
		foreach (GameObject o in GameObject.FindGameObjectsWithTag("Player"))
		{
			EnemyAI castle = o.GetComponent<EnemyAI>();
			if (castle.EnemyID == 6 && castle.froceID == froceID)
			{
				transform.position = o.transform.position;
				return;
			}
		}
	}

	public void setWin()
	{
		pose = "win";
	}

	public void setFail()
	{
		pose = "fail";
	}

	//出场：激活并回满血
	public void setappear()
	{
		gameObject.active = true;
		curHp = maxHp;
	}

	//受到伤害；技能 6 是兽人的陷阱，被困的电脑单位计入过关条件 7
	public void sethurt(int skill, float damage)
	{
		// curHp may drop below zero; initGame leaves any unit with curHp <= 0 out of its peasant
		// count.
		curHp -= damage;
		if (skill == 6)
		{
			isTrap = true;
			// Only computer units of type GameOver.PlayerTrapEnemyID count, once per trap hit.
			if (froceID == 1 && EnemyID == GameOver.PlayerTrapEnemyID)
				GameOver.PlayerTrapEnemyNum++;
		}
	}
}
