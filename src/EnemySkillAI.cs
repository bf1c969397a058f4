/*
 * Runs the computer-controlled side of a battle laid out along the x axis. Each unpaused frame it
 * ticks tech cooldowns, runs a scripted wave spawner for certain level numbers, and then lets the
 * chosen race's routines buy tech, build units or towers and cast three timed skills. Start fills
 * the active price and timer arrays once from per-race tables; after that, skillunlock, now_time
 * and the gold and Mp held on CastleAI are the shared state every routine reads and spends.
 * CreateStype names the unit category to build next, the per-race AutoProduce method acts on it,
 * and AutoCreateStype draws it again after every build, purchase or blocked choice, using weights
 * that depend on the current stage. Every unit spawned here gets froceID 1, and the scene scans
 * GetFarEnemy, GetFarPlayer and GetEnemyNum use that field to tell the two sides apart.
 */
using UnityEngine;

public class EnemySkillAI : MonoBehaviour {
	//人之国科技索引
	private const int Human_Peasant = 0;//农民
	/// <summary>
	/// Indices into the twelve-entry skillunlock, price and timer arrays while the human race is
	/// active. The same slot holds a different unit or skill for each race, so each race's routines
	/// must use only their own constant set.
	/// </summary>
	private const int Human_NearEnemy = 1;//民兵
	private const int Human_SKILL1 = 2;//英雄-圣徒
	private const int Human_SKILL2 = 3;//英雄-先知
	private const int Human_Paladin = 4;//圣骑士
	private const int Human_Chariot = 5;//攻城战车
	private const int Human_LongEnemy = 6;//弓兵
	private const int Human_Tower = 7;//箭塔
	private const int Human_SKILL3 = 8;//战争旗帜
	private const int Human_PassiveSkill1 = 9;//战术-双倍农民补给收益
	private const int Human_PassiveSkill2 = 10;//战术-购买栏增加弓兵
	private const int Human_PassiveSkill3 = 11;//指令-金币增加3.5倍
	//精灵之国科技索引
	private const int Elves_Peasant = 0;//农民
	/// <summary>
	/// Elves order the twelve slots differently from humans: slot 4 is the ranged unit here but the
	/// paladin for humans. TimeControl opens slots in index order, so this order fixes the elves'
	/// tech path.
	/// </summary>
	private const int Elves_NearEnemy = 1;//精灵小弟
	private const int Elves_SkillArrows = 2;//技能-魔法飞行
	private const int Elves_SkillInvincible = 3;//技能-无敌之盾
	private const int Elves_LongEnemy = 4;//精灵战士
	private const int Elves_SkillCopy = 5;//技能-幻化
	private const int Elves_Tower = 6;//塔
	private const int Elves_Druid = 7;//德雷
	private const int Elves_PassiveSkill1 = 8;//战术-双倍农民补给收益
	private const int Elves_SkillCall = 9;//技能-熊猫召唤
	private const int Elves_Panda = 10;//熊猫人
	private const int Elves_PassiveSkill2 = 11;//战术-购买栏增加精灵战士
	//兽人之国科技索引
	private const int Orcs_Peasant = 0;//农民
	/// <summary>
	/// For orcs the large unit sits at slot 2, before the ranged unit at 3, so finishing the melee
	/// research opens the Behemoth slot first. This set names slots 0 to 10 only.
	/// </summary>
	private const int Orcs_NearEnemy = 1;//牛头人
	private const int Orcs_Behemoth = 2;//巨人
	private const int Orcs_LongEnemy = 3;//弓兵
	private const int Orcs_SkillPoisonbomb = 4;//技能-毒瘾发作
	private const int Orcs_Tower = 5;//塔
	private const int Orcs_SkillTrap = 6;//技能-陷阱
	private const int Orcs_Witchdoctor = 7;//巫医
	private const int Orcs_SkillSacrifice = 8;//技能-牺牲
	private const int Orcs_PassiveSkill1 = 9;//战术-所有兵种血+20%;
	private const int Orcs_PassiveSkill2 = 10;//战术-所有兵种攻+20%;

	//产兵种类
	private int CreateStype = 0;
	//当前阶段
	private int CurStage = 0;
	//战局紧张结束后的阶段
	private int PreStage;
	/// <summary>
	/// 其它对象
	/// </summary>
	private initGame init;
	private CastleAI castleAI;
	/// <summary>
	/// Category of the current production streak. AutoCreateStype compares it with the category
	/// just served, and counts melee (1) and ranged (2) as one streak.
	/// </summary>
	private int ProduceEnemyID;
	/// <summary>
	/// Number of repeats in that streak after its first choice. The early stage reads it to switch
	/// away from peasants at 3 and away from melee or ranged at 4.
	/// </summary>
	private int ProduceEnemyNum;

	/// <summary>
	/// Seconds of unpaused play since Start. The scripted level spawners also move it forward to a
	/// wave's start time, and that jump carries over to the stage and tech thresholds that read it.
	/// </summary>
	private float GameTime;
	/// <summary>
	/// Count of scripted waves already started. Each level routine derives both the next wave time
	/// and the wave's unit counts from it.
	/// </summary>
	private int ProduceTimes;
	/// <summary>
	/// True while a scripted wave still has units left in ProduceNum to spawn.
	/// </summary>
	private bool IsProduce;
	/// <summary>
	/// Accumulates frame time until it reaches ControlTime, a random gap of 0.1 to 0.4 s that is
	/// drawn again after each scripted spawn.
	/// </summary>
	private float ProduceTime;
	/// <summary>
	/// Set when a player unit near the map end forces a wave early. It blocks another forced wave
	/// until that wave has finished spawning and at most one computer combat unit is alive. Timed
	/// waves leave it alone.
	/// </summary>
	private bool ProduceNow;
	/// <summary>
	/// Frame counter that limits the forced-wave check to every tenth call of a level routine.
	/// </summary>
	private int CheckTimes;
	private float ControlTime;
	/// <summary>
	/// Separate clock and wave count for the second spawn group of level 27. That group runs only
	/// while its script variable is 1 on the easiest AI level.
	/// </summary>
	private float GameTimeLevel;
	private int ProduceTimesLevel;
	private bool IsProduceLevel;
	private bool PeasantFirstFull;
	/// <summary>
	/// Stays false until the first unit leaves through InitEnemy or through a melee or ranged
	/// build. The three skill timers do not advance before then.
	/// </summary>
	private bool StartSkill;
	/// <summary>
	/// Per-skill timers compared with SetSkill1Time to SetSkill3Time. Each is reset to zero when it
	/// fires, whether or not a cast follows.
	/// </summary>
	private float StartSkillTime1;
	private float StartSkillTime2;
	private float StartSkillTime3;
	/// <summary>
	/// 其它设置
	/// </summary>
	public bool isAutoProduceEnemy = true;
	public bool isAutoSkill = true;
	/// <summary>
	/// Race override set in the inspector: 0 is human, 1 is elves, and any other non-negative value
	/// is orcs in Update. At -1 the race comes from GameManager.EnenmySelectForce. When the
	/// override is set, built units also appear at this object's position.
	/// </summary>
	public int EnemySelectRace = -1;
	/// <summary>
	/// Per-race inspector tables with one entry per slot: purchase price, build price (also the Mp
	/// cost of a skill), research time and build cooldown. initSkill copies the chosen race's four
	/// tables into the active arrays below.
	/// </summary>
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

	/// <summary>
	/// TimeControl moves an entry from 2 to 3 when its timer ends and opens the next index from 0
	/// to 1. The AutoProduce methods move entries from 1 to 2 when they buy them.
	/// </summary>
	public int[] skillunlock = new int[12]; //0:未解锁 1:未购买 2:未制造 3:已制造 -1:隐藏
	public int[] skillPrice = new int[12];
	public int[] skillMakePrice = new int[12];
	public float[] max_time = new float[12];
	/// <summary>
	/// Remaining research time or build cooldown per slot. TimeControl counts it down and clamps it
	/// at 0, and a slot can be bought or built only while its entry is exactly 0.
	/// </summary>
	public float[] now_time = new float[12];
	/// <summary>
	/// Build cooldown per slot. initDifficulty and the pressure stage shift every entry by a fixed
	/// number of seconds.
	/// </summary>
	public float[] max_maketime = new float[12];

	/// <summary>
	/// Seconds between attempts of the race's first, second and third automatic skill.
	/// </summary>
	public float SetSkill1Time = 77;
	public float SetSkill2Time = 60;
	public float SetSkill3Time = 91;
	
	/// <summary>
	/// Cumulative percent thresholds for the early stage. A roll of 0 to 100 that is at most [0]
	/// picks a peasant, at most [1] melee, at most [2] ranged, at most [3] type 3 and at most [4]
	/// type 4. A roll above [4] picks the tower.
	/// </summary>
	public int[] EarlierStage = new int[6];

	/// <summary>
	/// Mid-stage thresholds: [0] is the peasant chance on a first roll, and [1] to [4] split a
	/// second roll into melee, ranged, type 3, type 4 and tower. With [4] at 100, as both higher
	/// difficulties set it, the tower is never drawn here because no roll exceeds 100.
	/// </summary>
	public int[] MidStage = new int[6];

	/// <summary>
	/// Same layout as MidStage, for the late stage. When [0] is 100, every late-stage draw picks a
	/// peasant while fewer than ten exist.
	/// </summary>
	public int[] LaterStage = new int[6];
	/// <summary>
	/// Game time at which the late stage begins. Hard and medium lower it to 600 and 900.
	/// </summary>
	private float GameLaterTime = 1200;


	/// <summary>
	/// Units still to spawn in the current scripted wave, one count per unit kind. All level
	/// routines share it, and level 27 uses its first two entries for two separate spawn groups.
	/// </summary>
	private int[] ProduceNum = new int[4];
	/// <summary>
	/// Scratch array reused for every spawn: the select, start and end path from initGame, refilled
	/// just before each changepath message.
	/// </summary>
	private int[] setpath = new int[3];

	
	
	
	// Use this for initialization
	void Start () {
		// Both components are looked up once here. The rest of the class relies on initGame being
		// on the main camera and on CastleAI, which holds the gold and Mp being spent, being on
		// this same object.
		init = Camera.mainCamera.GetComponent<initGame>();
		castleAI = gameObject.GetComponent<CastleAI>();
		CreateStype = 0;
		CurStage = 0;
		StartSkill = false;
		StartSkillTime1 = 0;
		StartSkillTime2 = 0;
		StartSkillTime3 = 0;
		// initSkill runs first so that initDifficulty's shift of max_maketime applies to the race
		// build times it copies in.
		initSkill();
		initDifficulty();
	}
	
	/// <summary>
	/// 按难度参数设置
	/// </summary>
	void initDifficulty()
	{
		// Level 0 keeps the inspector thresholds and build times. Higher levels shorten every
		// build cooldown by 2 or 4 seconds and replace the mid and late thresholds. For example,
		// on level 1 a mid-stage second roll of 50 falls in (30, 70] and picks ranged units.
		switch(GameManager.EnenmyAILevel){
		case 0:
			break;
		case 1:
			GameLaterTime = 900;
			CTools.ArrayAdd(max_maketime,-2);
			MidStage[0] = 90;
			MidStage[1] = 30;
			MidStage[2] = 70;
			MidStage[3] = 90;
			MidStage[4] = 100;
			LaterStage[0] = 100;
			LaterStage[1] = 25;
			LaterStage[2] = 60;
			LaterStage[3] = 85;
			LaterStage[4] = 100;
			break;
		case 2:
			GameLaterTime = 600;
			CTools.ArrayAdd(max_maketime,-4);
			MidStage[0] = 90;
			MidStage[1] = 30;
			MidStage[2] = 60;
			MidStage[3] = 85;
			MidStage[4] = 100;
			LaterStage[0] = 100;
			LaterStage[1] = 27;
			LaterStage[2] = 54;
			LaterStage[3] = 80;
			LaterStage[4] = 100;
			break;
		}
	}
	
	/// <summary>
	/// 初始化入侵之国技能
	/// </summary>
	void initSkill()
	{
		// The inspector override wins over GameManager.EnenmySelectForce. A race value outside 0
		// to 2 matches no case and leaves the active arrays with whatever the inspector gave them.
		if(EnemySelectRace != -1){
			switch(EnemySelectRace){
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
		}else{
			switch(GameManager.EnenmySelectForce){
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
	}
	
	void Update () {
		// While paused, scripted or in the teaching overlay, nothing runs. GameTime, cooldowns and
		// skill timers all freeze rather than catch up afterwards.
		if ((GameManager.isGamePause)||(ScriptGlobleDate.ScriptIsRunning)||(PlayingGUIManager.IsInTeaching)) {
			return;
		}
		GameTime += Time.deltaTime;
		// Cooldowns are ticked before any production, so a timer that reaches zero this frame can
		// pass the spawn checks below in the same frame.
		TimeControl();
		//第二关教程
		if((GUIControler.GameSelectLevel == 28) && ScriptGlobleDate.Script_LocalSystemVariates[4] == 2){
			skillunlock[2] = 1;
			skillunlock[3] = 1;
			skillunlock[8] = 1;
			// Leaving the pressure stage here gives back its cooldown shift, as AutoCreateStype does.
			if(CurStage == 3){
				if (GameManager.EnenmyAILevel == 0){
					CTools.ArrayAdd(max_maketime,4);
				}else if (GameManager.EnenmyAILevel == 1){
					CTools.ArrayAdd(max_maketime,2);
				}
			}
			CurStage = 1;
			PreStage = 1;
		}
		//侵略之路 -- 亡灵酋长
		if (GUIControler.GameSelectLevel == 7){
			ProduceEnemyLevel7();
		}
		//侵略之路 -- 森林女王
		if (GUIControler.GameSelectLevel == 10){
			ProduceEnemyLevel10();
		}
		//侵略之路 -- 亡灵细作
		if (GUIControler.GameSelectLevel == 13){
			ProduceEnemyLevel13();
		}
		//侵略之路 -- 森林英雄
		if (GUIControler.GameSelectLevel == 14){
			ProduceEnemyLevel14();
		}
		//侵略之路 -- 森林女王2
		if (GUIControler.GameSelectLevel == 15){
			ProduceEnemyLevel15();
		}
		//侵略之路 -- 亡灵酋长2
		if (GUIControler.GameSelectLevel == 19){
			ProduceEnemyLevel19();
		}
		//侵略之路 -- 决战兽人总旗统帅
		if (GUIControler.GameSelectLevel == 25){
			ProduceEnemyLevel25();
		}
		//侵略之路 -- 决战兽人当旗排长
		if (GUIControler.GameSelectLevel == 27){
			ProduceEnemyLevel27();
		}
		//侵略之路 -- 决战兽人总参谋长
		if (GUIControler.GameSelectLevel == 29){
			ProduceEnemyLevel29();
		}
		// The inspector override is checked first. Otherwise GameManager's force 0 is human, 1 is
		// elves and any other value is orcs.
		if(EnemySelectRace != -1){
			if(EnemySelectRace==0){
				//自动造兵
				if(isAutoProduceEnemy)
					AutoProduceHumanEnemy();
				//自动释放科技
				if(isAutoSkill)
					AutoReleaseHumanSkill();
			}else if(EnemySelectRace==1){
				//自动造兵
				if(isAutoProduceEnemy)
					AutoProduceElvesEnemy();
				//自动释放科技
				if(isAutoSkill)
					AutoReleaseElvesSkill();
			}else{
				//自动造兵
				if(isAutoProduceEnemy)
					AutoProduceOrcsEnemy();
				//自动释放科技
				if(isAutoSkill)
					AutoReleaseOrcsSkill();
			}
		}else if(GameManager.EnenmySelectForce==0){
			//自动造兵
			if(isAutoProduceEnemy)
				AutoProduceHumanEnemy();
			//自动释放科技
			if(isAutoSkill)
				AutoReleaseHumanSkill();
			
		}else if(GameManager.EnenmySelectForce==1){
			//追加剂量双神教程电脑造兵问题
			if((GUIControler.GameSelectLevel == 18) && ScriptGlobleDate.Script_LocalSystemVariates[4] == 0){
				return;
			}
			//自动造兵
			if(isAutoProduceEnemy)
				AutoProduceElvesEnemy();
			//自动释放科技
			if(isAutoSkill)
				AutoReleaseElvesSkill();
		}else{
			//自动造兵
			if(isAutoProduceEnemy)
				AutoProduceOrcsEnemy();
			//自动释放科技
			if(isAutoSkill)
				AutoReleaseOrcsSkill();
		}
	}
	
	#region 关卡分段
	/// <summary>
	/// 关卡7电脑专属
	/// </summary>
	void ProduceEnemyLevel7()
	{
		// Runs level 7's orc waves in three parts each frame: a forced check on every tenth call,
		// a timed check against GameTime, and a drip that spawns one unit at a time.
		CheckTimes ++;
		if (CheckTimes >= 10){
			CheckTimes = 0;
		}
		if (CheckTimes == 0){
			// A forced wave counts as over only when its spawning is done and at most one computer
			// combat unit is alive. Only then can a player unit within 1000 of the map end's x
			// trigger another.
			GameObject player_f = GetFarPlayer();
			if (ProduceNow && (IsProduce == false)){
				if (GetEnemyNum() <= 1){
					ProduceNow = false;
				}
			}
			if ((player_f != null) && (ProduceNow == false)){
				if (player_f.transform.position.x >= init.MapEnd.transform.position.x - 1000){
					// Moving GameTime up to the pending wave's start time fires that wave now.
					// Because ProduceTimes is raised as well, the next timed wave comes a full 40
					// s later instead of at its old time.
					GameTime = 35 + ProduceTimes*40;
					ProduceTimes ++;
					// Wave n spawns n units of the first kind and n-1 of the second. From wave 6
					// it adds n-5 of the third kind, at most 3, and every count is capped at 8.
					// For example, wave 7 gives 7, 6 and 2, and wave 12 gives 8, 8 and 3.
					ProduceNum[0] = ProduceTimes;
					ProduceNum[1] = ProduceTimes-1;
					if (ProduceTimes >= 6){
						ProduceNum[2] = ProduceTimes-5;
						if (ProduceNum[2] >= 3){
							ProduceNum[2] = 3;
						}
					}
					for(int i=0;i<ProduceNum.Length;i++){
						if (ProduceNum[i] >= 8){
							ProduceNum[i] = 8;
						}
					}
					IsProduce = true;
					ProduceNow = true;
					ControlTime = Random.Range(0.1f,0.4f);
				}
			}
		}

		// Timed waves start at 35 s and then follow every 40 s (wave 2 at 75 s) unless a forced
		// wave shifts the schedule. The new counts replace, rather than add to, any units the last
		// wave left in the first two buckets.
		if (GameTime >= 35 + ProduceTimes*40){
			ProduceTimes ++;
			ProduceNum[0] = ProduceTimes;
			ProduceNum[1] = ProduceTimes-1;
			if (ProduceTimes >= 6){
				ProduceNum[2] = ProduceTimes-5;
				if (ProduceNum[2] >= 3){
					ProduceNum[2] = 3;
				}
			}
			for(int i=0;i<ProduceNum.Length;i++){
				if (ProduceNum[i] >= 8){
					ProduceNum[i] = 8;
				}
			}
			IsProduce = true;
			ControlTime = Random.Range(0.1f,0.4f);
		}
		// Each time the random gap elapses, one unit comes from the first non-empty bucket in
		// order, so the second kind spawns only after all of the first. The wave ends when every
		// bucket this level uses is zero.
		if (IsProduce){
			ProduceTime += Time.deltaTime;
			if (ProduceTime >= ControlTime){
				ControlTime = Random.Range(0.1f,0.4f);
				ProduceTime = 0;
				if (ProduceNum[0] > 0){
					ProduceNum[0] --;
					InitEnemy(init.OrcsPrefab[1]);
				}else if (ProduceNum[1] > 0){
					ProduceNum[1] --;
					InitEnemy(init.OrcsPrefab[2]);
				}else if (ProduceNum[2] > 0){
					ProduceNum[2] --;
					InitEnemy(init.OrcsPrefab[3]);
				}
				if ((ProduceNum[0] == 0) && (ProduceNum[1] == 0) && (ProduceNum[2] == 0)){
					IsProduce = false;
				}
			}
		}
	}
	
	/// <summary>
	/// 关卡10电脑专属
	/// </summary>
	void ProduceEnemyLevel10()
	{
		// Same forced, timed and drip scheme as level 7, but with elves units, waves from 20 s
		// every 30 s, and four buckets.
		CheckTimes ++;
		if (CheckTimes >= 10){
			CheckTimes = 0;
		}
		if (CheckTimes == 0){
			GameObject player_f = GetFarPlayer();
			if (ProduceNow && (IsProduce == false)){
				if (GetEnemyNum() <= 1){
					ProduceNow = false;
				}
			}
			if ((player_f != null) && (ProduceNow == false)){
				if (player_f.transform.position.x >= init.MapEnd.transform.position.x - 1000){
					GameTime = 20 + ProduceTimes*30;
					ProduceTimes ++;
					// Wave n has n of each of the first two kinds, n-3 of the third from wave 4
					// and n-5 of the fourth from wave 6, all capped at 8. Wave 6 therefore gives
					// 6, 6, 3 and 1.
					ProduceNum[0] = ProduceTimes;
					ProduceNum[1] = ProduceTimes;
					if (ProduceTimes >= 4){
						ProduceNum[2] = ProduceTimes-3;
					}
					if (ProduceTimes >= 6){
						ProduceNum[3] = ProduceTimes-5;
					}
					for(int i=0;i<ProduceNum.Length;i++){
						if (ProduceNum[i] >= 8){
							ProduceNum[i] = 8;
						}
					}
					IsProduce = true;
					ProduceNow = true;
					ControlTime = Random.Range(0.1f,0.4f);
				}
			}
		}

		if (GameTime >= 20 + ProduceTimes*30){
			ProduceTimes ++;
			ProduceNum[0] = ProduceTimes;
			ProduceNum[1] = ProduceTimes;
			if (ProduceTimes >= 4){
				ProduceNum[2] = ProduceTimes-3;
			}
			if (ProduceTimes >= 6){
				ProduceNum[3] = ProduceTimes-5;
			}
			for(int i=0;i<ProduceNum.Length;i++){
				if (ProduceNum[i] >= 8){
					ProduceNum[i] = 8;
				}
			}
			IsProduce = true;
			ControlTime = Random.Range(0.1f,0.4f);
		}
		if (IsProduce){
			ProduceTime += Time.deltaTime;
			if (ProduceTime >= ControlTime){
				ProduceTime = 0;
				ControlTime = Random.Range(0.1f,0.4f);
				// The third bucket spawns ElvesPrefab[4] and the fourth spawns ElvesPrefab[3], so
				// bucket order and prefab order differ here.
				if (ProduceNum[0] > 0){
					ProduceNum[0] --;
					InitEnemy(init.ElvesPrefab[1]);
				}else if (ProduceNum[1] > 0){
					ProduceNum[1] --;
					InitEnemy(init.ElvesPrefab[2]);
				}else if (ProduceNum[2] > 0){
					ProduceNum[2] --;
					InitEnemy(init.ElvesPrefab[4]);
				}else if (ProduceNum[3] > 0){
					ProduceNum[3] --;
					InitEnemy(init.ElvesPrefab[3]);
				}
				if ((ProduceNum[0] == 0) && (ProduceNum[1] == 0) && (ProduceNum[2] == 0) &&(ProduceNum[3] == 0)){
					IsProduce = false;
				}
			}
		}
	}
	
	/// <summary>
	/// 教学关数13电脑专属
	/// </summary>
	void ProduceEnemyLevel13()
	{
		// Timed waves only, from 15 s every 30 s, with no forced trigger. Wave 1 sends one unit of
		// the second kind, waves 2 and 3 one of the first, waves 4 to 7 one of each, and later
		// waves one of the first and two of the second.
		if (GameTime >= 15 + ProduceTimes*30){
			ProduceTimes ++;
			if (ProduceTimes <= 1){
				ProduceNum[1] = 1;
			}else if (ProduceTimes <= 3){
				ProduceNum[0] = 1;
			}else if (ProduceTimes <= 7){
				ProduceNum[0] = 1;
				ProduceNum[1] = 1;
			}else{
				ProduceNum[0] = 1;
				ProduceNum[1] = 2;
			}
			IsProduce = true;
			ControlTime = Random.Range(0.1f,0.4f);
		}
		if (IsProduce){
			ProduceTime += Time.deltaTime;
			if (ProduceTime >= ControlTime){
				ProduceTime = 0;
				ControlTime = Random.Range(0.1f,0.4f);
				if (ProduceNum[0] > 0){
					ProduceNum[0] --;
					InitEnemy(init.OrcsPrefab[1]);
				}else if (ProduceNum[1] > 0){
					ProduceNum[1] --;
					InitEnemy(init.OrcsPrefab[2]);
				}
				if ((ProduceNum[0] == 0) && (ProduceNum[1] == 0)){
					IsProduce = false;
				}
			}
		}
	}
	
	/// <summary>
	/// 教学关卡14电脑专属
	/// </summary>
	void ProduceEnemyLevel14()
	{
		// These two checks move the tutorial script variable from 0 to 1 at 26 s and from 1 to 2
		// at 46 s. Because the 46 s check runs first, the variable never jumps from 0 to 2 in a
		// single frame.
		if (GameTime >= 46 && GUIControler.GameSelectLevel == 14){
			if (ScriptGlobleDate.Script_LocalSystemVariates[4] == 1){
				ScriptGlobleDate.Script_LocalSystemVariates[4] = 2;
			}
		}
		if (GameTime >= 26 && GUIControler.GameSelectLevel == 14){
			if (ScriptGlobleDate.Script_LocalSystemVariates[4] == 0){
				ScriptGlobleDate.Script_LocalSystemVariates[4] = 1;
			}
		}
		// Waves from 25 s every 20 s place 5 + 2n units at once, capped at 20, spread from x 2000
		// over 2800 units. The spacing uses integer division: wave 1 has 7 units 400 apart (x 2000
		// to 4400), and wave 3 has 11 units 254 apart.
		if (GameTime >= 25 + ProduceTimes*20){
			ProduceTimes ++;
			ProduceNum[0] = 5 + ProduceTimes*2;
			if (ProduceNum[0] >= 20){
				ProduceNum[0] = 20;
			}
			IsProduce = true;
		}
		if (IsProduce){
			// All units of the wave spawn in the same frame through the positioned InitEnemy
			// overload, with a random y offset of up to 20 either way.
			for(int i=0;i<ProduceNum[0];i++){
				float dis = 2800/ProduceNum[0];
				InitEnemy(init.OrcsSkull,CTools.getVector3(2000 + dis*i,-80 + Random.Range(-20f,20f),0));
			}
			IsProduce = false;
		}
	}
	
	/// <summary>
	/// 教学关卡15电脑专属
	/// </summary>
	void ProduceEnemyLevel15()
	{
		// Elves waves from 40 s every 20 s, with the forced trigger. Each wave has 2 of the first
		// kind plus n-2 of the second, so wave 2 has none of the second and wave 5 has three.
		// There is no cap.
		CheckTimes ++;
		if (CheckTimes >= 10){
			CheckTimes = 0;
		}
		if (CheckTimes == 0){
			GameObject player_f = GetFarPlayer();
			if (ProduceNow && (IsProduce == false)){
				if (GetEnemyNum() <= 1){
					ProduceNow = false;
				}
			}
			if ((player_f != null) && (ProduceNow == false)){
				if (player_f.transform.position.x >= init.MapEnd.transform.position.x - 1000){
					GameTime = 40 + ProduceTimes*20;
					ProduceTimes ++;
					if (ProduceTimes == 1){
						ProduceNum[0] = 2;
					}else{
						ProduceNum[0] = 2;
						ProduceNum[1] = ProduceTimes-2;
					}
					IsProduce = true;
					ProduceNow = true;
					ControlTime = Random.Range(0.1f,0.4f);
				}
			}
		}

		if (GameTime >= 40 + ProduceTimes*20){
			ProduceTimes ++;
			if (ProduceTimes == 1){
				ProduceNum[0] = 2;
			}else{
				ProduceNum[0] = 2;
				ProduceNum[1] = ProduceTimes-2;
			}
			IsProduce = true;
			ControlTime = Random.Range(0.1f,0.4f);
		}
		if (IsProduce){
			ProduceTime += Time.deltaTime;
			if (ProduceTime >= ControlTime){
				ProduceTime = 0;
				ControlTime = Random.Range(0.1f,0.4f);
				if (ProduceNum[0] > 0){
					ProduceNum[0] --;
					InitEnemy(init.ElvesPrefab[1]);
				}else if (ProduceNum[1] > 0){
					ProduceNum[1] --;
					InitEnemy(init.ElvesPrefab[2]);
				}
				if ((ProduceNum[0] == 0) && (ProduceNum[1] == 0)){
					IsProduce = false;
				}
			}
		}
	}
	
	/// <summary>
	/// 教学关卡19电脑专属
	/// </summary>
	void ProduceEnemyLevel19()
	{
		// Human waves from 35 s every 30 s, with the forced trigger. Wave n has n of the first
		// kind, n-1 of the second from wave 2, n-4 of the third from wave 5 and n-7 of the fourth
		// from wave 8, each capped at 7. Wave 9 gives 7, 7, 5 and 2.
		CheckTimes ++;
		if (CheckTimes >= 10){
			CheckTimes = 0;
		}
		if (CheckTimes == 0){
			GameObject player_f = GetFarPlayer();
			if (ProduceNow && (IsProduce == false)){
				if (GetEnemyNum() <= 1){
					ProduceNow = false;
				}
			}
			if ((player_f != null) && (ProduceNow == false)){
				if (player_f.transform.position.x >= init.MapEnd.transform.position.x - 1000){
					GameTime = 35 + ProduceTimes*30;
					ProduceTimes ++;
					ProduceNum[0] = ProduceTimes;
					if (ProduceTimes >= 2){
						ProduceNum[1] = ProduceTimes-1;
					}
					if (ProduceTimes >= 5){
						ProduceNum[2] = ProduceTimes-4;
					}
					if (ProduceTimes >= 8){
						ProduceNum[3] = ProduceTimes-7;
					}
					for(int i=0;i<ProduceNum.Length;i++){
						if (ProduceNum[i] >= 7){
							ProduceNum[i] = 7;
						}
					}
					IsProduce = true;
					ProduceNow = true;
					ControlTime = Random.Range(0.1f,0.4f);
				}
			}
		}

		if (GameTime >= 35 + ProduceTimes*30){
			ProduceTimes ++;
			ProduceNum[0] = ProduceTimes;
			if (ProduceTimes >= 2){
				ProduceNum[1] = ProduceTimes-1;
			}
			if (ProduceTimes >= 5){
				ProduceNum[2] = ProduceTimes-4;
			}
			if (ProduceTimes >= 8){
				ProduceNum[3] = ProduceTimes-7;
			}
			for(int i=0;i<ProduceNum.Length;i++){
				if (ProduceNum[i] >= 7){
					ProduceNum[i] = 7;
				}
			}
			IsProduce = true;
			ControlTime = Random.Range(0.1f,0.4f);
		}
		if (IsProduce){
			ProduceTime += Time.deltaTime;
			if (ProduceTime >= ControlTime){
				ProduceTime = 0;
				ControlTime = Random.Range(0.1f,0.4f);
				if (ProduceNum[0] > 0){
					ProduceNum[0] --;
					InitEnemy(init.HumanPrefab[1]);
				}else if (ProduceNum[1] > 0){
					ProduceNum[1] --;
					InitEnemy(init.HumanPrefab[2]);
				}else if (ProduceNum[2] > 0){
					ProduceNum[2] --;
					InitEnemy(init.HumanPrefab[3]);
				}else if (ProduceNum[3] > 0){
					ProduceNum[3] --;
					InitEnemy(init.HumanPrefab[4]);
				}
				if ((ProduceNum[0] == 0) && (ProduceNum[1] == 0)&& (ProduceNum[2] == 0) && (ProduceNum[3] == 0)){
					IsProduce = false;
				}
			}
		}
	}
	
	/// <summary>
	/// 教学关卡25决战兽人总旗统帅
	/// </summary>
	void ProduceEnemyLevel25()
	{
		// Human waves from 30 s every 30 s, with the forced trigger, in three fixed sizes: 5, 1
		// and 1 through wave 10; then 6, 2, 2 and 2 through wave 20; then 7, 3, 3 and 3.
		CheckTimes ++;
		if (CheckTimes >= 10){
			CheckTimes = 0;
		}
		if (CheckTimes == 0){
			GameObject player_f = GetFarPlayer();
			if (ProduceNow && (IsProduce == false)){
				if (GetEnemyNum() <= 1){
					ProduceNow = false;
				}
			}
			if ((player_f != null) && (ProduceNow == false)){
				if (player_f.transform.position.x >= init.MapEnd.transform.position.x - 1000){
					GameTime = 30 + ProduceTimes*30;
					ProduceTimes ++;
					if (ProduceTimes <= 10){
						ProduceNum[0] = 5;
						ProduceNum[1] = 1;
						ProduceNum[2] = 1;
					}else if (ProduceTimes <= 20){
						ProduceNum[0] = 6;
						ProduceNum[1] = 2;
						ProduceNum[2] = 2;
						ProduceNum[3] = 2;
					}else{
						ProduceNum[0] = 7;
						ProduceNum[1] = 3;
						ProduceNum[2] = 3;
						ProduceNum[3] = 3;
					}
					IsProduce = true;
					ProduceNow = true;
					ControlTime = Random.Range(0.1f,0.4f);
				}
			}
		}

		if (GameTime >= 30 + ProduceTimes*30){
			ProduceTimes ++;
			if (ProduceTimes <= 10){
				ProduceNum[0] = 5;
				ProduceNum[1] = 1;
				ProduceNum[2] = 1;
			}else if (ProduceTimes <= 20){
				ProduceNum[0] = 6;
				ProduceNum[1] = 2;
				ProduceNum[2] = 2;
				ProduceNum[3] = 2;
			}else{
				ProduceNum[0] = 7;
				ProduceNum[1] = 3;
				ProduceNum[2] = 3;
				ProduceNum[3] = 3;
			}
			IsProduce = true;
			ControlTime = Random.Range(0.1f,0.4f);
		}
		if (IsProduce){
			ProduceTime += Time.deltaTime;
			if (ProduceTime >= ControlTime){
				ProduceTime = 0;
				ControlTime = Random.Range(0.1f,0.4f);
				if (ProduceNum[0] > 0){
					ProduceNum[0] --;
					InitEnemy(init.HumanPrefab[1]);
				}else if (ProduceNum[1] > 0){
					ProduceNum[1] --;
					InitEnemy(init.HumanPrefab[2]);
				}else if (ProduceNum[2] > 0){
					ProduceNum[2] --;
					InitEnemy(init.HumanPrefab[3]);
				}else if (ProduceNum[3] > 0){
					ProduceNum[3] --;
					InitEnemy(init.HumanPrefab[4]);
				}
				if ((ProduceNum[0] == 0) && (ProduceNum[1] == 0)&& (ProduceNum[2] == 0) && (ProduceNum[3] == 0)){
					IsProduce = false;
				}
			}
		}
	}
	
	/// <summary>
	/// 教学关卡27决战兽人当旗排长
	/// </summary>
	void ProduceEnemyLevel27()
	{
		// Main group: at most seven waves, at 10 s and then every 20 s, each placing 3 + 2n units
		// at once across 1900 units from x 600. Wave 1 puts 5 units 380 apart, from x 600 to 2120.
		if (ProduceTimes <= 6){
			if (GameTime >= 10 + ProduceTimes*20){
				ProduceTimes ++;
				ProduceNum[0] = 3 + ProduceTimes*2;
				IsProduce = true;
			}
		}
		if (IsProduce){
			for(int i=0;i<ProduceNum[0];i++){
				float dis = 1900/ProduceNum[0];
				InitEnemy(init.OrcsSkull,CTools.getVector3(600 + dis*i,-80 + Random.Range(-20f,20f),0));
			}
			IsProduce = false;
		}
		
		// Second group, only while the script variable is 1 on the easiest AI level. Its clock
		// starts on the first such frame and fires at 0 s, then every 12 s, placing 6 + n units
		// (at most 20) from x 4100. Its first wave is 7 units 271 apart.
		if ((ScriptGlobleDate.Script_LocalSystemVariates[4] == 1) && (GameManager.EnenmyAILevel == 0)){
			GameTimeLevel += Time.deltaTime;
			if (GameTimeLevel >= ProduceTimesLevel*12){
				ProduceTimesLevel ++;
				ProduceNum[1] = 6 + ProduceTimesLevel;
				IsProduceLevel = true;
				if (ProduceNum[1] >= 20){
					ProduceNum[1] = 20;
				}
			}
			if (IsProduceLevel){
				for(int i=0;i<ProduceNum[1];i++){
					float dis = 1900/ProduceNum[1];
					InitEnemy(init.OrcsSkull,CTools.getVector3(4100 + dis*i,-80 + Random.Range(-20f,20f),0));
				}
				IsProduceLevel = false;
			}
		}
	}
	
	/// <summary>
	/// 教学关卡29决战兽人总参长
	/// </summary>
	void ProduceEnemyLevel29()
	{
		// Elves waves from 30 s every 30 s, with the forced trigger. Bucket sizes follow level 19
		// (n, then n-1 from wave 2, n-4 from wave 5, n-7 from wave 8) but with a cap of 8, and the
		// unit kinds and their order match level 10.
		CheckTimes ++;
		if (CheckTimes >= 10){
			CheckTimes = 0;
		}
		if (CheckTimes == 0){
			GameObject player_f = GetFarPlayer();
			if (ProduceNow && (IsProduce == false)){
				if (GetEnemyNum() <= 1){
					ProduceNow = false;
				}
			}
			if ((player_f != null) && (ProduceNow == false)){
				if (player_f.transform.position.x >= init.MapEnd.transform.position.x - 1000){
					GameTime = 30 + ProduceTimes*30;
					ProduceTimes ++;
					ProduceNum[0] = ProduceTimes;
					if (ProduceTimes >= 2){
						ProduceNum[1] = ProduceTimes-1;
					}
					if (ProduceTimes >= 5){
						ProduceNum[2] = ProduceTimes-4;
					}
					if (ProduceTimes >= 8){
						ProduceNum[3] = ProduceTimes-7;
					}
					for(int i=0;i<ProduceNum.Length;i++){
						if (ProduceNum[i] >= 8){
							ProduceNum[i] = 8;
						}
					}
					IsProduce = true;
					ProduceNow = true;
					ControlTime = Random.Range(0.1f,0.4f);
				}
			}
		}

		if (GameTime >= 30 + ProduceTimes*30){
			ProduceTimes ++;
			ProduceNum[0] = ProduceTimes;
			if (ProduceTimes >= 2){
				ProduceNum[1] = ProduceTimes-1;
			}
			if (ProduceTimes >= 5){
				ProduceNum[2] = ProduceTimes-4;
			}
			if (ProduceTimes >= 8){
				ProduceNum[3] = ProduceTimes-7;
			}
			for(int i=0;i<ProduceNum.Length;i++){
				if (ProduceNum[i] >= 8){
					ProduceNum[i] = 8;
				}
			}
			IsProduce = true;
			ControlTime = Random.Range(0.1f,0.4f);
		}
		if (IsProduce){
			ProduceTime += Time.deltaTime;
			if (ProduceTime >= ControlTime){
				ProduceTime = 0;
				ControlTime = Random.Range(0.1f,0.4f);
				if (ProduceNum[0] > 0){
					ProduceNum[0] --;
					InitEnemy(init.ElvesPrefab[1]);
				}else if (ProduceNum[1] > 0){
					ProduceNum[1] --;
					InitEnemy(init.ElvesPrefab[2]);
				}else if (ProduceNum[2] > 0){
					ProduceNum[2] --;
					InitEnemy(init.ElvesPrefab[4]);
				}else if (ProduceNum[3] > 0){
					ProduceNum[3] --;
					InitEnemy(init.ElvesPrefab[3]);
				}
				if ((ProduceNum[0] == 0) && (ProduceNum[1] == 0) && (ProduceNum[2] == 0) &&(ProduceNum[3] == 0)){
					IsProduce = false;
				}
			}
		}
	}
	#endregion
	
	/// <summary>
	/// 电脑生产兵
	/// </summary>
	void InitEnemy(GameObject Cobject){
		// Spawns a computer-side unit at the prefab's own position, sends it the current path,
		// counts it in GameOver.enemyProduce and starts the skill timers. The level routines use
		// it, and the race build paths repeat most of these steps inline.
		GameObject mod;
		EnemyAI enemyAI;
		mod = (GameObject)Instantiate(Cobject);
		enemyAI = mod.GetComponent<EnemyAI>();
		mod.transform.parent = init.GameParentPanel;
		// GetFarEnemy, GetEnemyNum and the skill target scans recognise computer units by froceID
		// 1. Every computer spawn sets dir to 0 alongside it.
		enemyAI.froceID = 1;
		enemyAI.dir = 0;
		setpath[0] = init.selectpath;		
		setpath[1] = init.startpath;
		setpath[2] = init.endpath;
		GameOver.enemyProduce ++;
		// The first unit spawned this way lets the AutoRelease methods start counting, so scripted
		// levels get skills without a melee or ranged build.
		StartSkill = true;
		mod.SendMessage("changepath",setpath);
	}
	
	/// <summary>
	/// 电脑专属生成兵
	/// </summary>
	void InitEnemy(GameObject Cobject,Vector3 localPosition){
		// Works like the overload above, but places the unit at the given world position and
		// clears IsInitPath, as ProduceEnemy does for units spawned at this object. Assigning
		// transform.parent afterwards keeps that world position.
		GameObject mod;
		EnemyAI enemyAI;
		mod = (GameObject)Instantiate(Cobject);
		mod.transform.position = localPosition;
		enemyAI = mod.GetComponent<EnemyAI>();
		mod.transform.parent = init.GameParentPanel;
		enemyAI.IsInitPath = false;
		enemyAI.froceID = 1;
		enemyAI.dir = 0;
		setpath[0] = init.selectpath;		
		setpath[1] = init.startpath;
		setpath[2] = init.endpath;
		GameOver.enemyProduce ++;
		StartSkill = true;
		mod.SendMessage("changepath",setpath);
	}

	
	/// <summary>
	/// 科技时间计算函数
	/// </summary>
	void TimeControl()
	{
		// Counts every slot's timer down by frame time scaled by EnemyAI.gamespeed and clamps it
		// at 0. When a timer ends on a slot below the last, a researched slot (2) becomes ready
		// (3) and the next slot, if locked (0), becomes purchasable (1). The last slot only has
		// its timer clamped.
		for(int i=0;i<now_time.Length;i++)
		{
			if(now_time[i]>0)
			{
				now_time[i]-= Time.deltaTime*EnemyAI.gamespeed;
				if(now_time[i]<=0)
				{
					now_time[i] = 0;
					// For humans, for example, melee research ending at slot 1 makes melee ready
					// and opens slot 2.
					if(i+1<now_time.Length)
					{
						if(skillunlock[i]==2)
							skillunlock[i] = 3;
						if(skillunlock[i+1]==0)
							skillunlock[i+1] = 1;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// 自动出兵阶段判断
	/// </summary>
	void AutoCreateStype()
	{
		//结算上一轮生产兵数量
		if(ProduceEnemyID == CreateStype){
			// Streak bookkeeping uses the category just served, before a new one is drawn. If a
			// streak starts with melee (ID 1, count 0), serving ranged and then melee raises the
			// count to 2; serving a peasant next restarts it at 0 under ID 0.
			ProduceEnemyNum ++;
		}else if(ProduceEnemyID == 1 && CreateStype == 2 || ProduceEnemyID == 2 && CreateStype == 1){
			ProduceEnemyNum ++;
		}
		else{
			ProduceEnemyID = CreateStype;
			ProduceEnemyNum = 0;
		}
		
		// The early stage ends when init.EnemypeasantNum equals 10 at a draw, and the mid stage
		// ends once GameTime reaches GameLaterTime. These checks run only when a new category is
		// drawn.
		if(CurStage == 0 && init.EnemypeasantNum == 10){
			CurStage = 1;
		}
		if(CurStage == 1 && GameTime >= GameLaterTime){
			CurStage = 2;
		}
		
		// While the player's most advanced unit is within 1500 of the map end's x, CurStage is 3
		// and build cooldowns drop by 4 s on AI level 0 or 2 s on level 1; on level 0 a 10 s
		// cooldown becomes 6 s. Level 2, already cut by 4 s at start, gets no extra cut. Leaving
		// the stage adds the same seconds back and restores the saved stage.
		GameObject player_f = GetFarPlayer();
		if(player_f != null){
			if(player_f.transform.position.x>=init.MapEnd.transform.position.x - 1500){
				if(CurStage!=3){
					PreStage = CurStage;
					CurStage = 3;
					if (GameManager.EnenmyAILevel == 0){
						CTools.ArrayAdd(max_maketime,-4);
					}else if (GameManager.EnenmyAILevel == 1){
						CTools.ArrayAdd(max_maketime,-2);
					}
				}
			}else{
				if(CurStage==3){
					if (GameManager.EnenmyAILevel == 0){
						CTools.ArrayAdd(max_maketime,4);
					}else if (GameManager.EnenmyAILevel == 1){
						CTools.ArrayAdd(max_maketime,2);
					}
					CurStage = PreStage;
					PreStage = -1;
				}
			}
		}else{
			// With no player unit on the field, the pressure stage also ends.
			if(CurStage==3){
				if (GameManager.EnenmyAILevel == 0){
					CTools.ArrayAdd(max_maketime,4);
				}else if (GameManager.EnenmyAILevel == 1){
					CTools.ArrayAdd(max_maketime,2);
				}
				CurStage = PreStage;
				PreStage = -1;
			}
		}
		
		// Random.Range with integer bounds excludes the upper bound, so rolls run from 0 to 100
		// inclusive and a threshold of 100 always passes.
		int rand = Random.Range(0,101);
		switch(CurStage){
		case 0://前期
			// After a peasant streak of 3 or more, a coin flip moves to melee or ranged. On the
			// melee side the choice stays peasant when EarlierStage[1] is 0, and ranged falls back
			// to melee when EarlierStage[2] is 0.
			if(rand <= EarlierStage[0]){
				CreateStype = 0;
				if (ProduceEnemyID == 0 && ProduceEnemyNum >=3){
					int _rand = Random.Range (0, 101);
					if(_rand<50){
						if(EarlierStage[1]>0){
							CreateStype = 1;
						}
					}else{
						if(EarlierStage[2]>0){
							CreateStype = 2;
						}else{
							CreateStype = 1;
						}
					}
				}
			}else if(rand > EarlierStage[0] && rand <= EarlierStage[1]){
				// A melee or ranged roll turns back into a peasant once the melee and ranged
				// streak reaches 4. With thresholds 40, 70, 90, 95 and 100, a roll of 55 picks
				// melee, 80 ranged, 93 type 3 and 97 type 4.
				CreateStype = 1;
				if(ProduceEnemyID == 1 || ProduceEnemyID == 2){
					if(ProduceEnemyNum >= 4){
						CreateStype = 0;
					}
				}
			}else if(rand > EarlierStage[1] && rand <= EarlierStage[2]){
				CreateStype = 2;
				if(ProduceEnemyID == 1 || ProduceEnemyID == 2){
					if(ProduceEnemyNum >= 4){
						CreateStype = 0;
					}
				}
			}else if(rand > EarlierStage[2] && rand <= EarlierStage[3]){
				CreateStype = 3;
			}else if(rand > EarlierStage[3] && rand <= EarlierStage[4]){
				CreateStype = 4;
			}else{
				CreateStype = 5;
			}
			
			break;
		case 1://中期
			// Mid and late stages roll twice. The first roll picks a peasant only while fewer than
			// 10 exist; otherwise a fresh roll against [1] to [4] picks a combat category, so a
			// full peasant count skips peasants entirely.
			if(rand <= MidStage[0] && init.EnemypeasantNum < 10){
				CreateStype = 0;
			}else{
				int rand2 = Random.Range(0,101);
				if(rand2 <= MidStage[1]){
					CreateStype = 1;
				}else if(rand2 > MidStage[1] && rand2 <= MidStage[2]){
					CreateStype = 2;
				}else if(rand2 > MidStage[2] && rand2 <= MidStage[3]){
					CreateStype = 3;
				}else if(rand2 > MidStage[3] && rand2 <= MidStage[4]){
					CreateStype = 4;
				}else{
					CreateStype = 5;
				}
			}
			
			break;
		case 2://后期
			if(rand <= LaterStage[0] && init.EnemypeasantNum < 10){
				CreateStype = 0;
			}else{
				int rand2 = Random.Range(0,101);
				if(rand2 <= LaterStage[1]){
					CreateStype = 1;
				}else if(rand2 > LaterStage[1] && rand2 <= LaterStage[2]){
					CreateStype = 2;
				}else if(rand2 > LaterStage[2] && rand2 <= LaterStage[3]){
					CreateStype = 3;
				}else if(rand2 > LaterStage[3] && rand2 <= LaterStage[4]){
					CreateStype = 4;
				}else{
					CreateStype = 5;
				}
			}
			
			break;
		// The pressure stage has no peasant band; the split follows the stage saved in PreStage.
		case 3:
			int rand3 = Random.Range(0,101);
			switch(PreStage){
				case 0://前期
					// From the early stage, a roll up to EarlierStage[1] + EarlierStage[0]/2 goes
					// to melee and the rest to ranged; for example, 70 + 40/2 gives a melee band
					// up to 90. When EarlierStage[1] is 0, the melee band leaves CreateStype as it
					// was.
					if(rand3 <= EarlierStage[1] + EarlierStage[0]/2){
						if(EarlierStage[1]>0){
							CreateStype = 1;
						}
					}else{
						if(EarlierStage[2]>0){
							CreateStype = 2;
						}else{
							CreateStype = 1;
						}
					}
					break;
				case 1://中期
					if(rand3 <= MidStage[1]){
						CreateStype = 1;
					}else if(rand3 > MidStage[1] && rand3 <= MidStage[2]){
						CreateStype = 2;
					}else if(rand3 > MidStage[2] && rand3 <= MidStage[3]){
						CreateStype = 3;
					}else if(rand3 > MidStage[3] && rand3 <= MidStage[4]){
						CreateStype = 4;
					}else{
						CreateStype = 5;
					}
					break;
				case 2://后期
					if(rand3 <= LaterStage[1]){
						CreateStype = 1;
					}else if(rand3 > LaterStage[1] && rand3 <= LaterStage[2]){
						CreateStype = 2;
					}else if(rand3 > LaterStage[2] && rand3 <= LaterStage[3]){
						CreateStype = 3;
					}else if(rand3 > LaterStage[3] && rand3 <= LaterStage[4]){
						CreateStype = 4;
					}else{
						CreateStype = 5;
					}
					break;
				}
			break;
		}
	}
	
	/// <summary>
	/// 自动释放科技技能
	/// </summary>
	void AutoReleaseHumanSkill()
	{
		// Three independent timers run once StartSkill is set. Each fires every SetSkill1Time,
		// SetSkill2Time or SetSkill3Time seconds and is reset first, so a skipped cast waits a
		// full interval. A cast needs only that the slot is not hidden (-1) and that CastleAI Mp
		// covers the slot's build price.
		if (StartSkill){
			StartSkillTime1 += Time.deltaTime;
			StartSkillTime2 += Time.deltaTime;
			StartSkillTime3 += Time.deltaTime;
			if (StartSkillTime1 >= SetSkill1Time){
				StartSkillTime1 =0 ;
				if(skillunlock[Human_SKILL1]!=-1)
				{
					if(castleAI.playerMp >= skillMakePrice[Human_SKILL1])
					{
						// GetFarEnemy gives the computer unit with the lowest x. Skill 1 then
						// looks at computer units no more than 600 beyond it and picks the living,
						// damaged one with the lowest current HP, so full-health units are never
						// targets.
						GameObject _target = GetFarEnemy();
						if(_target!=null){
							GameObject[] players =  GameObject.FindGameObjectsWithTag("Player");
							EnemyAI enemy_t = null;
							foreach(GameObject player in players){
								EnemyAI _enemy = player.GetComponent<EnemyAI>();
								if(_enemy.froceID == 1)
								{
									if(_enemy.EnemyID == 0 || _enemy.EnemyID == 1 || _enemy.EnemyID == 2 || _enemy.EnemyID == 3 || _enemy.EnemyID == 4)
									{
										if(player.transform.position.x - _target.transform.position.x <= 600)
										{
											if(enemy_t == null){
												if(_enemy.curHp < _enemy.maxHp && _enemy.curHp >0)
													enemy_t = _enemy;
											}else{
												if(enemy_t.curHp > _enemy.curHp && _enemy.curHp < _enemy.maxHp && _enemy.curHp >0)
													enemy_t = _enemy;
											}
										}
									}
								}
							}
							if(enemy_t!=null)
							{
								GameObject mod = null;
								// The spawned effect object is placed on the chosen unit and given
								// its target and SkillIndex 0. Mp is deducted only when a target
								// was found.
								mod = (GameObject)Instantiate(init.HumanPrefab[5]);
								mod.transform.position = enemy_t.gameObject.transform.position;
								castleAI.playerMp -= skillMakePrice[Human_SKILL1];
								PlayerSkillAI play_skill = mod.GetComponent<PlayerSkillAI>();
								play_skill.AttackTarget = enemy_t.gameObject;
								play_skill.SkillIndex = 0;
							}
						}
					}
				}
			}
			if (StartSkillTime2 >= SetSkill2Time){
				StartSkillTime2 =0 ;
				if(skillunlock[Human_SKILL2]!=-1)
				{
					if(castleAI.playerMp >= skillMakePrice[Human_SKILL2])
					{
						// Skill 2 looks at player units within 300 of that front unit's x, on
						// either side. It takes the first unit above half its maximum HP; a later
						// unit replaces it only when it has more current HP, a maximum at least as
						// high, and the current pick is above half the newcomer's maximum.
						GameObject _target = GetFarEnemy();
						if(_target!=null){
							GameObject[] players =  GameObject.FindGameObjectsWithTag("Player");
							EnemyAI enemy_t = null;
							foreach(GameObject player in players){
								EnemyAI _enemy = player.GetComponent<EnemyAI>();
								if(_enemy.froceID == 0)
								{
									if(_enemy.EnemyID == 0 || _enemy.EnemyID == 1 || _enemy.EnemyID == 2 || _enemy.EnemyID == 3 || _enemy.EnemyID == 4)
									{
										if(Mathf.Abs(_target.transform.position.x - player.transform.position.x) <= 300)
										{
											if(enemy_t == null){
												if(_enemy.curHp > _enemy.maxHp/2)
													enemy_t = _enemy;
											}else{
												if(enemy_t.curHp < _enemy.curHp && enemy_t.curHp > _enemy.maxHp/2 && enemy_t.maxHp <= _enemy.maxHp)
													enemy_t = _enemy;
											}
										}
									}
								}
							}
							if(enemy_t!=null)
							{
								GameObject mod = null;
								mod = (GameObject)Instantiate(init.HumanPrefab[6]);
								mod.transform.position = enemy_t.gameObject.transform.position;
								castleAI.playerMp -= skillMakePrice[Human_SKILL2];
								PlayerSkillAI play_skill = mod.GetComponent<PlayerSkillAI>();
								play_skill.AttackTarget = enemy_t.gameObject;
								play_skill.SkillIndex = 1;
							}
						}
					}
				}
			}
			if (StartSkillTime3 >= SetSkill3Time){
				StartSkillTime3 =0 ;
				if(skillunlock[Human_SKILL3]!=-1)
				{
					if(castleAI.playerMp >= skillMakePrice[Human_SKILL3])
					{
						GameObject _target = GetFarEnemy();
						if(_target!=null){
							// Skill 3 counts living player units whose x is at least the front
							// unit's x minus 300. With 3 or more, it drops the effect 150 to the
							// left of the front unit at z 1, with no target and froceId 1.
							GameObject[] players =  GameObject.FindGameObjectsWithTag("Player");
							int enemy_num = 0;
							foreach(GameObject player in players){
								EnemyAI _enemy = player.GetComponent<EnemyAI>();
								if(_enemy.froceID == 0)
								{
									if(_enemy.EnemyID == 0 || _enemy.EnemyID == 1 || _enemy.EnemyID == 2 || _enemy.EnemyID == 3 || _enemy.EnemyID == 4)
									{
										if(_target.transform.position.x - player.transform.position.x <= 300)
										{
											if(_enemy.curHp>0){
												enemy_num ++;
											}
										}
									}
								}
							}
							if(enemy_num>=3){
								GameObject mod = null;
								mod = (GameObject)Instantiate(init.HumanPrefab[7]);
								mod.transform.position = CTools.getVector3(_target.transform.position.x - 150, _target.transform.position.y,1);
								castleAI.playerMp -= skillMakePrice[Human_SKILL3];
								PlayerSkillAI play_skill = mod.GetComponent<PlayerSkillAI>();
								play_skill.SkillIndex = 2;
								play_skill.froceId = 1;
								
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// 返回地图最远离泉水最近的地方
	/// </summary>
	/// <returns>
	/// The far enemy.
	/// </returns>
	GameObject GetFarEnemy(){
		// Returns the computer unit with EnemyID 0 to 4 and the smallest x, alive or not. If there
		// is none, it returns the last computer EnemyID 6 object met in the scan, or null when
		// neither exists.
		GameObject[] enemys =  GameObject.FindGameObjectsWithTag("Player");
		GameObject _t = null;
		GameObject _t2 = null;
		foreach(GameObject player in enemys){
			EnemyAI _enemy = player.GetComponent<EnemyAI>();
			if(_enemy.froceID == 1)
			{
				if(_enemy.EnemyID == 0 || _enemy.EnemyID == 1 || _enemy.EnemyID == 2 || _enemy.EnemyID == 3 || _enemy.EnemyID == 4)
				{
					if(_t == null){
						_t = player;
					}else{
						if(_t.transform.position.x > player.transform.position.x){
							_t = player;
						}
					}
				}
			}
			if(_enemy.froceID == 1)
			{
				if(_enemy.EnemyID == 6){
					_t2 = player;
				}
			}
		}
		if(_t == null){
			_t = _t2;
		}
		return _t;
	}

	/// <summary>
	/// 场内电脑兵数量
	/// </summary>
	/// <returns>
	/// The enemy number.
	/// </returns>
	int GetEnemyNum()
	{
		// Counts living computer units with EnemyID 1 to 4; unlike the other scans, it leaves out
		// EnemyID 0. The forced-wave logic compares this count with 1.
		GameObject[] players =  GameObject.FindGameObjectsWithTag("Player");
		int _num = 0;
		foreach(GameObject player in players){
			EnemyAI _enemy = player.GetComponent<EnemyAI>();
			if(_enemy.froceID == 1 && _enemy.curHp > 0)
			{
				if (_enemy.EnemyID == 1 || _enemy.EnemyID == 2 || _enemy.EnemyID == 3 || _enemy.EnemyID == 4)
				{
					_num ++;
				}
			}
		}
		return _num;
	}

	/// <summary>
	/// 返回地图最靠近玩家泉水的单位
	/// </summary>
	/// <returns>
	/// The far player.
	/// </returns>
	GameObject GetFarPlayer()
	{
		// Returns the player unit (froceID 0) with EnemyID 0 to 4 and the largest x, or null when
		// the player has none. Its x, measured against the map end, decides forced waves (within
		// 1000) and the pressure stage (within 1500).
		GameObject[] players =  GameObject.FindGameObjectsWithTag("Player");
		GameObject _t = null;
		foreach(GameObject player in players){
			EnemyAI _enemy = player.GetComponent<EnemyAI>();
			if(_enemy.froceID == 0)
			{
				if(_enemy.EnemyID == 0 || _enemy.EnemyID == 1 || _enemy.EnemyID == 2 || _enemy.EnemyID == 3 || _enemy.EnemyID == 4)
				{
					if(_t == null){
						_t = player;
					}else{
						if(_t.transform.position.x < player.transform.position.x){
							_t = player;
						}
					}
				}
			}
		}
		return _t;
	}
	
	/// <summary>
	/// 生产塔
	/// </summary>
	/// <returns>
	/// The tower.
	/// </returns>
	/// <param name='Cobject'>
	/// Cobject.
	/// </param>
	bool ProduceTower(GameObject Cobject)
	{
		Vector3 _target;
		// The reference x is the front computer unit, or the map end when no computer unit exists.
		// Only tower slots at or beyond that x are candidates.
		GameObject _Parget = GetFarEnemy();
		if(_Parget != null){
			EnemyAI _e = _Parget.GetComponent<EnemyAI>();
			_target = _Parget.transform.position;
		}else{
			_target = init.MapEnd.transform.position;
		}
		GameObject[] myTower =  GameObject.FindGameObjectsWithTag("Tower");
		foreach(GameObject tower in myTower){
			TowerBaseControler tb = tower.GetComponent<TowerBaseControler>();
			// A slot qualifies when its renderer is visible and it holds no tower. Each qualifying
			// slot then has a 50% chance in scan order, so the method can return false even with
			// free slots. The first success builds the tower one unit lower in z, registers it on
			// the slot and returns true.
			if(tower.renderer.enabled && tb.TowerObject==null ){
				if(_target.x <= tower.transform.position.x && Random.Range(0,100)<50){
					GameObject mod = null;
					mod = (GameObject)Instantiate(Cobject);
					mod.transform.parent = init.GameParentPanel;
					mod.transform.position = CTools.getVector3(tower.transform.position.x,tower.transform.position.y,tower.transform.position.z-1);
					tb.TowerObject = mod;
					EnemyAI enemyAI = mod.GetComponent<EnemyAI>();
					enemyAI.froceID = 1;
					enemyAI.dir = 0;
					setpath[0] = init.selectpath;		
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					// Unlike InitEnemy, this does not count the spawn. Callers add to
					// GameOver.enemyProduce and init.EnemyTowerNum and charge gold only when it
					// returns true.
					enemyAI.SendMessage("changepath",setpath);
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	///  产生单位
	/// </summary>
	/// <param name='Cobject'>
	/// Cobject.
	/// </param>
	void ProduceEnemy(GameObject Cobject){
		GameObject mod;
		// Generic spawn, used for the second unit of the level 25 elves doubling. When a race
		// override is set, the unit appears at this object's position with IsInitPath cleared. It
		// does not set StartSkill.
		mod = (GameObject)Instantiate(Cobject);
		EnemyAI enemyAI = mod.GetComponent<EnemyAI>();
		mod.transform.parent = init.GameParentPanel;
		if(EnemySelectRace != -1){
			mod.transform.position = gameObject.transform.position;
			enemyAI.IsInitPath = false;
		}
		enemyAI.froceID = 1;
		enemyAI.dir = 0;
		setpath[0] = init.selectpath;		
		setpath[1] = init.startpath;
		setpath[2] = init.endpath;
		GameOver.enemyProduce ++;
		mod.SendMessage("changepath",setpath);
	}
	
	/// <summary>
	/// 自动产兵
	/// </summary>
	void AutoProduceHumanEnemy()
	{
		//科技
		switch (GameManager.EnenmyAILevel){
		// Passive tech purchases by AI level. Level 0 buys slot 9 from 600 s. Level 1 buys slot 9
		// from 600 s, then slot 10 from 900 s. Level 2 buys slots 9, 10 and 11 from 30, 60 and 90
		// s. Each purchase raises the matching CastleHumanSkill flag, marks the slot researching,
		// starts its timer and pays its price.
		case 0:
			if(GameTime >= 600 && skillunlock[Human_PassiveSkill1] == 1 && skillPrice[Human_PassiveSkill1] <= castleAI.playerGolds)
			{
				castleAI.CastleHumanSkill1 = true;
				skillunlock[Human_PassiveSkill1] = 2;
				now_time[Human_PassiveSkill1] = max_time[Human_PassiveSkill1];
				castleAI.playerGolds -= skillPrice[Human_PassiveSkill1];
			}
			break;;
		case 1:
			// The else-if chain considers a later passive only when the earlier one's time and
			// state test fails. While slot 9 is purchasable but unaffordable, slot 10 is not
			// tried.
			if(GameTime >= 600 && skillunlock[Human_PassiveSkill1] == 1){
				if(skillPrice[Human_PassiveSkill1] <= castleAI.playerGolds){
					castleAI.CastleHumanSkill1 = true;
					skillunlock[Human_PassiveSkill1] = 2;
					now_time[Human_PassiveSkill1] = max_time[Human_PassiveSkill1];
					castleAI.playerGolds -= skillPrice[Human_PassiveSkill1];
				}
			}else if(GameTime >= 900 && skillunlock[Human_PassiveSkill2] == 1 && skillPrice[Human_PassiveSkill2] <= castleAI.playerGolds)
			{
				castleAI.CastleHumanSkill2 = true;
				skillunlock[Human_PassiveSkill2] = 2;
				now_time[Human_PassiveSkill2] = max_time[Human_PassiveSkill2];
				castleAI.playerGolds -= skillPrice[Human_PassiveSkill2];
			}
			break;;
		case 2:
			if(GameTime >= 30 && skillunlock[Human_PassiveSkill1] == 1){
				if(skillPrice[Human_PassiveSkill1] <= castleAI.playerGolds){
					castleAI.CastleHumanSkill1 = true;
					skillunlock[Human_PassiveSkill1] = 2;
					now_time[Human_PassiveSkill1] = max_time[Human_PassiveSkill1];
					castleAI.playerGolds -= skillPrice[Human_PassiveSkill1];
				}
			}else if(GameTime >= 60 && skillunlock[Human_PassiveSkill2] == 1){
				if(skillPrice[Human_PassiveSkill2] <= castleAI.playerGolds){
					castleAI.CastleHumanSkill2 = true;
					skillunlock[Human_PassiveSkill2] = 2;
					now_time[Human_PassiveSkill2] = max_time[Human_PassiveSkill2];
					castleAI.playerGolds -= skillPrice[Human_PassiveSkill2];
				}
			}else if(GameTime >= 90 && skillunlock[Human_PassiveSkill3] == 1 && skillPrice[Human_PassiveSkill3] <= castleAI.playerGolds)
			{
				castleAI.CastleHumanSkill3 = true;
				skillunlock[Human_PassiveSkill3] = 2;
				now_time[Human_PassiveSkill3] = max_time[Human_PassiveSkill3];
				castleAI.playerGolds -= skillPrice[Human_PassiveSkill3];
			}
			break;;
		}
		
		//创兵
		switch (CreateStype){
			// A full peasant count or a hidden peasant slot draws a new category first. The switch
			// has already entered this case, so the code below still runs this frame, but both
			// conditions block a build.
			case 0:
				if(init.EnemypeasantNum == 10 || skillunlock[Human_Peasant] == -1){
					AutoCreateStype();
				}
				if(skillunlock[Human_Peasant]!=-1)
				{
					if(init.EnemypeasantNum<10)
					{
						// A peasant needs only a zero cooldown and enough gold; its slot is never
						// bought first. Building sets the cooldown from max_maketime and draws a
						// new category.
						if(now_time[Human_Peasant] == 0 && skillMakePrice[Human_Peasant] <= castleAI.playerGolds)
						{
							GameObject mod;
							EnemyAI enemyAI;
							mod = (GameObject)Instantiate(init.HumanPrefab[0]);
							enemyAI = mod.GetComponent<EnemyAI>();
							mod.transform.parent = init.GameParentPanel;
							if(EnemySelectRace != -1){
								mod.transform.position = gameObject.transform.position;
								enemyAI.IsInitPath = false;
							}
							enemyAI.froceID = 1;
							enemyAI.dir = 0;
							setpath[0] = init.selectpath;		
							setpath[1] = init.startpath;
							setpath[2] = init.endpath;
							GameOver.enemyProduce ++;
							mod.SendMessage("changepath",setpath);
							now_time[Human_Peasant] = max_maketime[Human_Peasant];
							castleAI.playerGolds -= skillMakePrice[Human_Peasant];
							AutoCreateStype();
						}
					}
				}
				break;
			case 1:
				// Melee draws again when its slot is hidden, or in the pressure stage when gold is
				// below its purchase price. In state 0 or 2 nothing else happens and the choice
				// stays, so the AI waits for TimeControl instead of drawing again.
				if(skillunlock[Human_NearEnemy] == -1){
					AutoCreateStype();
				}else if(CurStage==3 && skillPrice[Human_NearEnemy] > castleAI.playerGolds){
					AutoCreateStype();
				}
				if(skillunlock[Human_NearEnemy]!=-1)
				{
					// In state 1, it buys the research (state 2, timer set to max_time, gold paid)
					// and draws again. In state 3, it builds one unit at the build price and
					// restarts the build cooldown. Either step needs the slot's timer at 0.
					if(skillunlock[Human_NearEnemy] == 1 && now_time[Human_NearEnemy] == 0  && skillPrice[Human_NearEnemy] <= castleAI.playerGolds)
					{
						skillunlock[Human_NearEnemy] = 2;
						now_time[Human_NearEnemy] = max_time[Human_NearEnemy];
						castleAI.playerGolds -= skillPrice[Human_NearEnemy];
						AutoCreateStype();
					}else if(skillunlock[Human_NearEnemy] == 3 && now_time[Human_NearEnemy] == 0 && skillMakePrice[Human_NearEnemy] <= castleAI.playerGolds)
					{
						GameObject mod;
						EnemyAI enemyAI;
						mod = (GameObject)Instantiate(init.HumanPrefab[1]);
						enemyAI = mod.GetComponent<EnemyAI>();
						mod.transform.parent = init.GameParentPanel;
						if(EnemySelectRace != -1){
							mod.transform.position = gameObject.transform.position;
							enemyAI.IsInitPath = false;
						}
						enemyAI.froceID = 1;
						enemyAI.dir = 0;
						setpath[0] = init.selectpath;		
						setpath[1] = init.startpath;
						setpath[2] = init.endpath;
						GameOver.enemyProduce ++;
						mod.SendMessage("changepath",setpath);
						// Each build case raises its own tally on initGame: near for melee, far
						// for ranged, assist for type 3, large for type 4 and tower for towers.
						init.EnemyNearNum ++;
						now_time[Human_NearEnemy] = max_maketime[Human_NearEnemy];
						castleAI.playerGolds -= skillMakePrice[Human_NearEnemy];
						AutoCreateStype();
						// Melee and ranged builds also start the skill timers, as InitEnemy does.
						StartSkill = true;
					}
				}
				break;
			case 2:		
				if(skillunlock[Human_LongEnemy] == -1){
					AutoCreateStype();
				}else if(CurStage==3 && skillPrice[Human_LongEnemy] > castleAI.playerGolds){
					AutoCreateStype();
				}
				if(skillunlock[Human_LongEnemy]!=-1)
				{
					if(skillunlock[Human_LongEnemy] == 1 && now_time[Human_LongEnemy] == 0 && skillPrice[Human_LongEnemy] <= castleAI.playerGolds)
					{
						skillunlock[Human_LongEnemy] = 2;
						now_time[Human_LongEnemy] = max_time[Human_LongEnemy];
						castleAI.playerGolds -= skillPrice[Human_LongEnemy];
						AutoCreateStype();
					}else if(skillunlock[Human_LongEnemy] == 3 && now_time[Human_LongEnemy] == 0 && skillMakePrice[Human_LongEnemy] <= castleAI.playerGolds)
					{
						GameObject mod;
						EnemyAI enemyAI;
						mod = (GameObject)Instantiate(init.HumanPrefab[2]);
						enemyAI = mod.GetComponent<EnemyAI>();
						mod.transform.parent = init.GameParentPanel;
						if(EnemySelectRace != -1){
							mod.transform.position = gameObject.transform.position;
							enemyAI.IsInitPath = false;
						}
						enemyAI.froceID = 1;
						enemyAI.dir = 0;
						setpath[0] = init.selectpath;		
						setpath[1] = init.startpath;
						setpath[2] = init.endpath;
						GameOver.enemyProduce ++;
						mod.SendMessage("changepath",setpath);
						init.EnemyFarNum ++;
						now_time[Human_LongEnemy] = max_maketime[Human_LongEnemy];
						castleAI.playerGolds -= skillMakePrice[Human_LongEnemy];
						AutoCreateStype();
						StartSkill = true;
					}
				}
				break;
			
			case 3:
				// From type 3 on, a slot that is still locked (0) or hidden draws again at once
				// instead of waiting, unlike melee and ranged, which wait while locked.
				if(skillunlock[Human_Paladin] < 1 || (CurStage==3 && skillPrice[Human_Paladin] > castleAI.playerGolds)){
					AutoCreateStype();
				}
				if(skillunlock[Human_Paladin] == 1  && now_time[Human_Paladin] == 0 && skillPrice[Human_Paladin] <= castleAI.playerGolds)
				{
					skillunlock[Human_Paladin] = 2;
					now_time[Human_Paladin] = max_time[Human_Paladin];
					castleAI.playerGolds -= skillPrice[Human_Paladin];
					AutoCreateStype();
				}else if (skillunlock[Human_Paladin] == 3 && now_time[Human_Paladin] == 0 && skillMakePrice[Human_Paladin] <= castleAI.playerGolds)
				{
					GameObject mod;
					EnemyAI enemyAI;
					mod = (GameObject)Instantiate(init.HumanPrefab[3]);
					enemyAI = mod.GetComponent<EnemyAI>();
					mod.transform.parent = init.GameParentPanel;
					if(EnemySelectRace != -1){
						mod.transform.position = gameObject.transform.position;
						enemyAI.IsInitPath = false;
					}
					enemyAI.froceID = 1;
					enemyAI.dir = 0;
					setpath[0] = init.selectpath;		
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.enemyProduce ++;
					mod.SendMessage("changepath",setpath);
					init.EnemyAssistNum ++;
					now_time[Human_Paladin] = max_maketime[Human_Paladin];
					castleAI.playerGolds -= skillMakePrice[Human_Paladin];
					AutoCreateStype();
				}
				break;
			case 4:
				if(skillunlock[Human_Chariot] < 1 || (CurStage==3 && skillPrice[Human_Chariot] > castleAI.playerGolds)){
					AutoCreateStype();
				}
				if(skillunlock[Human_Chariot] == 1  && now_time[Human_Chariot] == 0  && skillPrice[Human_Chariot] <= castleAI.playerGolds)
				{
					skillunlock[Human_Chariot] = 2;
					now_time[Human_Chariot] = max_time[Human_Chariot];
					castleAI.playerGolds -= skillPrice[Human_Chariot];
					AutoCreateStype();
				}else if (skillunlock[Human_Chariot] == 3  && now_time[Human_Chariot] == 0 && skillMakePrice[Human_Chariot] <= castleAI.playerGolds)
				{
					GameObject mod;
					EnemyAI enemyAI;
					mod = (GameObject)Instantiate(init.HumanPrefab[4]);
					enemyAI = mod.GetComponent<EnemyAI>();
					mod.transform.parent = init.GameParentPanel;
					if(EnemySelectRace != -1){
						mod.transform.position = gameObject.transform.position;
						enemyAI.IsInitPath = false;
					}
					enemyAI.froceID = 1;
					enemyAI.dir = 0;
					setpath[0] = init.selectpath;		
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.enemyProduce ++;
					mod.SendMessage("changepath",setpath);
					init.EnemyLargeNum ++;
					now_time[Human_Chariot] = max_maketime[Human_Chariot];
					castleAI.playerGolds -= skillMakePrice[Human_Chariot];
					AutoCreateStype();
				}
				break;
			case 5:
				if(skillunlock[Human_Tower] < 1){
					AutoCreateStype();
				}
				if(skillunlock[Human_Tower]== 1 && now_time[Human_Tower] == 0  && skillPrice[Human_Tower] <= castleAI.playerGolds)
				{
					skillunlock[Human_Tower] = 2;
					now_time[Human_Tower] = max_time[Human_Tower];
					castleAI.playerGolds -= skillPrice[Human_Tower];
					AutoCreateStype();
				}else if(skillunlock[Human_Tower] == 3 && now_time[Human_Tower] == 0 && skillMakePrice[Human_Tower] <= castleAI.playerGolds)
				{
					// The tower case has no pressure-stage test. After a build attempt it draws
					// again whether or not ProduceTower found a slot, and the cooldown and gold
					// apply only on success.
					if(ProduceTower(init.HumanPrefab[8])==true)
					{
						GameOver.enemyProduce ++;
						init.EnemyTowerNum ++;
						now_time[Human_Tower] = max_maketime[Human_Tower];
						castleAI.playerGolds -= skillMakePrice[Human_Tower];
					}
					AutoCreateStype();
				}
				break;
		}
	}
	
	/// <summary>
	/// 自动释放精灵科技
	/// </summary>
	void AutoReleaseElvesSkill()
	{
		// Same timers and targeting as the human version: slot 3 casts on the most damaged
		// computer unit near the front, slot 5 uses the same damaged-ally choice, and slot 2 drops
		// an area effect when 3 or more player units are near. The effect prefabs and SkillIndex
		// values differ.
		if (StartSkill){
			StartSkillTime1 += Time.deltaTime;
			StartSkillTime2 += Time.deltaTime;
			StartSkillTime3 += Time.deltaTime;
			if (StartSkillTime1 >= SetSkill1Time){
				StartSkillTime1 =0 ;
				if(skillunlock[Elves_SkillInvincible]!=-1)
				{
					if(castleAI.playerMp >= skillMakePrice[Elves_SkillInvincible])
					{
						GameObject _target = GetFarEnemy();
						if(_target!=null){
							GameObject[] players =  GameObject.FindGameObjectsWithTag("Player");
							EnemyAI enemy_t = null;
							foreach(GameObject player in players){
								EnemyAI _enemy = player.GetComponent<EnemyAI>();
								if(_enemy.froceID == 1)
								{
									if(_enemy.EnemyID == 0 || _enemy.EnemyID == 1 || _enemy.EnemyID == 2 || _enemy.EnemyID == 3 || _enemy.EnemyID == 4)
									{
										if(player.transform.position.x - _target.transform.position.x <= 600)
										{
											if(enemy_t == null){
												if(_enemy.curHp < _enemy.maxHp && _enemy.curHp >0)
													enemy_t = _enemy;
											}else{
												if(enemy_t.curHp > _enemy.curHp && _enemy.curHp < _enemy.maxHp && _enemy.curHp >0)
													enemy_t = _enemy;
											}
										}
									}
								}
							}
							if(enemy_t!=null)
							{
								GameObject mod = null;
								mod = (GameObject)Instantiate(init.ElvesPrefab[5]);
								mod.transform.position = enemy_t.gameObject.transform.position;
								castleAI.playerMp -= skillMakePrice[Elves_SkillInvincible];
								PlayerSkillAI play_skill = mod.GetComponent<PlayerSkillAI>();
								play_skill.AttackTarget = enemy_t.gameObject;
								play_skill.SkillIndex = 3;
							}
						}
					}
				}
			}
			if (StartSkillTime2 >= SetSkill2Time){
				StartSkillTime2 =0 ;
				if(skillunlock[Elves_SkillCopy]!=-1)
				{
					if(castleAI.playerMp >= skillMakePrice[Elves_SkillCopy])
					{
						// Unlike the human second skill, this one targets a damaged computer unit,
						// chosen exactly as in the first skill.
						GameObject _target = GetFarEnemy();
						if(_target!=null){
							GameObject[] players =  GameObject.FindGameObjectsWithTag("Player");
							EnemyAI enemy_t = null;
							foreach(GameObject player in players){
								EnemyAI _enemy = player.GetComponent<EnemyAI>();
								if(_enemy.froceID == 1)
								{
									if(_enemy.EnemyID == 0 || _enemy.EnemyID == 1 || _enemy.EnemyID == 2 || _enemy.EnemyID == 3 || _enemy.EnemyID == 4)
									{
										if(player.transform.position.x - _target.transform.position.x <= 600)
										{
											if(enemy_t == null){
												if(_enemy.curHp < _enemy.maxHp && _enemy.curHp >0)
													enemy_t = _enemy;
											}else{
												if(enemy_t.curHp > _enemy.curHp && _enemy.curHp < _enemy.maxHp && _enemy.curHp >0)
													enemy_t = _enemy;
											}
										}
									}
								}
							}
							if(enemy_t!=null)
							{
								GameObject mod = null;
								mod = (GameObject)Instantiate(init.ElvesPrefab[6]);
								mod.transform.position = enemy_t.gameObject.transform.position;
								castleAI.playerMp -= skillMakePrice[Elves_SkillCopy];
								PlayerSkillAI play_skill = mod.GetComponent<PlayerSkillAI>();
								play_skill.AttackTarget = enemy_t.gameObject;
								play_skill.SkillIndex = 4;
							}
						}
					}
				}
			}
			if (StartSkillTime3 >= SetSkill3Time){
				StartSkillTime3 =0 ;
				if(skillunlock[Elves_SkillArrows]!=-1)
				{
					if(castleAI.playerMp >= skillMakePrice[Elves_SkillArrows])
					{
						GameObject _target = GetFarEnemy();
						if(_target!=null){
							GameObject[] players =  GameObject.FindGameObjectsWithTag("Player");
							int enemy_num = 0;
							foreach(GameObject player in players){
								EnemyAI _enemy = player.GetComponent<EnemyAI>();
								if(_enemy.froceID == 0)
								{
									if(_enemy.EnemyID == 0 || _enemy.EnemyID == 1 || _enemy.EnemyID == 2 || _enemy.EnemyID == 3 || _enemy.EnemyID == 4)
									{
										if(_target.transform.position.x - player.transform.position.x <= 300)
										{
											if(_enemy.curHp>0){
												enemy_num ++;
											}
										}
									}
								}
							}
							if(enemy_num>=3){
								GameObject mod = null;
								mod = (GameObject)Instantiate(init.ElvesPrefab[8]);
								mod.transform.position = CTools.getVector3(_target.transform.position.x - 150, _target.transform.position.y,1);
								castleAI.playerMp -= skillMakePrice[Elves_SkillArrows];
								PlayerSkillAI play_skill = mod.GetComponent<PlayerSkillAI>();
								play_skill.SkillIndex = 6;
								play_skill.froceId = 1;
							}
						}
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// 自动产兵
	/// </summary>
	void AutoProduceElvesEnemy()
	{
		// Elves production has no passive tech purchases and no pressure-stage check. Otherwise
		// each case follows the human pattern: buy when purchasable, build when ready.
		switch (CreateStype){
			case 0:
				if(init.EnemypeasantNum == 10 || skillunlock[Elves_Peasant] == -1){
					AutoCreateStype();
				}
				if(skillunlock[Elves_Peasant]!=-1)
				{
					if(init.EnemypeasantNum<10)
					{
						if(now_time[Elves_Peasant] == 0  && skillMakePrice[Elves_Peasant] <= castleAI.playerGolds)
						{
							GameObject mod;
							EnemyAI enemyAI;
							mod = (GameObject)Instantiate(init.ElvesPrefab[0]);
							enemyAI = mod.GetComponent<EnemyAI>();
							mod.transform.parent = init.GameParentPanel;
							if(EnemySelectRace != -1){
								mod.transform.position = gameObject.transform.position;
								enemyAI.IsInitPath = false;
							}
							enemyAI.froceID = 1;
							enemyAI.dir = 0;
							setpath[0] = init.selectpath;		
							setpath[1] = init.startpath;
							setpath[2] = init.endpath;
							GameOver.enemyProduce ++;
							mod.SendMessage("changepath",setpath);
							now_time[Elves_Peasant] = max_maketime[Elves_Peasant];
							castleAI.playerGolds -= skillMakePrice[Elves_Peasant];
							AutoCreateStype();
						}
					}
				}
				break;
			case 1:
				// A locked (0) melee slot neither buys nor draws again, so the category stays
				// until the slot opens.
				if(skillunlock[Elves_NearEnemy]==-1){
					AutoCreateStype();
				}
				if(skillunlock[Elves_NearEnemy]==1  && now_time[Elves_NearEnemy] == 0  && skillPrice[Elves_NearEnemy] <= castleAI.playerGolds)
				{
					skillunlock[Elves_NearEnemy] = 2;
					now_time[Elves_NearEnemy] = max_time[Elves_NearEnemy];
					castleAI.playerGolds -= skillPrice[Elves_NearEnemy];
					AutoCreateStype();
				}else if(skillunlock[Elves_NearEnemy]==3  && now_time[Elves_NearEnemy] == 0 && skillMakePrice[Elves_NearEnemy] <= castleAI.playerGolds)
				{
					GameObject mod;
					EnemyAI enemyAI;
					mod = (GameObject)Instantiate(init.ElvesPrefab[1]);
					enemyAI = mod.GetComponent<EnemyAI>();
					mod.transform.parent = init.GameParentPanel;
					if(EnemySelectRace != -1){
						mod.transform.position = gameObject.transform.position;
						enemyAI.IsInitPath = false;
					}
					enemyAI.froceID = 1;
					enemyAI.dir = 0;
					setpath[0] = init.selectpath;		
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.enemyProduce ++;
					mod.SendMessage("changepath",setpath);
					init.EnemyNearNum ++;
					now_time[Elves_NearEnemy] = max_maketime[Elves_NearEnemy];
					castleAI.playerGolds -= skillMakePrice[Elves_NearEnemy];
					AutoCreateStype();
					StartSkill = true;
				}				
				break;
				case 2:
				if(skillunlock[Elves_LongEnemy]==-1){
					AutoCreateStype();
				}
				if(skillunlock[Elves_LongEnemy] == 1   && now_time[Elves_LongEnemy] == 0 && skillPrice[Elves_LongEnemy] <= castleAI.playerGolds)
				{
					skillunlock[Elves_LongEnemy] = 2;
					now_time[Elves_LongEnemy] = max_time[Elves_LongEnemy];
					castleAI.playerGolds -= skillPrice[Elves_LongEnemy];
					AutoCreateStype();
				}else if (skillunlock[Elves_LongEnemy] == 3  && now_time[Elves_LongEnemy] == 0 && skillMakePrice[Elves_LongEnemy] <= castleAI.playerGolds)
				{
					GameObject mod;
					EnemyAI enemyAI;
					mod = (GameObject)Instantiate(init.ElvesPrefab[2]);
					enemyAI = mod.GetComponent<EnemyAI>();
					mod.transform.parent = init.GameParentPanel;
					if(EnemySelectRace != -1){
						mod.transform.position = gameObject.transform.position;
						enemyAI.IsInitPath = false;
					}
					enemyAI.froceID = 1;
					enemyAI.dir = 0;
					setpath[0] = init.selectpath;		
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.enemyProduce ++;
					mod.SendMessage("changepath",setpath);
					init.EnemyFarNum ++;
					now_time[Elves_LongEnemy] = max_maketime[Elves_LongEnemy];
					castleAI.playerGolds -= skillMakePrice[Elves_LongEnemy];
					AutoCreateStype();
					StartSkill = true;
				}				
				break;
				case 3:
				if(skillunlock[Elves_Druid] < 1){
					AutoCreateStype();
				}
				if(skillunlock[Elves_Druid] == 1  && now_time[Elves_Druid] == 0 && skillPrice[Elves_Druid] <= castleAI.playerGolds)
				{
					skillunlock[Elves_Druid] = 2;
					now_time[Elves_Druid] = max_time[Elves_Druid];
					castleAI.playerGolds -= skillPrice[Elves_Druid];
					AutoCreateStype();
				}else if (skillunlock[Elves_Druid] == 3 && now_time[Elves_Druid] == 0 && skillMakePrice[Elves_Druid] <= castleAI.playerGolds)
				{
					GameObject mod;
					EnemyAI enemyAI;
					mod = (GameObject)Instantiate(init.ElvesPrefab[3]);
					enemyAI = mod.GetComponent<EnemyAI>();
					mod.transform.parent = init.GameParentPanel;
					if(EnemySelectRace != -1){
						mod.transform.position = gameObject.transform.position;
						enemyAI.IsInitPath = false;
					}
					enemyAI.froceID = 1;
					enemyAI.dir = 0;
					setpath[0] = init.selectpath;		
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.enemyProduce ++;
					mod.SendMessage("changepath",setpath);
					// On level 25 each druid build brings a second druid through ProduceEnemy,
					// with no extra gold or cooldown, and EnemyAssistNum rises once for each of
					// the two.
					if(GUIControler.GameSelectLevel==25){
						ProduceEnemy(init.ElvesPrefab[3]);
						init.EnemyAssistNum ++;
					}
					init.EnemyAssistNum ++;
					now_time[Elves_Druid] = max_maketime[Elves_Druid];
					castleAI.playerGolds -= skillMakePrice[Elves_Druid];
					AutoCreateStype();
				}
				break;
				case 4:
				if(skillunlock[Elves_Panda] < 1){
					AutoCreateStype();
				}
				if(skillunlock[Elves_Panda]==1   && now_time[Elves_Panda] == 0 && skillPrice[Elves_Panda] <= castleAI.playerGolds)
				{
					skillunlock[Elves_Panda] = 2;
					now_time[Elves_Panda] = max_time[Elves_Panda];
					castleAI.playerGolds -= skillPrice[Elves_Panda];
					AutoCreateStype();
				}else if (skillunlock[Elves_Panda]==3 && now_time[Elves_Panda] == 0 && skillMakePrice[Elves_Panda] <= castleAI.playerGolds)
				{
					GameObject mod;
					EnemyAI enemyAI;
					mod = (GameObject)Instantiate(init.ElvesPrefab[4]);
					enemyAI = mod.GetComponent<EnemyAI>();
					mod.transform.parent = init.GameParentPanel;
					if(EnemySelectRace != -1){
						mod.transform.position = gameObject.transform.position;
						enemyAI.IsInitPath = false;
					}
					enemyAI.froceID = 1;
					enemyAI.dir = 0;
					setpath[0] = init.selectpath;		
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.enemyProduce ++;
					mod.SendMessage("changepath",setpath);
					init.EnemyLargeNum ++;
					// Level 25 doubles the panda the same way, again with one large-unit tally per
					// unit.
					if(GUIControler.GameSelectLevel==25){
						ProduceEnemy(init.ElvesPrefab[4]);
						init.EnemyLargeNum ++;
					}
					now_time[Elves_Panda] = max_maketime[Elves_Panda];
					castleAI.playerGolds -= skillMakePrice[Elves_Panda];
					AutoCreateStype();
				}
				break;
				case 5:
				if(skillunlock[Elves_Tower] < 1){
					AutoCreateStype();
				}
				if(skillunlock[Elves_Tower] == 1  && now_time[Elves_Tower] == 0  && skillPrice[Elves_Tower] <= castleAI.playerGolds)
				{
					skillunlock[Elves_Tower] = 2;
					now_time[Elves_Tower] = max_time[Elves_Tower];
					castleAI.playerGolds -= skillPrice[Elves_Tower];
					AutoCreateStype();
				}else if (skillunlock[Elves_Tower] == 3  && now_time[Elves_Tower] == 0 && skillMakePrice[Elves_Tower] <= castleAI.playerGolds)
				{
					if(ProduceTower(init.ElvesPrefab[9])==true)
					{
						GameOver.enemyProduce ++;
						init.EnemyTowerNum ++;
						now_time[Elves_Tower] = max_maketime[Elves_Tower];
						castleAI.playerGolds -= skillMakePrice[Elves_Tower];
					}
					AutoCreateStype();					
				}				
				break;
		}
	}

	/// <summary>
	/// 自动释放兽人科技
	/// </summary>
	void AutoReleaseOrcsSkill()
	{
		// Orc skills use the same timers: slot 8 casts on the most damaged computer unit, slot 6
		// acts on a healthy player unit, and slot 4 needs 3 or more player units near the front.
		if (StartSkill){
			StartSkillTime1 += Time.deltaTime;
			StartSkillTime2 += Time.deltaTime;
			StartSkillTime3 += Time.deltaTime;
			if (StartSkillTime1 >= SetSkill1Time){
				StartSkillTime1 =0 ;
				if(skillunlock[Orcs_SkillSacrifice]!=-1)
				{
					if(castleAI.playerMp >= skillMakePrice[Orcs_SkillSacrifice])
					{
						GameObject _target = GetFarEnemy();
						if(_target!=null){
							GameObject[] players =  GameObject.FindGameObjectsWithTag("Player");
							EnemyAI enemy_t = null;
							foreach(GameObject player in players){
								EnemyAI _enemy = player.GetComponent<EnemyAI>();
								if(_enemy.froceID == 1)
								{
									if(_enemy.EnemyID == 0 || _enemy.EnemyID == 1 || _enemy.EnemyID == 2 || _enemy.EnemyID == 3 || _enemy.EnemyID == 4)
									{
										if(player.transform.position.x - _target.transform.position.x <= 600)
										{
											if(enemy_t == null){
												if(_enemy.curHp < _enemy.maxHp && _enemy.curHp >0)
													enemy_t = _enemy;
											}else{
												if(enemy_t.curHp > _enemy.curHp && _enemy.curHp < _enemy.maxHp && _enemy.curHp >0)
													enemy_t = _enemy;
											}
										}
									}
								}
							}
							if(enemy_t!=null)
							{
								GameObject mod = null;
								mod = (GameObject)Instantiate(init.OrcsPrefab[5]);
								mod.transform.position = enemy_t.gameObject.transform.position;
								castleAI.playerMp -= skillMakePrice[Orcs_SkillSacrifice];
								PlayerSkillAI play_skill = mod.GetComponent<PlayerSkillAI>();
								play_skill.AttackTarget = enemy_t.gameObject;
								play_skill.SkillIndex = 7;
							}
						}
					}
				}
			}
			if (StartSkillTime2 >= SetSkill2Time){
				StartSkillTime2 =0 ;
				if(skillunlock[Orcs_SkillTrap]!=-1)
				{
					if(castleAI.playerMp >= skillMakePrice[Orcs_SkillTrap])
					{
						GameObject _target = GetFarEnemy();
						if(_target!=null){
							GameObject[] players =  GameObject.FindGameObjectsWithTag("Player");
							EnemyAI enemy_t = null;
							foreach(GameObject player in players){
								EnemyAI _enemy = player.GetComponent<EnemyAI>();
								if(_enemy.froceID == 0)
								{
									if(_enemy.EnemyID == 0 || _enemy.EnemyID == 1 || _enemy.EnemyID == 2 || _enemy.EnemyID == 3 || _enemy.EnemyID == 4)
									{
										if(Mathf.Abs(_target.transform.position.x - player.transform.position.x) <= 300)
										{
											if(enemy_t == null){
												if(_enemy.curHp > _enemy.maxHp/2)
													enemy_t = _enemy;
											}else{
												if(enemy_t.curHp < _enemy.curHp && enemy_t.curHp > _enemy.maxHp/2 && enemy_t.maxHp <= _enemy.maxHp)
													enemy_t = _enemy;
											}
										}
									}
								}
							}
							if(enemy_t!=null)
							{
								// The trap spawns no effect object. It turns on hurtObject[5] of
								// the chosen player unit, calls sethurt(6, 0) on that unit, and
								// sets the object's own EnemyAI to appear on the computer side
								// (froceID 1, dir 0). The Mp is paid before those calls.
								enemy_t.hurtObject[5].SetActiveRecursively(true);
								castleAI.playerMp -= skillMakePrice[Orcs_SkillTrap];
								enemy_t.sethurt(6,0);
								EnemyAI enemyAI;
								enemyAI = enemy_t.hurtObject[5].GetComponent<EnemyAI>();
								enemyAI.setappear();
								enemyAI.froceID = 1;
								enemyAI.dir = 0;
							}
						}
					}
				}
			}
			if (StartSkillTime3 >= SetSkill3Time){
				StartSkillTime3 =0 ;
				if(skillunlock[Orcs_SkillPoisonbomb]!=-1)
				{
					if(castleAI.playerMp >= skillMakePrice[Orcs_SkillPoisonbomb])
					{
						GameObject _target = GetFarEnemy();
						if(_target!=null){
							GameObject[] players =  GameObject.FindGameObjectsWithTag("Player");
							int enemy_num = 0;
							foreach(GameObject player in players){
								EnemyAI _enemy = player.GetComponent<EnemyAI>();
								if(_enemy.froceID == 0)
								{
									if(_enemy.EnemyID == 0 || _enemy.EnemyID == 1 || _enemy.EnemyID == 2 || _enemy.EnemyID == 3 || _enemy.EnemyID == 4)
									{
										if(_target.transform.position.x - player.transform.position.x <= 300)
										{
											if(_enemy.curHp>0){
												enemy_num ++;
											}
										}
									}
								}
							}
							if(enemy_num>=3){
								GameObject mod = null;
								mod = (GameObject)Instantiate(init.OrcsPrefab[7]);
								mod.transform.position = CTools.getVector3(_target.transform.position.x - 150, _target.transform.position.y,1);
								castleAI.playerMp -= skillMakePrice[Orcs_SkillPoisonbomb];
								PlayerSkillAI play_skill = mod.GetComponent<PlayerSkillAI>();
								play_skill.SkillIndex = 9;
								play_skill.froceId = 1;
								
							}
						}
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// 自动产兵
	/// </summary>
	void AutoProduceOrcsEnemy()
	{
		// Orc production mirrors the elves version, without the level 25 doubling. Category 3
		// builds the Witchdoctor from OrcsPrefab[4] and category 4 the Behemoth from
		// OrcsPrefab[3], so prefab order differs from slot order.
		switch (CreateStype){
			case 0:
				if(init.EnemypeasantNum == 10 || skillunlock[Orcs_Peasant] == -1){
					AutoCreateStype();
				}
				if(skillunlock[Orcs_Peasant]!=-1)
				{
					if(init.EnemypeasantNum<10)
					{
						if(now_time[Orcs_Peasant] == 0 && skillMakePrice[Orcs_Peasant] <= castleAI.playerGolds)
						{
							GameObject mod;
							EnemyAI enemyAI;
							mod = (GameObject)Instantiate(init.OrcsPrefab[0]);
							enemyAI = mod.GetComponent<EnemyAI>();
							mod.transform.parent = init.GameParentPanel;
							if(EnemySelectRace != -1){
								mod.transform.position = gameObject.transform.position;
								enemyAI.IsInitPath = false;
							}
							enemyAI.froceID = 1;
							enemyAI.dir = 0;
							setpath[0] = init.selectpath;		
							setpath[1] = init.startpath;
							setpath[2] = init.endpath;
							GameOver.enemyProduce ++;
							mod.SendMessage("changepath",setpath);
							now_time[Orcs_Peasant] = max_maketime[Orcs_Peasant];
							castleAI.playerGolds -= skillMakePrice[Orcs_Peasant];
							AutoCreateStype();
						}
					}
				}
				break;
			case 1:
				if(skillunlock[Orcs_NearEnemy]==-1){
					AutoCreateStype();
				}
				if(skillunlock[Orcs_NearEnemy]==1  && now_time[Orcs_NearEnemy] == 0  && skillPrice[Orcs_NearEnemy] <= castleAI.playerGolds)
				{
					skillunlock[Orcs_NearEnemy] = 2;
					now_time[Orcs_NearEnemy] = max_time[Orcs_NearEnemy];
					castleAI.playerGolds -= skillPrice[Orcs_NearEnemy];
					AutoCreateStype();
				}else if(skillunlock[Orcs_NearEnemy]==3  && now_time[Orcs_NearEnemy] == 0 && skillMakePrice[Orcs_NearEnemy] <= castleAI.playerGolds)
				{
					GameObject mod;
					EnemyAI enemyAI;
					mod = (GameObject)Instantiate(init.OrcsPrefab[1]);
					enemyAI = mod.GetComponent<EnemyAI>();
					mod.transform.parent = init.GameParentPanel;
					if(EnemySelectRace != -1){
						mod.transform.position = gameObject.transform.position;
						enemyAI.IsInitPath = false;
					}
					enemyAI.froceID = 1;
					enemyAI.dir = 0;
					setpath[0] = init.selectpath;		
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.enemyProduce ++;
					mod.SendMessage("changepath",setpath);
					init.EnemyNearNum ++;
					now_time[Orcs_NearEnemy] = max_maketime[Orcs_NearEnemy];
					castleAI.playerGolds -= skillMakePrice[Orcs_NearEnemy];
					AutoCreateStype();
					StartSkill = true;
				}				
				break;
			case 2:
				if(skillunlock[Orcs_LongEnemy]==-1){
					AutoCreateStype();
				}
				if(skillunlock[Orcs_LongEnemy]==1  && now_time[Orcs_LongEnemy] == 0 && skillPrice[Orcs_LongEnemy] <= castleAI.playerGolds)
				{
					skillunlock[Orcs_LongEnemy] = 2;
					now_time[Orcs_LongEnemy] = max_time[Orcs_LongEnemy];
					castleAI.playerGolds -= skillPrice[Orcs_LongEnemy];
					AutoCreateStype();
				}else if(skillunlock[Orcs_LongEnemy]==3 && now_time[Orcs_LongEnemy] == 0  && skillMakePrice[Orcs_LongEnemy] <= castleAI.playerGolds)
				{
					GameObject mod;
					EnemyAI enemyAI;
					mod = (GameObject)Instantiate(init.OrcsPrefab[2]);
					enemyAI = mod.GetComponent<EnemyAI>();
					mod.transform.parent = init.GameParentPanel;
					if(EnemySelectRace != -1){
						mod.transform.position = gameObject.transform.position;
						enemyAI.IsInitPath = false;
					}
					enemyAI.froceID = 1;
					enemyAI.dir = 0;
					setpath[0] = init.selectpath;		
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.enemyProduce ++;
					mod.SendMessage("changepath",setpath);
					init.EnemyFarNum ++;
					now_time[Orcs_LongEnemy] = max_maketime[Orcs_LongEnemy];
					castleAI.playerGolds -= skillMakePrice[Orcs_LongEnemy];
					AutoCreateStype();
					StartSkill = true;
				}				
				break;
				case 3:
				// A Witchdoctor slot that is still locked or hidden draws again at once. Its slot
				// 7 opens only after slot 6 finishes research, which this AI does not buy.
				if(skillunlock[Orcs_Witchdoctor] < 1){
					AutoCreateStype();
				}
				if(skillunlock[Orcs_Witchdoctor] == 1  && now_time[Orcs_Witchdoctor] == 0  && skillPrice[Orcs_Witchdoctor] <= castleAI.playerGolds)
				{
					skillunlock[Orcs_Witchdoctor] = 2;
					now_time[Orcs_Witchdoctor] = max_time[Orcs_Witchdoctor];
					castleAI.playerGolds -= skillPrice[Orcs_Witchdoctor];
					AutoCreateStype();
				}else if(skillunlock[Orcs_Witchdoctor] == 3  && now_time[Orcs_Witchdoctor] == 0 && skillMakePrice[Orcs_Witchdoctor] <= castleAI.playerGolds)
				{
					GameObject mod;
					EnemyAI enemyAI;
					mod = (GameObject)Instantiate(init.OrcsPrefab[4]);
					enemyAI = mod.GetComponent<EnemyAI>();
					mod.transform.parent = init.GameParentPanel;
					if(EnemySelectRace != -1){
						mod.transform.position = gameObject.transform.position;
						enemyAI.IsInitPath = false;
					}
					enemyAI.froceID = 1;
					enemyAI.dir = 0;
					setpath[0] = init.selectpath;		
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.enemyProduce ++;
					mod.SendMessage("changepath",setpath);
					init.EnemyAssistNum ++;
					now_time[Orcs_Witchdoctor] = max_maketime[Orcs_Witchdoctor];
					castleAI.playerGolds -= skillMakePrice[Orcs_Witchdoctor];
					AutoCreateStype();
				}
				break;
				case 4:
				if(skillunlock[Orcs_Behemoth] < 1){
					AutoCreateStype();
				}
				if(skillunlock[Orcs_Behemoth]==1  && now_time[Orcs_Behemoth] == 0  && skillPrice[Orcs_Behemoth] <= castleAI.playerGolds)
				{
					skillunlock[Orcs_Behemoth] = 2;
					now_time[Orcs_Behemoth] = max_time[Orcs_Behemoth];
					castleAI.playerGolds -= skillPrice[Orcs_Behemoth];
					AutoCreateStype();
				}else if(skillunlock[Orcs_Behemoth]==3  && now_time[Orcs_Behemoth] == 0 && skillMakePrice[Orcs_Behemoth] <= castleAI.playerGolds)
				{
					GameObject mod;
					EnemyAI enemyAI;
					mod = (GameObject)Instantiate(init.OrcsPrefab[3]);
					enemyAI = mod.GetComponent<EnemyAI>();
					mod.transform.parent = init.GameParentPanel;
					if(EnemySelectRace != -1){
						mod.transform.position = gameObject.transform.position;
						enemyAI.IsInitPath = false;
					}
					enemyAI.froceID = 1;
					enemyAI.dir = 0;
					setpath[0] = init.selectpath;		
					setpath[1] = init.startpath;
					setpath[2] = init.endpath;
					GameOver.enemyProduce ++;
					mod.SendMessage("changepath",setpath);
					init.EnemyLargeNum ++;
					now_time[Orcs_Behemoth] = max_maketime[Orcs_Behemoth];
					castleAI.playerGolds -= skillMakePrice[Orcs_Behemoth];
					AutoCreateStype();
				}
				break;
				case 5:
				if(skillunlock[Orcs_Tower] < 1){
					AutoCreateStype();
				}
				if(skillunlock[Orcs_Tower]==1   && now_time[Orcs_Tower] == 0 && skillPrice[Orcs_Tower] <= castleAI.playerGolds)
				{
					skillunlock[Orcs_Tower] = 2;
					now_time[Orcs_Tower] = max_time[Orcs_Tower];
					castleAI.playerGolds -= skillPrice[Orcs_Tower];
					AutoCreateStype();
				}else if (skillunlock[Orcs_Tower]==3 && now_time[Orcs_Tower] == 0 && skillMakePrice[Orcs_Tower] <= castleAI.playerGolds)
				{
					if(ProduceTower(init.OrcsPrefab[8])==true)
					{
						GameOver.enemyProduce ++;
						init.EnemyTowerNum ++;
						now_time[Orcs_Tower] = max_maketime[Orcs_Tower];
						castleAI.playerGolds -= skillMakePrice[Orcs_Tower];
					}
					AutoCreateStype();					
				}				
				break;
		}
	}
}
