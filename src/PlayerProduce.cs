/*
 * Drives the computer side that spawns units for side 0 (froceID 0). Each frame it counts down
 * upgrade and build timers and runs a scripted spawn cycle on level 24. When EnemySelectRace is
 * not -1, it also buys upgrades, builds units and towers, and casts three timed skills for that
 * race. At Start the chosen race's price and time tables are loaded into shared twelve-slot
 * arrays, and the race AI reads them through that race's slot constants. AutoCreateStype is the
 * picker: after each build or upgrade, or when the current type is blocked, it updates a game
 * stage and a same-type streak, then rolls a weighted random CreateStype from 0 to 5 for the
 * AutoProduce methods to act on. Gold and mana come from the CastleAI on the same object, and
 * sides, IDs, positions and hit points come from every object tagged Player.
 */
using UnityEngine;

public class PlayerProduce : MonoBehaviour {
	
	//人类生产单位
	private const int Human_Peasant = 0;
	/// <summary>
	/// Each race's slot constants index the same shared twelve-entry arrays (skillunlock, prices,
	/// timers), so one index means a different unit per race: index 4 is the Human paladin, the
	/// Elves ranged unit and the Orcs poison bomb.
	/// </summary>
	private const int Human_NearEnemy = 1;
	private const int Human_SKILL1 = 2;
	private const int Human_SKILL2 = 3;
	private const int Human_Paladin = 4;
	private const int Human_Chariot = 5;
	private const int Human_LongEnemy = 6;
	private const int Human_Tower = 7;
	private const int Human_SKILL3 = 8;
	private const int Human_PassiveSkill1 = 9;
	private const int Human_PassiveSkill2 = 10;
	private const int Human_PassiveSkill3 = 11;
	
	//精灵生产单位
	private const int Elves_Peasant = 0;
	private const int Elves_NearEnemy = 1;
	private const int Elves_SkillArrows = 2;
	private const int Elves_SkillInvincible = 3;
	private const int Elves_LongEnemy = 4;
	private const int Elves_SkillCopy = 5;
	private const int Elves_Tower = 6;
	private const int Elves_Druid = 7;
	private const int Elves_PassiveSkill1 = 8;
	private const int Elves_SkillCall = 9;
	private const int Elves_Panda = 10;
	private const int Elves_PassiveSkill2 = 11;
	
	//兽人生产单位
	private const int Orcs_Peasant = 0;
	private const int Orcs_NearEnemy = 1;
	private const int Orcs_Behemoth = 2;
	private const int Orcs_LongEnemy = 3;
	private const int Orcs_SkillPoisonbomb = 4;
	private const int Orcs_Tower = 5;
	private const int Orcs_SkillTrap = 6;
	private const int Orcs_Witchdoctor = 7;
	private const int Orcs_SkillSacrifice = 8;
	private const int Orcs_PassiveSkill1 = 9;
	private const int Orcs_PassiveSkill2 = 10;

	/// <summary>
	/// Update checks both flags every frame, so turning either off halts building or casting
	/// without resetting any timer or counter.
	/// </summary>
	public bool isAutoProduceEnemy = true;							//自动生成单位
	public bool isAutoSkill = true;									//自动释放技能
	/// <summary>
	/// Update uses this to pick the race methods: 0 runs Human and 1 runs Elves. Any other value
	/// except -1 runs the Orcs methods, and -1 skips all automatic building and casting. initSkill
	/// loads tables only for 0, 1 and 2.
	/// </summary>
	public int EnemySelectRace = -1;								//主游戏界面出现才不是-1，其他时候为-1
	/// <summary>
	/// Only read when EnemySelectRace is not -1; each unit built by the race AI is moved here and
	/// its IsInitPath is cleared.
	/// </summary>
	public Transform ProducePlace;									//主界面出现时,电脑创建地点
	/// <summary>
	/// Unit type 0 to 5 that the AutoProduce methods act on. It stays the same until the chosen
	/// action succeeds or is blocked, and only AutoCreateStype changes it.
	/// </summary>
	private int CreateStype;										//创建类型，这关必须创建的兵
	private int CurStage;											//当前关卡的状态(初期,中期,后期,确认区域区域内是否有敌人)
	/// <summary>
	/// Holds the stage to return to while CurStage is the threat stage 3; it is set to -1 once that
	/// stage is left.
	/// </summary>
	private int PreStage;
	private initGame init;
	private CastleAI castleAI;
	/// <summary>
	/// Streak tracking for AutoCreateStype: the last type group handled and how many times in a row
	/// it came up, with types 1 and 2 counted as one group.
	/// </summary>
	private int ProduceEnemyID;										//创建的敌人ID
	private int ProduceEnemyNum;									//创建兵数量
	/// <summary>
	/// Seconds of unpaused play, summed in Update; compared with GameLaterTime and with the
	/// passive-upgrade thresholds.
	/// </summary>
	private float GameTime;											//游戏进度
	/// <summary>
	/// Level 24 cycle counter and the seconds since its last spawn; ProduceTimes % 4 selects the
	/// wait and the prefab.
	/// </summary>
	private int ProduceTimes;
	private bool IsProduce;
	private float ProduceTime;
	private bool ProduceNow;
	private int CheckTimes;
	private bool PeasantFirstFull;
	/// <summary>
	/// Becomes true on any InitEnemy call or on a type 1 or 2 build, and only Start sets it false.
	/// Until it is true, the skill counters do not advance.
	/// </summary>
	private bool StartSkill;
	private float StartSkillTime1,StartSkillTime2,StartSkillTime3;
	//各族技能价格
	public int[] Human_skillPrice = new int[12];	
	public int[] Human_skillMakePrice = new int[12];	
	public float[] Human_max_time = new float[12];
	public float[] Human_max_maketime = new float[12];	
	
	public int[] Elves_skillPrice = new int[12];	
	public int[] Elves_skillMakePrice = new int[12];
	public float[] Elves_max_time = new float[12];
	public float[] Elves_max_maketime = new float[12];	
	
	public int[] Orcs_skillPrice = new int[12];	
	public int[] Orcs_skillMakePrice = new int[12];	
	public float[] Orcs_max_time = new float[12];
	public float[] Orcs_max_maketime = new float[12];				
	//以下是技能新价格
	//技能按钮是否解锁，前3个为召唤单位，最后的为技能
	public int[] skillunlock = new int[12];	//未学技能-1，0准备升级，1可升级，2在升级中，3已升级
	public int[] skillPrice = new int[12];		
	public int[] skillMakePrice = new int[12];		
	/// <summary>
	/// now_time counts down per slot. It is set to max_time when an upgrade is bought and to
	/// max_maketime after a build, and a slot can act again only when it is exactly 0.
	/// </summary>
	public float[] max_time = new float[12];	//所有技能的结束时间
	public float[] now_time = new float[12];
	public float[] max_maketime = new float[12];
	
	/// <summary>
	/// Cast intervals in seconds. Each StartSkillTime counter fires its skill when it reaches its
	/// value and then restarts from 0, whether or not a cast happens.
	/// </summary>
	public float SetSkill1Time = 77;						//敌人技能1释放需要等的时间
	public float SetSkill2Time = 60;						//敌人技能2释放需要等的时间
	public float SetSkill3Time = 91;						//敌人技能3释放需要等的时间
	/// <summary>
	/// Cumulative upper bounds for a roll of 0 to 100: index 0 is peasants, indices 1 to 4 are
	/// types 1 to 4, and rolls above index 4 give type 5. Only indices 0 to 4 are read. Example:
	/// {40, 70, 85, 95, 98} gives type 1 for a roll of 55 and type 5 for 99.
	/// </summary>
	public int[] EarlierStage = new int[6];						//初期出兵机会
	public int[] MidStage = new int[6]; 						//中期出兵机会
	public int[] LaterStage = new int[6]; 						//后期出兵机会
	/// <summary>
	/// After stage 1 is reached, AutoCreateStype moves to stage 2 once GameTime reaches this many
	/// seconds.
	/// </summary>
	private float GameLaterTime = 1200;								//20分钟为界限(假设)前为初期，后为中期
	private int[] ProduceNum = new int[4];
	/// <summary>
	/// Buffer refilled with init's three path values before each changepath message to a spawned
	/// unit or tower.
	/// </summary>
	private int[] setpath = new int[3];
	
	// Use this for initialization
	void Start () {
		// initGame on the main camera supplies prefabs, the peasant count, the parent panel, the
		// map end and the path values; the CastleAI on this object holds gold and mana.
		init = Camera.mainCamera.GetComponent<initGame>();			
		castleAI = gameObject.GetComponent<CastleAI>();
		CreateStype = 0;											//初始化
		CurStage = 0;
		StartSkill = false;															
		StartSkillTime1 = StartSkillTime2 = StartSkillTime3 = 0;								
		// The race tables are copied once here, so EnemySelectRace must be set before Start runs.
		// A later change switches Update's branch but not the loaded prices and times.
		initSkill();												//初始化各族的技能
	}
	
	/// <summary>
	/// For races 0, 1 and 2, each shared array is passed to CTools.ArrayCopy together with the
	/// race's matching table. For -1 or any other value nothing is passed, and the arrays keep
	/// their inspector values.
	/// </summary>
	private void initSkill()
	{
		switch (EnemySelectRace)                //根据选择的种族初始化技能信息
		{
			case 0:
				CTools.ArrayCopy(skillPrice,Human_skillPrice);
				CTools.ArrayCopy(skillMakePrice,Human_skillMakePrice);
				CTools.ArrayCopy(max_time,Human_max_time);
				CTools.ArrayCopy(max_maketime,Human_max_maketime);
				break;
			case 1:
				CTools.ArrayCopy(skillPrice,Elves_skillPrice);
				CTools.ArrayCopy(skillMakePrice,Elves_skillMakePrice);
				CTools.ArrayCopy(max_time,Elves_max_time);
				CTools.ArrayCopy(max_maketime,Elves_max_maketime);
				break;
			case 2:
				CTools.ArrayCopy(skillPrice,Orcs_skillPrice);
				CTools.ArrayCopy(skillMakePrice,Orcs_skillMakePrice);
				CTools.ArrayCopy(max_time,Orcs_max_time);
				CTools.ArrayCopy(max_maketime,Orcs_max_maketime);
				break;
		}		
	}
	// Update is called once per frame
	void Update () {
		// While paused, in a script sequence or in the tutorial, none of this component's clocks
		// advance: not GameTime, not the slot timers, not the skill counters.
		if(GameManager.isGamePause || ScriptGlobleDate.ScriptIsRunning || PlayingGUIManager.IsInTeaching) return;
		GameTime += Time.deltaTime;
		// Timers are counted down before the AI acts, so a slot whose timer ends this frame can be
		// used in the same frame.
		TimeControl();
		// Level 24 runs its fixed spawn cycle in addition to the race AI below, not instead of it.
		if (GUIControler.GameSelectLevel == 24)
		{
			ProducePlayerLevel24();
		}
		if (EnemySelectRace != -1)
		{	
			switch (EnemySelectRace)
			{
				case 0:
					if (isAutoProduceEnemy){
						AutoProduceHumanEnemy();						
					}
					if (isAutoSkill){
						AutoReleaseHumanSkill();
					}
					break;
				case 1:
					if (isAutoProduceEnemy){
						AutoProduceElvesEnemy();
					}
					if (isAutoSkill){
						AutoReleaseElvesSkill();
					}					
					break;
				default:
					if (isAutoProduceEnemy){
						AutoProduceOrcsEnemy();
					}
					if (isAutoSkill){
						AutoReleaseOrcsSkill();
					}
					break;
			}	
		}
	}
	
	/// <summary>
	/// Spawns Elves units on a repeating four-step cycle with waits of 10, 9, 8 and 7 seconds; the
	/// first two steps use ElvesPrefab[1] and the last two ElvesPrefab[4]. ProduceTime resets only
	/// on a spawn, so from the start spawns land at 10, 19, 27 and 34 seconds, and the cycle
	/// restarts with the next spawn at 44.
	/// </summary>
	void ProducePlayerLevel24()
	{
		ProduceTime += Time.deltaTime;
		if (ProduceTimes % 4 == 0 && ProduceTime >= 10)
		{
			ProduceTime = 0;
			ProduceTimes ++;
			InitEnemy(init.ElvesPrefab[1]);
		}
		else if (ProduceTimes % 4 == 1 && ProduceTime >= 9)
		{
			ProduceTime = 0;
			ProduceTimes ++;
			InitEnemy(init.ElvesPrefab[1]);
		}
		else if (ProduceTimes % 4 == 2 && ProduceTime >= 8)
		{
			ProduceTime = 0;
			ProduceTimes ++;
			InitEnemy(init.ElvesPrefab[4]);
		}	
		else if (ProduceTimes % 4 == 3 && ProduceTime >= 7)
		{
			ProduceTime = 0;
			ProduceTimes ++;
			InitEnemy(init.ElvesPrefab[4]);
		}				
	}
	
	/// <summary>
	/// Spawns a unit for side 0 moving in direction 1, sends it init's current path, and counts it
	/// in GameOver.playerProduce. Because StartSkill is set here, the skill counters start even
	/// when the race AI has built nothing.
	/// </summary>
	void InitEnemy(GameObject Cobject)
	{
		GameObject enemy = Instantiate(Cobject) as GameObject;
		EnemyAI script = enemy.GetComponent<EnemyAI>();
		enemy.transform.parent = init.GameParentPanel;		
		script.froceID = 0;
		script.dir = 1;
		setpath[0] = init.selectpath;
		setpath[1] = init.startpath;
		setpath[2] = init.endpath;
		GameOver.playerProduce ++;
		StartSkill = true;
		enemy.SendMessage("changepath",setpath); 			//初始化路线信息
	}
	
	/// <summary>
	/// Works like the other overload, but first places the unit at the given world position and
	/// clears IsInitPath before the path message.
	/// </summary>
	void InitEnemy(GameObject Cobject,Vector3 localPosition)
	{
		GameObject enemy = Instantiate(Cobject) as GameObject;
		enemy.transform.position = localPosition;
		EnemyAI script = enemy.GetComponent<EnemyAI>();
		enemy.transform.parent = init.GameParentPanel;		
		script.IsInitPath = false;
		script.froceID = 0;
		script.dir = 1;
		setpath[0] = init.selectpath;
		setpath[1] = init.startpath;
		setpath[2] = init.endpath;
		GameOver.playerProduce ++;
		StartSkill = true;
		enemy.SendMessage("changepath",setpath); 			//初始化路线信息
	}
	
	/// <summary>
	/// Counts every slot's timer down by the frame time and clamps it at 0. When a timer ends, a
	/// slot in state 2 becomes 3, and the next slot becomes 1 if it is in state 0. Example:
	/// now_time 0.01 with a 0.02 frame becomes -0.01, is clamped to 0, and slot i+1 opens. Build
	/// cooldowns also run through here, so the end of any timer can open the next slot.
	/// </summary>
	void TimeControl()
	{
		for (int i = 0; i < now_time.Length;i ++)
		{
			if (now_time[i] > 0)
			{
				now_time[i] -= Time.deltaTime;
				if (now_time[i] <= 0)
				{
					now_time[i] = 0;					//确认结束时间
					if ((i+1) < now_time.Length)
					{
						if (skillunlock[i] == 2)		//升级时间结束
						{
							skillunlock[i] = 3;
						}
						if (skillunlock[i + 1] == 0)	//升级下一个			
						{
							skillunlock[i + 1] = 1;
						}
					}	
				}
			}
		}
	}
	/// <summary>
	/// Chooses the next CreateStype. It first updates the streak with the type just handled, then
	/// advances the stage, then switches to stage 3 while a side-1 unit is close, and finally rolls
	/// against the current stage's thresholds. It runs after every build or upgrade and whenever
	/// the current type cannot be used, so a blocked type is replaced in the same frame.
	/// </summary>
	void AutoCreateStype()
	{
		// Streak example: starting from ProduceEnemyID 1 with a count of 0, handling types 1, 2
		// and 1 raises the count to 3 and keeps the ID at 1; handling type 0 next sets the ID to 0
		// and the count to 0.
		if (ProduceEnemyID == CreateStype)
		{
			ProduceEnemyNum ++;
		}
		else if ((ProduceEnemyID == 1 && CreateStype == 2) || (ProduceEnemyID == 2 && CreateStype == 1))
		{
			ProduceEnemyNum ++;
		}
		else
		{
			ProduceEnemyID = CreateStype;
			ProduceEnemyNum = 0;
		}
		// Stage 0 ends only if the peasant count is exactly 10 during a call, and stage 1 ends at
		// GameLaterTime. Neither step is reversed, and neither can happen while the threat stage
		// is active, because CurStage is then 3.
		if (CurStage == 0 && init.PlayerpeasantNum == 10)
		{
			CurStage = 1;
		}
		if (CurStage == 1 && GameTime >= GameLaterTime)
		{
			CurStage = 2;
		}		
		// GetFarEnemy gives the side-1 unit with the lowest x. If that unit is no more than 1500
		// to the right of this object, or anywhere to its left, the current stage is saved and
		// stage 3 is used. The saved stage returns once the unit is farther away or GetFarEnemy
		// returns null.
		GameObject enemy = GetFarEnemy();
		if (enemy != null)
		{			
			if (enemy.transform.position.x <= transform.position.x + 1500)	//区域设置为1额距离 确认三路区域有无敌军(假设)
			{
				if (CurStage != 3)
				{
					PreStage = CurStage;
					CurStage = 3;
				}
			}
			else
			{
				if (CurStage == 3)
				{
					CurStage = PreStage;
					PreStage = -1;
				}
			}
		}
		else
		{
			if (CurStage == 3)
			{
				CurStage = PreStage;
				PreStage = -1;
			}
		}
		// Random.Range with integer bounds excludes the maximum, so the roll is 0 to 100
		// inclusive.
		int curRandValue = Random.Range(0,101);
		switch (CurStage)
		{
			case 0:
				// After 3 or more peasants in a row, a second roll splits the pick 50/50. Below 50
				// it picks type 1, or stays on peasants if type 1 has no share. At 50 or above it
				// picks type 2, or falls back to type 1 if type 2 has no share.
				if (curRandValue <= EarlierStage[0]) 	//确认是否需要创建农民(假设)
				{
					CreateStype = 0;
					if (ProduceEnemyID == 0 && ProduceEnemyNum >= 3)
					{
						int curValue = Random.Range(0,101);
						if (curValue < 50)
						{
							if (EarlierStage[1] > 0)
							{
								CreateStype = 1;
							}
						}
						else
						{
							if (EarlierStage[2] > 0)
							{
								CreateStype = 2;
							}
							else
							{
								CreateStype = 1;
							}
						}
					}
				}
				//根据设置确认是否需要创建其他类型
				else if (curRandValue > EarlierStage[0] && curRandValue <= EarlierStage[1])
				{
					CreateStype = 1;
					// A streak of 4 or more in the combined group of types 1 and 2 forces a
					// peasant instead.
					if (ProduceEnemyID == 1 || ProduceEnemyID == 2)
					{
						if (ProduceEnemyNum >= 4)
						{
							CreateStype = 0;
						}
					}
				}
				else if (curRandValue > EarlierStage[1] && curRandValue <= EarlierStage[2])
				{
					CreateStype = 2;
					if (ProduceEnemyID == 1 || ProduceEnemyID == 2)
					{
						if (ProduceEnemyNum >= 4)
						{
							CreateStype = 0;
						}
					}
				}
				else if (curRandValue > EarlierStage[2] && curRandValue <= EarlierStage[3])
				{
					CreateStype = 3;
				}
				else if (curRandValue > EarlierStage[3] && curRandValue <= EarlierStage[4])
				{
					CreateStype = 4;
				}
				else
				{
					CreateStype = 5;
				}
				break;
			case 1:
				// Peasants are picked only while fewer than 10 exist. Otherwise a fresh roll picks
				// types 1 to 5 from MidStage[1] to MidStage[4], so the type 1 band starts at 0,
				// not at MidStage[0]. Example: {20, 50, 70, 85, 95} with a second roll of 60 gives
				// type 2.
				if (curRandValue <= MidStage[0] && init.PlayerpeasantNum < 10)
				{
					CreateStype = 0;
				}
				else 
				{
					int curValue = Random.Range(0,101);
					if (curValue <= MidStage[1])
					{
						CreateStype = 1;
					}
					else if (curValue > MidStage[1] && curValue <= MidStage[2])
					{
						CreateStype = 2;
					}
					else if (curValue > MidStage[2] && curValue <= MidStage[3])
					{
						CreateStype = 3;
					}
					else if (curValue > MidStage[3] && curValue <= MidStage[4])
					{
						CreateStype = 4;
					}
					else
					{
						CreateStype = 5;
					}
				}
				break;	
			case 2:
				// The late stage uses the same two-roll scheme with the LaterStage bounds.
				if (curRandValue <= LaterStage[0] && init.PlayerpeasantNum < 10)
				{
					CreateStype = 0;
				}
				else 
				{
					int curValue = Random.Range(0,101);
					if (curValue <= LaterStage[1])
					{
						CreateStype = 1;
					}
					else if (curValue > LaterStage[1] && curValue <= LaterStage[2])
					{
						CreateStype = 2;
					}
					else if (curValue > LaterStage[2] && curValue <= LaterStage[3])
					{
						CreateStype = 3;
					}
					else if (curValue > LaterStage[3] && curValue <= LaterStage[4])
					{
						CreateStype = 4;
					}
					else
					{
						CreateStype = 5;
					}
				}
				break;
			case 3:
				// The threat stage never picks peasants; the rule follows the stage saved in
				// PreStage.
				int curCheckValue = Random.Range(0,101);
				switch (PreStage)
				{
					case 0:
						// Integer division halves the peasant share and adds it to the type 1
						// bound. Example: EarlierStage[0] 40 and [1] 70 give 70 + 20 = 90, so a
						// roll up to 90 picks type 1 if it has a share, and higher rolls pick type
						// 2 or fall back to 1. If type 1 has no share, the previous type is kept.
						if (curCheckValue <= (EarlierStage[1] + EarlierStage[0] / 2))
						{
							if (EarlierStage[1] > 0)
							{
								CreateStype = 1;
							}
						}
						else
						{
							if (EarlierStage[2] > 0)
							{
								CreateStype = 2;
							}
							else
							{
								CreateStype = 1;
							}
						}
						break;
					// For the mid and late stages, the bands for types 1 to 4 are reused exactly
					// as in those stages, and rolls past index 4 give type 5.
					case 1:
						if (curCheckValue <= MidStage[1])
						{
							CreateStype = 1;
						}
						else if (curCheckValue > MidStage[1] && curCheckValue <= MidStage[2])
						{
							CreateStype = 2;
						}
						else if (curCheckValue > MidStage[2] && curCheckValue <= MidStage[3])
						{
							CreateStype = 3;
						}
						else if (curCheckValue > MidStage[3] && curCheckValue <= MidStage[4])
						{
							CreateStype = 4;
						}
						else
						{
							CreateStype = 5;
						}
						break;
					case 2:
						if (curCheckValue <= LaterStage[1])
						{
							CreateStype = 1;
						}
						else if (curCheckValue > LaterStage[1] && curCheckValue <= LaterStage[2])
						{
							CreateStype = 2;
						}
						else if (curCheckValue > LaterStage[2] && curCheckValue <= LaterStage[3])
						{
							CreateStype = 3;
						}
						else if (curCheckValue > LaterStage[3] && curCheckValue <= LaterStage[4])
						{
							CreateStype = 4;
						}
						else
						{
							CreateStype = 5;
						}
						break;
				}			
				break;
		}
	}
	
	/// <summary>
	/// Casts up to three Human skills on independent intervals once StartSkill is set. Each skill
	/// needs its slot learned (not -1) and mana of at least its make price, which is then taken
	/// from playerMp. All three measure from GetFarPlayer, the side-0 unit with the highest x; if
	/// there is none, the interval still resets and nothing is cast.
	/// </summary>
	void AutoReleaseHumanSkill()
	{
		if (StartSkill)											//当农民被创建完成时启动释放技能
		{
			StartSkillTime1 += Time.deltaTime;
			StartSkillTime2 += Time.deltaTime;
			StartSkillTime3 += Time.deltaTime;							
			if (StartSkillTime1 >= SetSkill1Time)				//技能是否满足时间要求
			{
				StartSkillTime1 = 0;
				// The target is the living, damaged side-0 unit with the lowest curHp among those
				// with IDs 0 to 4 and no more than 600 behind the front. Example: a full-health
				// front at x 1000, a unit at 700 with 30 of 100 hp, and one at 300 with 10 hp give
				// the unit at 700, since 300 is 700 behind.
				if (skillunlock[Human_SKILL1] != -1 && castleAI.playerMp >= skillMakePrice[Human_SKILL1])	//对应技能是否解锁并且蓝量充足
				{
					GameObject enemy = GetFarPlayer();
					if (enemy != null)				
					{
						GameObject[] AllEnemy =	 GameObject.FindGameObjectsWithTag("Player");
						EnemyAI script = null;
						foreach(GameObject enemy2 in AllEnemy)			//查找创建的单位中找最后的敌人
						{
							EnemyAI enemyscript = enemy2.GetComponent<EnemyAI>();
							if (enemyscript.froceID == 0)
							{
								if (enemyscript.EnemyID == 0 || enemyscript.EnemyID == 1 || enemyscript.EnemyID == 2 || enemyscript.EnemyID == 3 || enemyscript.EnemyID == 4)
								{
									if ((enemy.transform.position.x - enemy2.transform.position.x) <= 600f)
									{
										if (script == null)
										{
											if (enemyscript.curHp < enemyscript.maxHp && enemyscript.curHp > 0)
											{
												script = enemyscript;
											}
										}
										else if (script.curHp > enemyscript.curHp && enemyscript.curHp < enemyscript.maxHp && enemyscript.curHp > 0)
										{
											script = enemyscript;
										}
									}
								}
							}
						}
						if (script != null)									//创建对应的技能特效
						{
							GameObject skill = null;
							skill = Instantiate(init.HumanPrefab[5]) as GameObject;
							skill.transform.position =	script.gameObject.transform.position;
							// Mana is spent only when a target is found; the interval has already
							// been reset either way.
							castleAI.playerMp -= skillMakePrice[Human_SKILL1];
							PlayerSkillAI skscript = skill.GetComponent<PlayerSkillAI>();
							skscript.AttackTarget = script.gameObject;
							skscript.SkillIndex = 0;	
						}									
					}	
				}
			}
			if (StartSkillTime2 >= SetSkill2Time)
			{
				StartSkillTime2 = 0;
				// Target pick from side 1 among units with IDs 0 to 4 within 300 on either side of
				// the side-0 front. The first unit accepted needs curHp above half its maxHp. A
				// later unit replaces it when the held unit's curHp is below the new unit's curHp
				// and above half the new unit's maxHp, and the held unit's maxHp is no larger than
				// the new unit's.
				if (skillunlock[Human_SKILL2] != -1 && castleAI.playerMp >= skillMakePrice[Human_SKILL2])
				{
					GameObject enemy = GetFarPlayer();
					if (enemy != null)				
					{
						GameObject[] AllEnemy =	 GameObject.FindGameObjectsWithTag("Player");
						EnemyAI script = null;
						foreach(GameObject enemy2 in AllEnemy)			//查找创建的单位中找最后的敌人
						{
							EnemyAI enemyscript = enemy2.GetComponent<EnemyAI>();
							if (enemyscript.froceID == 1)
							{
								if (enemyscript.EnemyID == 0 || enemyscript.EnemyID == 1 || enemyscript.EnemyID == 2 || enemyscript.EnemyID == 3 || enemyscript.EnemyID == 4)
								{
									if ((Mathf.Abs(enemy.transform.position.x - enemy2.transform.position.x)) <= 300f)
									{
										if (script == null)
										{
											if (enemyscript.curHp > enemyscript.maxHp / 2)
											{												
												script = enemyscript;
											}
										}
										else if (script.curHp < enemyscript.curHp && script.curHp > enemyscript.maxHp / 2 && script.maxHp <= enemyscript.maxHp)
										{
											script = enemyscript;
										}
									}
								}
							}
						}
						if (script != null)									//创建对应的技能特效
						{
							GameObject skill = null;
							skill = Instantiate(init.HumanPrefab[6]) as GameObject;
							skill.transform.position =	script.gameObject.transform.position;
							castleAI.playerMp -= skillMakePrice[Human_SKILL2];
							PlayerSkillAI skscript = skill.GetComponent<PlayerSkillAI>();
							skscript.AttackTarget = script.gameObject;
							skscript.SkillIndex = 1;	
						}							
					}	
				}	
			}
			if (StartSkillTime3 >= SetSkill3Time)
			{				
				StartSkillTime3 = 0;
				// Counts living side-1 units with IDs 0 to 4 whose x is at most 300 past the
				// front, which includes every such unit behind it. With 3 or more, HumanPrefab[7]
				// is placed from the front's x minus 150, its y and 1, with no target set.
				if (skillunlock[Human_SKILL3] != -1 && castleAI.playerMp >= skillMakePrice[Human_SKILL3])
				{
					GameObject enemy = GetFarPlayer();
					if (enemy != null)				
					{
						GameObject[] AllEnemy =	 GameObject.FindGameObjectsWithTag("Player");
						int enemyCount = 0;
						foreach(GameObject enemy2 in AllEnemy)			//查找创建的单位中找最后的敌人
						{
							EnemyAI enemyscript = enemy2.GetComponent<EnemyAI>();
							if (enemyscript.froceID == 1)
							{
								if (enemyscript.EnemyID == 0 || enemyscript.EnemyID == 1 || enemyscript.EnemyID == 2 || enemyscript.EnemyID == 3 || enemyscript.EnemyID == 4)
								{
									if ((enemy2.transform.position.x - enemy.transform.position.x) <= 300f && enemyscript.curHp > 0)
									{
										enemyCount ++;
									}
								}
							}
						}
						// With fewer than 3 units, no mana is spent and the next try comes only
						// after a full interval.
						if (enemyCount >= 3)
						{
							GameObject skill = null;
							skill = Instantiate(init.HumanPrefab[7]) as GameObject;
							skill.transform.position = CTools.getVector3(enemy.transform.position.x - 150,enemy.transform.position.y,1);
							castleAI.playerMp -= skillMakePrice[Human_SKILL3];
							PlayerSkillAI skscript = skill.GetComponent<PlayerSkillAI>();
							skscript.SkillIndex = 2;	
							skscript.froceId = 0;
						}
					}	
				}	
			}			
		}			
	}
	
	/// <summary>
	/// Returns the side-1 unit with IDs 0 to 4 that has the lowest x. If there is none, it returns
	/// the last side-1 object with EnemyID 6 found by the tag search, or null if neither exists.
	/// </summary>
	private GameObject GetFarEnemy()						//查找离主城堡最远的敌人，如果没找到就返回三路的外出兵位置
	{
		GameObject[] AllEnemy =	 GameObject.FindGameObjectsWithTag("Player");
		GameObject enemy = null;
		GameObject enemy2 = null;
		foreach(GameObject o in AllEnemy)
		{
			EnemyAI script = o.GetComponent<EnemyAI>();
			if (script.froceID == 1)
			{
				if (script.EnemyID == 0 || script.EnemyID == 1 || script.EnemyID == 2 || script.EnemyID == 3 || script.EnemyID == 4)
				{
					if (enemy == null)
					{
						enemy = o;
					}
					else if (enemy.transform.position.x > o.transform.position.x)
					{
						enemy = o;
					}				
				}
			}
			if (script.froceID == 1 && script.EnemyID == 6)
			{
				enemy2 = o;
			}
		}
		if (enemy == null)
		{
			enemy = enemy2;
		}		
		return enemy;
	}
	
	/// <summary>
	/// Counts side-1 units with IDs 1 to 4 and curHp above 0; units with ID 0 are left out.
	/// </summary>
	private int GetEnemyNum()								//获取目前电脑拉兵数量
	{
		GameObject[] AllEnemy = GameObject.FindGameObjectsWithTag("Player");
		int Num = 0;
		foreach(GameObject o in AllEnemy)
		{
			EnemyAI script = o.GetComponent<EnemyAI>();
			if (script.froceID == 1 && script.curHp > 0)
			{	
				if (script.EnemyID == 1 || script.EnemyID == 2 || script.EnemyID == 3 || script.EnemyID == 4)
				{
					Num ++;
				}
			}
		}
		return Num;
	}
	
	//查找离玩家城堡最近的敌人
	private GameObject GetFarPlayer()
	{
		// Returns the side-0 unit with IDs 0 to 4 that has the highest x, or null. Hit points are
		// not checked here.
		GameObject[] AllEnemy =	 GameObject.FindGameObjectsWithTag("Player");
		GameObject enemy = null;
		foreach(GameObject o in AllEnemy)
		{
			EnemyAI script = o.GetComponent<EnemyAI>();
			if (script.froceID == 0)
			{
				if (script.EnemyID == 0 || script.EnemyID == 1 || script.EnemyID == 2 || script.EnemyID == 3 || script.EnemyID == 4)
				{
					if (enemy == null)
					{
						enemy = o;
					}
					else if (enemy.transform.position.x < o.transform.position.x)
					{
						enemy = o;
					}				
				}
			}
		}
		return enemy;
	}	
	
	/// <summary>
	/// Places a tower on a free base at or right of a reference x, taken from GetFarEnemy or from
	/// the map end when it returns null. In tag-search order, each base with its renderer enabled
	/// and no TowerObject gets a 50% chance. The first success builds the tower, links it to the
	/// base and returns true. If every base is skipped, it returns false.
	/// </summary>
	private bool ProduceTower(GameObject Cobject)
	{
		Vector3 vct;
		GameObject enemy = GetFarEnemy();
		if (enemy != null)
		{
			EnemyAI script = enemy.GetComponent<EnemyAI>();
			vct = enemy.transform.position;
		}
		else
		{
			vct = init.MapEnd.transform.position;
		}
		GameObject[] Alltowerx = GameObject.FindGameObjectsWithTag("Tower");
		foreach(GameObject o in Alltowerx)
		{
			TowerBaseControler script = o.GetComponent<TowerBaseControler>();
			if (o.renderer.enabled && script.TowerObject == null)
			{
				if (vct.x <= o.transform.position.x && Random.Range(0,100) < 50)
				{
					GameObject tower = null;
					tower = (GameObject)Instantiate(Cobject);
					tower.transform.parent = init.GameParentPanel;
					// The tower takes the base's x and y, and a z one less than the base.
					tower.transform.localPosition = CTools.getVector3(o.transform.position.x,o.transform.position.y ,o.transform.position.z - 1);
					script.TowerObject = tower;
					EnemyAI towerscript = tower.GetComponent<EnemyAI>();
					towerscript.froceID = 0;
					towerscript.dir = 1;
					setpath[0] = init.selectpath;
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					towerscript.SendMessage("changepath",setpath);
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Buys Human passive upgrades on a schedule set by GameManager.EnenmyAILevel, then acts on
	/// CreateStype; other levels buy none. A purchase sets the matching CastleAI flag, moves the
	/// slot to state 2, starts its max_time timer and takes its price from gold; TimeControl then
	/// finishes the upgrade.
	/// </summary>
	void AutoProduceHumanEnemy()
	{
		switch(GameManager.EnenmyAILevel)
		{
			case 0:
			// Level 0 buys only passive 1, once GameTime reaches 600 seconds.
			if (GameTime >= 600 && skillunlock[Human_PassiveSkill1] == 1 && skillPrice[Human_PassiveSkill1] <= castleAI.playerGolds)
			{
				castleAI.CastleHumanSkill1 = true;
				skillunlock[Human_PassiveSkill1] = 2;
				now_time[Human_PassiveSkill1] = max_time[Human_PassiveSkill1];
				castleAI.playerGolds -= skillPrice[Human_PassiveSkill1];
			}				
				break;
			case 1:
				// Level 1 buys passive 1 from 600 seconds and passive 2 from 900. While passive 1
				// is in state 1 but gold is short, the else-if keeps passive 2 from being checked.
				if (GameTime >= 600 && skillunlock[Human_PassiveSkill1] == 1)
				{
					if (skillPrice[Human_PassiveSkill1] <= castleAI.playerGolds)
					{
						castleAI.CastleHumanSkill1 = true;
						skillunlock[Human_PassiveSkill1] = 2;
						now_time[Human_PassiveSkill1] = max_time[Human_PassiveSkill1];
						castleAI.playerGolds -= skillPrice[Human_PassiveSkill1];
					}
				}
				else if (GameTime >= 900 && skillunlock[Human_PassiveSkill2] == 1 && skillPrice[Human_PassiveSkill2] <= castleAI.playerGolds)
				{
					castleAI.CastleHumanSkill2 = true;
					skillunlock[Human_PassiveSkill2] = 2;
					now_time[Human_PassiveSkill2] = max_time[Human_PassiveSkill2];
					castleAI.playerGolds -= skillPrice[Human_PassiveSkill2];
				}
				break;
			case 2:
				// Level 2 buys passives 1, 2 and 3 from 30, 60 and 90 seconds, at most one per
				// frame and in that order, with the same blocking as level 1.
				if (GameTime >= 30 && skillunlock[Human_PassiveSkill1] == 1)
				{
					if (skillPrice[Human_PassiveSkill1] <= castleAI.playerGolds)
					{
						castleAI.CastleHumanSkill1 = true;
						skillunlock[Human_PassiveSkill1] = 2;
						now_time[Human_PassiveSkill1] = max_time[Human_PassiveSkill1];
						castleAI.playerGolds -= skillPrice[Human_PassiveSkill1];
					}
				}	
				else if (GameTime >= 60 && skillunlock[Human_PassiveSkill2] == 1)
				{
					if (skillPrice[Human_PassiveSkill2] <= castleAI.playerGolds)
					{
						castleAI.CastleHumanSkill2 = true;
						skillunlock[Human_PassiveSkill2] = 2;
						now_time[Human_PassiveSkill2] = max_time[Human_PassiveSkill2];
						castleAI.playerGolds -= skillPrice[Human_PassiveSkill2];
					}
				}	
				else if (GameTime >= 90 && skillunlock[Human_PassiveSkill3] == 1 && skillPrice[Human_PassiveSkill3] <= castleAI.playerGolds)
				{
					castleAI.CastleHumanSkill3 = true;
					skillunlock[Human_PassiveSkill3] = 2;
					now_time[Human_PassiveSkill3] = max_time[Human_PassiveSkill3];
					castleAI.playerGolds -= skillPrice[Human_PassiveSkill3];
				}
				break;
		}
		// Each case either starts an upgrade (state 1 to 2) or, once learned (state 3), builds the
		// unit, provided its cooldown is 0 and gold suffices. Any spend, or a slot not yet
		// unlocked, re-rolls the type.
		switch (CreateStype)
		{
			case 0:
				// Peasants are capped at 10: at the cap or when unlearned the type is re-rolled.
				// The build check tests the peasant slot again, so a re-roll here never also
				// builds a peasant in this frame.
				if (init.PlayerpeasantNum == 10 || skillunlock[Human_Peasant] == -1)
				{
					AutoCreateStype();
				}			
				if (skillunlock[Human_Peasant] != -1 && init.PlayerpeasantNum < 10 && now_time[Human_Peasant] == 0 && skillMakePrice[Human_Peasant] <= castleAI.playerGolds)
				{
					// Build sequence used by every unit case: instantiate, parent under the game
					// panel, move to ProducePlace when a race is selected, set side 0 and
					// direction 1, send the path, count the unit, start the slot's build cooldown
					// and pay the make price.
					GameObject enemy =	Instantiate(init.HumanPrefab[0]) as GameObject;
					EnemyAI script = enemy.GetComponent<EnemyAI>();
					enemy.transform.parent = init.GameParentPanel;	
					if (EnemySelectRace != -1)	//主界面否
					{
						enemy.transform.position = ProducePlace.position;
						script.IsInitPath = false;
					}
					script.froceID = 0;
					script.dir = 1;
					setpath[0] = init.selectpath;
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.playerProduce ++;
					enemy.SendMessage("changepath",setpath); 			//初始化路线信息
					now_time[Human_Peasant] = max_maketime[Human_Peasant];
					castleAI.playerGolds -= skillMakePrice[Human_Peasant];	
					// Unlike the type 1 and 2 builds, a peasant build leaves StartSkill unchanged.
					AutoCreateStype();
				}
				break;
			case 1:
				if (skillunlock[Human_NearEnemy] == -1)
				{
					AutoCreateStype();
				}
				else
				{
					// In the threat stage, type 1 is dropped at once when gold is below
					// skillPrice, the upgrade price, whatever the slot's state.
					if (CurStage == 3 && skillPrice[Human_NearEnemy] > castleAI.playerGolds)
					{
						AutoCreateStype();
					}
				}				
				// State 1 buys the upgrade and state 3 builds. In state 0 or 2, or with too little
				// gold, nothing happens here, and apart from the threat-stage check the same type
				// is tried next frame. An upgrade in progress therefore holds the AI on this type.
				if (skillunlock[Human_NearEnemy] == 1 && now_time[Human_NearEnemy] == 0 && skillPrice[Human_NearEnemy] <= castleAI.playerGolds)
				{
					skillunlock[Human_NearEnemy] = 2;
					now_time[Human_NearEnemy] = max_time[Human_NearEnemy];
					castleAI.playerGolds -= skillPrice[Human_NearEnemy];
					AutoCreateStype();
				}
				else if (skillunlock[Human_NearEnemy] == 3 && now_time[Human_NearEnemy] == 0 && skillMakePrice[Human_NearEnemy] <= castleAI.playerGolds)
				{
					GameObject enemy =	Instantiate(init.HumanPrefab[1]) as GameObject;
					EnemyAI script = enemy.GetComponent<EnemyAI>();
					enemy.transform.parent = init.GameParentPanel;	
					if (EnemySelectRace != -1)	//主界面否
					{
						enemy.transform.position = ProducePlace.position;
						script.IsInitPath = false;
					}
					script.froceID = 0;
					script.dir = 1;
					setpath[0] = init.selectpath;
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.playerProduce ++;
					enemy.SendMessage("changepath",setpath); 			//初始化路线信息
					now_time[Human_NearEnemy] = max_maketime[Human_NearEnemy];
					castleAI.playerGolds -= skillMakePrice[Human_NearEnemy];	
					AutoCreateStype();					
					StartSkill = true;
				}						
				break;
			case 2:
				// Type 2 is the Human ranged unit in slot 6 (HumanPrefab[2]); types 3 and 4 use
				// slots 4 and 5, so slot order differs from type order.
				if (skillunlock[Human_LongEnemy] == -1)
				{
					AutoCreateStype();
				}
				else 
				{
					if (CurStage == 3 && skillPrice[Human_LongEnemy] > castleAI.playerGolds)
					{
						AutoCreateStype();
					}
				}
				if (skillunlock[Human_LongEnemy] == 1 && now_time[Human_LongEnemy] == 0 && skillPrice[Human_LongEnemy] <= castleAI.playerGolds)
				{
					skillunlock[Human_LongEnemy] = 2;
					now_time[Human_LongEnemy] = max_time[Human_LongEnemy];
					castleAI.playerGolds -= skillPrice[Human_LongEnemy];
					AutoCreateStype();
				}
				else if (skillunlock[Human_LongEnemy] == 3 && now_time[Human_LongEnemy] == 0 && skillMakePrice[Human_LongEnemy] <= castleAI.playerGolds)
				{
					GameObject enemy =	Instantiate(init.HumanPrefab[2]) as GameObject;
					EnemyAI script = enemy.GetComponent<EnemyAI>();
					enemy.transform.parent = init.GameParentPanel;	
					if (EnemySelectRace != -1)	//主界面否
					{
						enemy.transform.position = ProducePlace.position;
						script.IsInitPath = false;
					}
					script.froceID = 0;
					script.dir = 1;
					setpath[0] = init.selectpath;
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.playerProduce ++;
					enemy.SendMessage("changepath",setpath); 			//初始化路线信息
					now_time[Human_LongEnemy] = max_maketime[Human_LongEnemy];
					castleAI.playerGolds -= skillMakePrice[Human_LongEnemy];	
					AutoCreateStype();
					StartSkill = true;
				}						
				break;
			case 3:
				// Paladin and later types re-roll while their slot is still -1 or 0, as well as on
				// a threat-stage gold shortage.
				if (skillunlock[Human_Paladin] < 1 || (CurStage == 3 && skillPrice[Human_Paladin] > castleAI.playerGolds))
				{
					AutoCreateStype();
				}
				if (skillunlock[Human_Paladin] == 1 && now_time[Human_Paladin] == 0 && skillPrice[Human_Paladin] <= castleAI.playerGolds)
				{
					skillunlock[Human_Paladin] = 2;
					now_time[Human_Paladin] = max_time[Human_Paladin];
					castleAI.playerGolds -= skillPrice[Human_Paladin];
					AutoCreateStype();
				}
				else if (skillunlock[Human_Paladin] == 3 && now_time[Human_Paladin] == 0 && skillMakePrice[Human_Paladin] <= castleAI.playerGolds)
				{
					GameObject enemy =	Instantiate(init.HumanPrefab[3]) as GameObject;
					EnemyAI script = enemy.GetComponent<EnemyAI>();
					enemy.transform.parent = init.GameParentPanel;	
					if (EnemySelectRace != -1)	//主界面否
					{
						enemy.transform.position = ProducePlace.position;
						script.IsInitPath = false;
					}
					script.froceID = 0;
					script.dir = 1;
					setpath[0] = init.selectpath;
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.playerProduce ++;
					enemy.SendMessage("changepath",setpath); 			//初始化路线信息
					now_time[Human_Paladin] = max_maketime[Human_Paladin];
					castleAI.playerGolds -= skillMakePrice[Human_Paladin];						
					AutoCreateStype();
				}						
				break;
			case 4:
				if (skillunlock[Human_Chariot] < 1 || (CurStage == 3 && skillPrice[Human_Chariot] > castleAI.playerGolds))
				{
					AutoCreateStype();
				}	
				if (skillunlock[Human_Chariot] == 1 && now_time[Human_Chariot] == 0 && skillPrice[Human_Chariot] <= castleAI.playerGolds)
				{
					skillunlock[Human_Chariot] = 2;
					now_time[Human_Chariot] = max_time[Human_Chariot];
					castleAI.playerGolds -= skillPrice[Human_Chariot];
					AutoCreateStype();
				}
				else if (skillunlock[Human_Chariot] == 3 && now_time[Human_Chariot] == 0 && skillMakePrice[Human_Chariot] <= castleAI.playerGolds)
				{
					GameObject enemy =	Instantiate(init.HumanPrefab[4]) as GameObject;
					EnemyAI script = enemy.GetComponent<EnemyAI>();
					enemy.transform.parent = init.GameParentPanel;	
					if (EnemySelectRace != -1)	//主界面否
					{
						enemy.transform.position = ProducePlace.position;
						script.IsInitPath = false;
					}
					script.froceID = 0;
					script.dir = 1;
					setpath[0] = init.selectpath;
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.playerProduce ++;
					enemy.SendMessage("changepath",setpath); 			//初始化路线信息
					now_time[Human_Chariot] = max_maketime[Human_Chariot];
					castleAI.playerGolds -= skillMakePrice[Human_Chariot];						
					AutoCreateStype();
				}															
				break;
			case 5:
				// Towers re-roll while their slot is below 1; there is no threat-stage shortage
				// check.
				if (skillunlock[Human_Tower] < 1)
				{
					AutoCreateStype();
				}
				if (skillunlock[Human_Tower] == 1 && now_time[Human_Tower] == 0 && skillPrice[Human_Tower] <= castleAI.playerGolds)
				{
					skillunlock[Human_Tower] = 2;
					now_time[Human_Tower] = max_time[Human_Tower];
					castleAI.playerGolds -= skillPrice[Human_Tower];	
					AutoCreateStype();
				}
				else if (skillunlock[Human_Tower] == 3 && now_time[Human_Tower] == 0 && skillMakePrice[Human_Tower] <= castleAI.playerGolds)
				{
					// Gold and cooldown are taken only when ProduceTower places a tower, but the
					// type is re-rolled either way.
					if (ProduceTower(init.HumanPrefab[8]))
					{
						GameOver.playerProduce ++;						
						now_time[Human_Tower] = max_maketime[Human_Tower];
						castleAI.playerGolds -= skillMakePrice[Human_Tower];
					}					
					AutoCreateStype();
				}
				break;					
		}
	}
	/// <summary>
	/// Elves version of AutoReleaseHumanSkill with the same intervals, mana checks and GetFarPlayer
	/// front. SetSkill1Time casts the Invincible slot, SetSkill2Time the Copy slot, and
	/// SetSkill3Time the Arrows slot.
	/// </summary>
	void AutoReleaseElvesSkill()
	{
		if (StartSkill)											//当农民被创建完成时启动释放技能
		{
			StartSkillTime1 += Time.deltaTime;
			StartSkillTime2 += Time.deltaTime;
			StartSkillTime3 += Time.deltaTime;							
			if (StartSkillTime1 >= SetSkill1Time)				//技能是否满足时间要求
			{
				StartSkillTime1 = 0;
				// Invincible and Copy both use the wounded side-0 target rule: the living, damaged
				// unit with the lowest curHp no more than 600 behind the front.
				if (skillunlock[Elves_SkillInvincible] != -1 && castleAI.playerMp >= skillMakePrice[Elves_SkillInvincible])	//对应技能是否解锁并且蓝量充足
				{
					GameObject enemy = GetFarPlayer();
					if (enemy != null)				
					{
						GameObject[] AllEnemy =	 GameObject.FindGameObjectsWithTag("Player");
						EnemyAI script = null;
						foreach(GameObject enemy2 in AllEnemy)			//查找创建的单位中找最后的敌人
						{
							EnemyAI enemyscript = enemy2.GetComponent<EnemyAI>();
							if (enemyscript.froceID == 0)
							{
								if (enemyscript.EnemyID == 0 || enemyscript.EnemyID == 1 || enemyscript.EnemyID == 2 || enemyscript.EnemyID == 3 || enemyscript.EnemyID == 4)
								{
									if ((enemy.transform.position.x - enemy2.transform.position.x) <= 600f)
									{
										if (script == null)
										{
											if (enemyscript.curHp < enemyscript.maxHp && enemyscript.curHp > 0)
											{
												script = enemyscript;
											}
										}
										else if (script.curHp > enemyscript.curHp && enemyscript.curHp < enemyscript.maxHp && enemyscript.curHp > 0)
										{
											script = enemyscript;
										}
									}
								}
							}
						}
						if (script != null)									//创建对应的技能特效
						{
							GameObject skill = null;
							skill = Instantiate(init.ElvesPrefab[5]) as GameObject;
							skill.transform.position =	script.gameObject.transform.position;
							castleAI.playerMp -= skillMakePrice[Elves_SkillInvincible];
							PlayerSkillAI skscript = skill.GetComponent<PlayerSkillAI>();
							skscript.AttackTarget = script.gameObject;
							skscript.SkillIndex = 3;	
						}									
					}	
				}
			}
			if (StartSkillTime2 >= SetSkill2Time)
			{
				StartSkillTime2 = 0;
				if (skillunlock[Elves_SkillCopy] != -1 && castleAI.playerMp >= skillMakePrice[Elves_SkillCopy])
				{
					GameObject enemy = GetFarPlayer();
					if (enemy != null)				
					{
						GameObject[] AllEnemy =	 GameObject.FindGameObjectsWithTag("Player");
						EnemyAI script = null;
						foreach(GameObject enemy2 in AllEnemy)			//查找创建的单位中找最后的敌人
						{
							EnemyAI enemyscript = enemy2.GetComponent<EnemyAI>();
							if (enemyscript.froceID == 0)
							{
								if (enemyscript.EnemyID == 0 || enemyscript.EnemyID == 1 || enemyscript.EnemyID == 2 || enemyscript.EnemyID == 3 || enemyscript.EnemyID == 4)
								{
									if ((enemy.transform.position.x - enemy2.transform.position.x) <= 600f)
									{
										if (script == null)
										{
											if (enemyscript.curHp < enemyscript.maxHp && enemyscript.curHp > 0)
											{
												script = enemyscript;
											}
										}
										else if (script.curHp > enemyscript.curHp && enemyscript.curHp < enemyscript.maxHp && enemyscript.curHp > 0)
										{
											script = enemyscript;
										}
									}
								}
							}
						}
						if (script != null)									//创建对应的技能特效
						{
							GameObject skill = null;
							skill = Instantiate(init.ElvesPrefab[6]) as GameObject;
							skill.transform.position =	script.gameObject.transform.position;
							castleAI.playerMp -= skillMakePrice[Elves_SkillCopy];
							PlayerSkillAI skscript = skill.GetComponent<PlayerSkillAI>();
							skscript.AttackTarget = script.gameObject;
							skscript.SkillIndex = 4;	
						}							
					}	
				}	
			}
			if (StartSkillTime3 >= SetSkill3Time)
			{				
				StartSkillTime3 = 0;
				// Arrows uses the count rule of 3 or more nearby side-1 units and places
				// ElvesPrefab[8] 150 left of the front.
				if (skillunlock[Elves_SkillArrows] != -1 && castleAI.playerMp >= skillMakePrice[Elves_SkillArrows])
				{
					GameObject enemy = GetFarPlayer();
					if (enemy != null)				
					{
						GameObject[] AllEnemy =	 GameObject.FindGameObjectsWithTag("Player");
						int enemyCount = 0;
						foreach(GameObject enemy2 in AllEnemy)			//查找创建的单位中找最后的敌人
						{
							EnemyAI enemyscript = enemy2.GetComponent<EnemyAI>();
							if (enemyscript.froceID == 1)
							{
								if (enemyscript.EnemyID == 0 || enemyscript.EnemyID == 1 || enemyscript.EnemyID == 2 || enemyscript.EnemyID == 3 || enemyscript.EnemyID == 4)
								{
									if ((enemy2.transform.position.x - enemy.transform.position.x) <= 300f && enemyscript.curHp > 0)
									{
										enemyCount ++;
									}
								}
							}
						}
						if (enemyCount >= 3)
						{
							GameObject skill = null;
							skill = Instantiate(init.ElvesPrefab[8]) as GameObject;
							skill.transform.position = CTools.getVector3(enemy.transform.position.x - 150,enemy.transform.position.y,1);
							castleAI.playerMp -= skillMakePrice[Elves_SkillArrows];
							PlayerSkillAI skscript = skill.GetComponent<PlayerSkillAI>();
							skscript.SkillIndex = 6;	
							skscript.froceId = 0;
						}
					}	
				}	
			}			
		}			
	}	
		
	
	/// <summary>
	/// Elves unit AI with the same state handling as the Human cases, but with no passive purchases
	/// and no threat-stage gold check. CreateStype maps to: 1 melee (prefab 1), 2 ranged in slot 4
	/// (prefab 2), 3 Druid in slot 7 (prefab 3), 4 Panda in slot 10 (prefab 4), and 5 tower in slot
	/// 6 (prefab 9).
	/// </summary>
	void AutoProduceElvesEnemy()
	{
		switch (CreateStype)
		{
			case 0:
				if (init.PlayerpeasantNum == 10 || skillunlock[Elves_Peasant] == -1)
				{
					AutoCreateStype();
				}			
				if (skillunlock[Elves_Peasant] != -1 && init.PlayerpeasantNum < 10 && now_time[Elves_Peasant] == 0 && skillMakePrice[Elves_Peasant] <= castleAI.playerGolds)
				{
					GameObject enemy =	Instantiate(init.ElvesPrefab[0]) as GameObject;
					EnemyAI script = enemy.GetComponent<EnemyAI>();
					enemy.transform.parent = init.GameParentPanel;	
					if (EnemySelectRace != -1)	//主界面否
					{
						enemy.transform.position = ProducePlace.position;
						script.IsInitPath = false;
					}
					script.froceID = 0;
					script.dir = 1;
					setpath[0] = init.selectpath;
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.playerProduce ++;
					enemy.SendMessage("changepath",setpath); 			//初始化路线信息
					now_time[Elves_Peasant] = max_maketime[Elves_Peasant];
					castleAI.playerGolds -= skillMakePrice[Elves_Peasant];	
					AutoCreateStype();
				}
				break;
			case 1:
				if (skillunlock[Elves_NearEnemy] == -1)
				{
					AutoCreateStype();
				}				
				if (skillunlock[Elves_NearEnemy] == 1 && now_time[Elves_NearEnemy] == 0 && skillPrice[Elves_NearEnemy] <= castleAI.playerGolds)
				{
					skillunlock[Elves_NearEnemy] = 2;
					now_time[Elves_NearEnemy] = max_time[Elves_NearEnemy];
					castleAI.playerGolds -= skillPrice[Elves_NearEnemy];
					AutoCreateStype();
				}
				else if (skillunlock[Elves_NearEnemy] == 3 && now_time[Elves_NearEnemy] == 0 && skillMakePrice[Elves_NearEnemy] <= castleAI.playerGolds)
				{
					GameObject enemy =	Instantiate(init.ElvesPrefab[1]) as GameObject;
					EnemyAI script = enemy.GetComponent<EnemyAI>();
					enemy.transform.parent = init.GameParentPanel;	
					if (EnemySelectRace != -1)	//主界面否
					{
						enemy.transform.position = ProducePlace.position;
						script.IsInitPath = false;
					}
					script.froceID = 0;
					script.dir = 1;
					setpath[0] = init.selectpath;
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.playerProduce ++;
					enemy.SendMessage("changepath",setpath); 			//初始化路线信息
					now_time[Elves_NearEnemy] = max_maketime[Elves_NearEnemy];
					castleAI.playerGolds -= skillMakePrice[Elves_NearEnemy];	
					AutoCreateStype();					
					StartSkill = true;
				}						
				break;
			case 2:
				if (skillunlock[Elves_LongEnemy] == -1)
				{
					AutoCreateStype();
				}				
				if (skillunlock[Elves_LongEnemy] == 1 && now_time[Elves_LongEnemy] == 0 && skillPrice[Elves_LongEnemy] <= castleAI.playerGolds)
				{
					skillunlock[Elves_LongEnemy] = 2;
					now_time[Elves_LongEnemy] = max_time[Elves_LongEnemy];
					castleAI.playerGolds -= skillPrice[Elves_LongEnemy];
					AutoCreateStype();
				}
				else if (skillunlock[Elves_LongEnemy] == 3 && now_time[Elves_LongEnemy] == 0 && skillMakePrice[Elves_LongEnemy] <= castleAI.playerGolds)
				{
					GameObject enemy =	Instantiate(init.ElvesPrefab[2]) as GameObject;
					EnemyAI script = enemy.GetComponent<EnemyAI>();
					enemy.transform.parent = init.GameParentPanel;	
					if (EnemySelectRace != -1)	//主界面否
					{
						enemy.transform.position = ProducePlace.position;
						script.IsInitPath = false;
					}
					script.froceID = 0;
					script.dir = 1;
					setpath[0] = init.selectpath;
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.playerProduce ++;
					enemy.SendMessage("changepath",setpath); 			//初始化路线信息
					now_time[Elves_LongEnemy] = max_maketime[Elves_LongEnemy];
					castleAI.playerGolds -= skillMakePrice[Elves_LongEnemy];	
					AutoCreateStype();
					StartSkill = true;
				}						
				break;
			case 3:
				// Druid, Panda and tower re-roll while their slot is below 1; melee and ranged
				// re-roll only when unlearned.
				if (skillunlock[Elves_Druid] < 1)
				{
					AutoCreateStype();
				}
				if (skillunlock[Elves_Druid] == 1 && now_time[Elves_Druid] == 0 && skillPrice[Elves_Druid] <= castleAI.playerGolds)
				{
					skillunlock[Elves_Druid] = 2;
					now_time[Elves_Druid] = max_time[Elves_Druid];
					castleAI.playerGolds -= skillPrice[Elves_Druid];
					AutoCreateStype();
				}
				else if (skillunlock[Elves_Druid] == 3 && now_time[Elves_Druid] == 0 && skillMakePrice[Elves_Druid] <= castleAI.playerGolds)
				{
					GameObject enemy =	Instantiate(init.ElvesPrefab[3]) as GameObject;
					EnemyAI script = enemy.GetComponent<EnemyAI>();
					enemy.transform.parent = init.GameParentPanel;	
					if (EnemySelectRace != -1)	//主界面否
					{
						enemy.transform.position = ProducePlace.position;
						script.IsInitPath = false;
					}
					script.froceID = 0;
					script.dir = 1;
					setpath[0] = init.selectpath;
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.playerProduce ++;
					enemy.SendMessage("changepath",setpath); 			//初始化路线信息
					now_time[Elves_Druid] = max_maketime[Elves_Druid];
					castleAI.playerGolds -= skillMakePrice[Elves_Druid];						
					AutoCreateStype();
				}						
				break;
			case 4:
				if (skillunlock[Elves_Panda] < 1)
				{
					AutoCreateStype();
				}
				if (skillunlock[Elves_Panda] == 1 && now_time[Elves_Panda] == 0 && skillPrice[Elves_Panda] <= castleAI.playerGolds)
				{
					skillunlock[Elves_Panda] = 2;
					now_time[Elves_Panda] = max_time[Elves_Panda];
					castleAI.playerGolds -= skillPrice[Elves_Panda];
					AutoCreateStype();
				}
				else if (skillunlock[Elves_Panda] == 3 && now_time[Elves_Panda] == 0 && skillMakePrice[Elves_Panda] <= castleAI.playerGolds)
				{
					GameObject enemy =	Instantiate(init.ElvesPrefab[4]) as GameObject;
					EnemyAI script = enemy.GetComponent<EnemyAI>();
					enemy.transform.parent = init.GameParentPanel;	
					if (EnemySelectRace != -1)	//主界面否
					{
						enemy.transform.position = ProducePlace.position;
						script.IsInitPath = false;
					}
					script.froceID = 0;
					script.dir = 1;
					setpath[0] = init.selectpath;
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.playerProduce ++;
					enemy.SendMessage("changepath",setpath); 			//初始化路线信息
					now_time[Elves_Panda] = max_maketime[Elves_Panda];
					castleAI.playerGolds -= skillMakePrice[Elves_Panda];						
					AutoCreateStype();
				}						
				break;	
			case 5:
				if (skillunlock[Elves_Tower] < 1)
				{
					AutoCreateStype();
				}
				if (skillunlock[Elves_Tower] == 1 && now_time[Elves_Tower] == 0 && skillPrice[Elves_Tower] <= castleAI.playerGolds)
				{
					skillunlock[Elves_Tower] = 2;
					now_time[Elves_Tower] = max_time[Elves_Tower];
					castleAI.playerGolds -= skillPrice[Elves_Tower];	
					AutoCreateStype();
				}
				else if (skillunlock[Elves_Tower] == 3 && now_time[Elves_Tower] == 0 && skillMakePrice[Elves_Tower] <= castleAI.playerGolds)
				{
					if (ProduceTower(init.ElvesPrefab[9]))
					{
						GameOver.playerProduce ++;						
						now_time[Elves_Tower] = max_maketime[Elves_Tower];
						castleAI.playerGolds -= skillMakePrice[Elves_Tower];
					}					
					AutoCreateStype();
				}
				break;					

			}
		
	}
	
	/// <summary>
	/// Orcs version of the skill release with the same intervals. Sacrifice uses the wounded side-0
	/// target rule, and Poison bomb uses the count rule with OrcsPrefab[7]. Trap picks a side-1
	/// unit by the healthy-target rule but instantiates no prefab.
	/// </summary>
	void AutoReleaseOrcsSkill()
	{
		if (StartSkill)											//当农民被创建完成时启动释放技能
		{
			StartSkillTime1 += Time.deltaTime;
			StartSkillTime2 += Time.deltaTime;
			StartSkillTime3 += Time.deltaTime;							
			if (StartSkillTime1 >= SetSkill1Time)				//技能是否满足时间要求
			{
				StartSkillTime1 = 0;
				// Sacrifice spawns OrcsPrefab[5] on the chosen unit with SkillIndex 7.
				if (skillunlock[Orcs_SkillSacrifice] != -1 && castleAI.playerMp >= skillMakePrice[Orcs_SkillSacrifice])	//对应技能是否解锁并且蓝量充足
				{
					GameObject enemy = GetFarPlayer();
					if (enemy != null)				
					{
						GameObject[] AllEnemy =	 GameObject.FindGameObjectsWithTag("Player");
						EnemyAI script = null;
						foreach(GameObject enemy2 in AllEnemy)			//查找创建的单位中找最后的敌人
						{
							EnemyAI enemyscript = enemy2.GetComponent<EnemyAI>();
							if (enemyscript.froceID == 0)
							{
								if (enemyscript.EnemyID == 0 || enemyscript.EnemyID == 1 || enemyscript.EnemyID == 2 || enemyscript.EnemyID == 3 || enemyscript.EnemyID == 4)
								{
									if ((enemy.transform.position.x - enemy2.transform.position.x) <= 600f)
									{
										if (script == null)
										{
											if (enemyscript.curHp < enemyscript.maxHp && enemyscript.curHp > 0)
											{
												script = enemyscript;
											}
										}
										else if (script.curHp > enemyscript.curHp && enemyscript.curHp < enemyscript.maxHp && enemyscript.curHp > 0)
										{
											script = enemyscript;
										}
									}
								}
							}
						}
						if (script != null)									//创建对应的技能特效
						{
							GameObject skill = null;
							skill = Instantiate(init.OrcsPrefab[5]) as GameObject;
							skill.transform.position =	script.gameObject.transform.position;
							castleAI.playerMp -= skillMakePrice[Orcs_SkillSacrifice];
							PlayerSkillAI skscript = skill.GetComponent<PlayerSkillAI>();
							skscript.AttackTarget = script.gameObject;
							skscript.SkillIndex = 7;	
						}									
					}	
				}
			}
			if (StartSkillTime2 >= SetSkill2Time)
			{
				StartSkillTime2 = 0;
				if (skillunlock[Orcs_SkillTrap] != -1 && castleAI.playerMp >= skillMakePrice[Orcs_SkillTrap])
				{
					GameObject enemy = GetFarPlayer();
					if (enemy != null)				
					{
						GameObject[] AllEnemy =	 GameObject.FindGameObjectsWithTag("Player");
						EnemyAI script = null;
						foreach(GameObject enemy2 in AllEnemy)			//查找创建的单位中找最后的敌人
						{
							EnemyAI enemyscript = enemy2.GetComponent<EnemyAI>();
							if (enemyscript.froceID == 1)
							{
								if (enemyscript.EnemyID == 0 || enemyscript.EnemyID == 1 || enemyscript.EnemyID == 2 || enemyscript.EnemyID == 3 || enemyscript.EnemyID == 4)
								{
									if ((Mathf.Abs(enemy.transform.position.x - enemy2.transform.position.x)) <= 300f)
									{
										if (script == null)
										{
											if (enemyscript.curHp > enemyscript.maxHp / 2)
											{												
												script = enemyscript;
											}
										}
										else if (script.curHp < enemyscript.curHp && script.curHp > enemyscript.maxHp / 2 && script.maxHp <= enemyscript.maxHp)
										{
											script = enemyscript;
										}
									}
								}
							}
						}
						// Trap works on the target itself: its hurtObject[5] is activated,
						// sethurt(6, 0) is called on the target, and that object's EnemyAI is made
						// to appear on side 0 moving in direction 1. Mana is taken between these
						// calls.
						if (script != null)
						{
							script.hurtObject[5].SetActiveRecursively(true);
							castleAI.playerMp -= skillMakePrice[Orcs_SkillTrap];
							script.sethurt(6,0);
							EnemyAI hurtEnemyScript = script.hurtObject[5].GetComponent<EnemyAI>();
							hurtEnemyScript.setappear();
							hurtEnemyScript.froceID = 0;
							hurtEnemyScript.dir = 1;
						}							
					}	
				}	
			}
			if (StartSkillTime3 >= SetSkill3Time)
			{				
				StartSkillTime3 = 0;
				if (skillunlock[Orcs_SkillPoisonbomb] != -1 && castleAI.playerMp >= skillMakePrice[Orcs_SkillPoisonbomb])
				{
					GameObject enemy = GetFarPlayer();
					if (enemy != null)				
					{
						GameObject[] AllEnemy =	 GameObject.FindGameObjectsWithTag("Player");
						int enemyCount = 0;
						foreach(GameObject enemy2 in AllEnemy)			//查找创建的单位中找最后的敌人
						{
							EnemyAI enemyscript = enemy2.GetComponent<EnemyAI>();
							if (enemyscript.froceID == 1)
							{
								if (enemyscript.EnemyID == 0 || enemyscript.EnemyID == 1 || enemyscript.EnemyID == 2 || enemyscript.EnemyID == 3 || enemyscript.EnemyID == 4)
								{
									if ((enemy2.transform.position.x - enemy.transform.position.x) <= 300f && enemyscript.curHp > 0)
									{
										enemyCount ++;
									}
								}
							}
						}
						if (enemyCount >= 3)
						{
							GameObject skill = null;
							skill = Instantiate(init.OrcsPrefab[7]) as GameObject;
							skill.transform.position = CTools.getVector3(enemy.transform.position.x - 150,enemy.transform.position.y,1);
							castleAI.playerMp -= skillMakePrice[Orcs_SkillPoisonbomb];
							PlayerSkillAI skscript = skill.GetComponent<PlayerSkillAI>();
							skscript.SkillIndex = 9;	
							skscript.froceId = 0;
						}
					}	
				}	
			}			
		}			
	}		
	
	/// <summary>
	/// Orcs unit AI with the Elves rules. CreateStype maps to: 1 melee (prefab 1), 2 ranged in slot
	/// 3 (prefab 2), 3 Witchdoctor in slot 7 (prefab 4), 4 Behemoth in slot 2 (prefab 3), and 5
	/// tower in slot 5 (prefab 8). For types 3 and 4 the prefab indices are swapped relative to the
	/// type order.
	/// </summary>
	void AutoProduceOrcsEnemy()
	{
		switch (CreateStype)
		{
			case 0:
				if (init.PlayerpeasantNum == 10 || skillunlock[Orcs_Peasant] == -1)
				{
					AutoCreateStype();
				}			
				if (skillunlock[Orcs_Peasant] != -1 && init.PlayerpeasantNum < 10 && now_time[Orcs_Peasant] == 0 && skillMakePrice[Orcs_Peasant] <= castleAI.playerGolds)
				{
					GameObject enemy =	Instantiate(init.OrcsPrefab[0]) as GameObject;
					EnemyAI script = enemy.GetComponent<EnemyAI>();
					enemy.transform.parent = init.GameParentPanel;	
					if (EnemySelectRace != -1)	//主界面否
					{
						enemy.transform.position = ProducePlace.position;
						script.IsInitPath = false;
					}
					script.froceID = 0;
					script.dir = 1;
					setpath[0] = init.selectpath;
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.playerProduce ++;
					enemy.SendMessage("changepath",setpath); 			//初始化路线信息
					now_time[Orcs_Peasant] = max_maketime[Orcs_Peasant];
					castleAI.playerGolds -= skillMakePrice[Orcs_Peasant];	
					AutoCreateStype();
				}
				break;
			case 1:
				if (skillunlock[Orcs_NearEnemy] == -1)
				{
					AutoCreateStype();
				}				
				if (skillunlock[Orcs_NearEnemy] == 1 && now_time[Orcs_NearEnemy] == 0 && skillPrice[Orcs_NearEnemy] <= castleAI.playerGolds)
				{
					skillunlock[Orcs_NearEnemy] = 2;
					now_time[Orcs_NearEnemy] = max_time[Orcs_NearEnemy];
					castleAI.playerGolds -= skillPrice[Orcs_NearEnemy];
					AutoCreateStype();
				}
				else if (skillunlock[Orcs_NearEnemy] == 3 && now_time[Orcs_NearEnemy] == 0 && skillMakePrice[Orcs_NearEnemy] <= castleAI.playerGolds)
				{
					GameObject enemy =	Instantiate(init.OrcsPrefab[1]) as GameObject;
					EnemyAI script = enemy.GetComponent<EnemyAI>();
					enemy.transform.parent = init.GameParentPanel;	
					if (EnemySelectRace != -1)	//主界面否
					{
						enemy.transform.position = ProducePlace.position;
						script.IsInitPath = false;
					}
					script.froceID = 0;
					script.dir = 1;
					setpath[0] = init.selectpath;
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.playerProduce ++;
					enemy.SendMessage("changepath",setpath); 			//初始化路线信息
					now_time[Orcs_NearEnemy] = max_maketime[Orcs_NearEnemy];
					castleAI.playerGolds -= skillMakePrice[Orcs_NearEnemy];	
					AutoCreateStype();					
					StartSkill = true;
				}						
				break;
			case 2:
				if (skillunlock[Orcs_LongEnemy] == -1)
				{
					AutoCreateStype();
				}				
				if (skillunlock[Orcs_LongEnemy] == 1 && now_time[Orcs_LongEnemy] == 0 && skillPrice[Orcs_LongEnemy] <= castleAI.playerGolds)
				{
					skillunlock[Orcs_LongEnemy] = 2;
					now_time[Orcs_LongEnemy] = max_time[Orcs_LongEnemy];
					castleAI.playerGolds -= skillPrice[Orcs_LongEnemy];
					AutoCreateStype();
				}
				else if (skillunlock[Orcs_LongEnemy] == 3 && now_time[Orcs_LongEnemy] == 0 && skillMakePrice[Orcs_LongEnemy] <= castleAI.playerGolds)
				{
					GameObject enemy =	Instantiate(init.OrcsPrefab[2]) as GameObject;
					EnemyAI script = enemy.GetComponent<EnemyAI>();
					enemy.transform.parent = init.GameParentPanel;	
					if (EnemySelectRace != -1)	//主界面否
					{
						enemy.transform.position = ProducePlace.position;
						script.IsInitPath = false;
					}
					script.froceID = 0;
					script.dir = 1;
					setpath[0] = init.selectpath;
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.playerProduce ++;
					enemy.SendMessage("changepath",setpath); 			//初始化路线信息
					now_time[Orcs_LongEnemy] = max_maketime[Orcs_LongEnemy];
					castleAI.playerGolds -= skillMakePrice[Orcs_LongEnemy];	
					AutoCreateStype();
					StartSkill = true;
				}						
				break;
			case 3:
				if (skillunlock[Orcs_Witchdoctor] < 1)
				{
					AutoCreateStype();
				}
				if (skillunlock[Orcs_Witchdoctor] == 1 && now_time[Orcs_Witchdoctor] == 0 && skillPrice[Orcs_Witchdoctor] <= castleAI.playerGolds)
				{
					skillunlock[Orcs_Witchdoctor] = 2;
					now_time[Orcs_Witchdoctor] = max_time[Orcs_Witchdoctor];
					castleAI.playerGolds -= skillPrice[Orcs_Witchdoctor];	
					AutoCreateStype();
				}
				else if (skillunlock[Orcs_Witchdoctor] == 3 && now_time[Orcs_Witchdoctor] == 0 && skillMakePrice[Orcs_Witchdoctor] <= castleAI.playerGolds)
				{
					GameObject enemy =	Instantiate(init.OrcsPrefab[4]) as GameObject;
					EnemyAI script = enemy.GetComponent<EnemyAI>();
					enemy.transform.parent = init.GameParentPanel;	
					if (EnemySelectRace != -1)	//主界面否
					{
						enemy.transform.position = ProducePlace.position;
						script.IsInitPath = false;
					}
					script.froceID = 0;
					script.dir = 1;
					setpath[0] = init.selectpath;
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.playerProduce ++;
					enemy.SendMessage("changepath",setpath); 			//初始化路线信息
					now_time[Orcs_Witchdoctor] = max_maketime[Orcs_Witchdoctor];
					castleAI.playerGolds -= skillMakePrice[Orcs_Witchdoctor];						
					AutoCreateStype();
				}						
				break;	
			case 4:
				if (skillunlock[Orcs_Behemoth] < 1)
				{
					AutoCreateStype();
				}
				if (skillunlock[Orcs_Behemoth] == 1 && now_time[Orcs_Behemoth] == 0 && skillPrice[Orcs_Behemoth] <= castleAI.playerGolds)
				{
					skillunlock[Orcs_Behemoth] = 2;
					now_time[Orcs_Behemoth] = max_time[Orcs_Behemoth];
					castleAI.playerGolds -= skillPrice[Orcs_Behemoth];
					AutoCreateStype();
				}
				else if (skillunlock[Orcs_Behemoth] == 3 && now_time[Orcs_Behemoth] == 0 && skillMakePrice[Orcs_Behemoth] <= castleAI.playerGolds)
				{
					GameObject enemy =	Instantiate(init.OrcsPrefab[3]) as GameObject;
					EnemyAI script = enemy.GetComponent<EnemyAI>();
					enemy.transform.parent = init.GameParentPanel;	
					if (EnemySelectRace != -1)	//主界面否
					{
						enemy.transform.position = ProducePlace.position;
						script.IsInitPath = false;
					}
					script.froceID = 0;
					script.dir = 1;
					setpath[0] = init.selectpath;
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.playerProduce ++;
					enemy.SendMessage("changepath",setpath); 			//初始化路线信息
					now_time[Orcs_Behemoth] = max_maketime[Orcs_Behemoth];
					castleAI.playerGolds -= skillMakePrice[Orcs_Behemoth];						
					AutoCreateStype();
				}						
				break;	
			case 5:
				if (skillunlock[Orcs_Tower] < 1)
				{
					AutoCreateStype();
				}
				if (skillunlock[Orcs_Tower] == 1 && now_time[Orcs_Tower] == 0 && skillPrice[Orcs_Tower] <= castleAI.playerGolds)
				{
					skillunlock[Orcs_Tower] = 2;
					now_time[Orcs_Tower] = max_time[Orcs_Tower];
					castleAI.playerGolds -= skillPrice[Orcs_Tower];	
					AutoCreateStype();
				}
				else if (skillunlock[Orcs_Tower] == 3 && now_time[Orcs_Tower] == 0 && skillMakePrice[Orcs_Tower] <= castleAI.playerGolds)
				{
					if (ProduceTower(init.OrcsPrefab[8]))
					{
						GameOver.playerProduce ++;						
						now_time[Orcs_Tower] = max_maketime[Orcs_Tower];
						castleAI.playerGolds -= skillMakePrice[Orcs_Tower];
					}					
					AutoCreateStype();
				}
				break;					
			}		
	}
}
