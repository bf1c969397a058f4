/*
 * Decides each frame whether the battle is won or lost. When it is, it puts every unit in a win or
 * fail state and hands off to GameManager.ShowGamePass. Start caches the EnemyAI of both castles
 * and the GameManager on the main camera, then InitGameOver resets the static match statistics and
 * computes the reward. Update does nothing while paused, during scripts or teaching, or once
 * IsGameOver is set. Otherwise it adds to GameTime, advances tutorial script variables at time
 * thresholds, and tests the win rule chosen by GamePassStype together with the loss rule chosen by
 * GameOverStype.
 */
using UnityEngine;

public class GameOver : MonoBehaviour
{
    /// <summary>
    /// Reset to 0 and 10000 each match. Win type 6 compares the maximum with GamePassParameter and
    /// loss type 1 compares the minimum with GameOverParameter, so neither fires on these start
    /// values when GamePassParameter is positive and GameOverParameter is below 10000.
    /// </summary>
    public static float GamePassMaxDistance = 0f;
    public static float GamePassMinDistance = 10000f;

    public int GamePassStype;//0代表全灭对方，1代表待活时间
    /// <summary>
    /// Its meaning depends on GamePassStype: seconds to survive for 1, a playerGolds target for 2,
    /// a playerMp target for 3, a kill count for 5, a GamePassMaxDistance target for 6, and a
    /// PlayerTrapEnemyNum target for 7.
    /// </summary>
    public float GamePassParameter;
    /// <summary>
    /// Copied into the static PlayerTrapEnemyID when the match starts.
    /// </summary>
    public int GamePassParameter1;
    /// <summary>
    /// Target for win type 4: the match is won when this object is gone or its curHp is at 0 or
    /// below.
    /// </summary>
    public EnemyAI GamePassObject;
    public GameObject GameRunUI;
    /// <summary>
    /// Loss rule checked alongside the win rule. Type 1 loses once GamePassMinDistance drops to
    /// GameOverParameter, and type 2 when GameOverObject dies. Types 3 and 4 apply only to win type
    /// 6: 3 loses when no living group units remain, and 4 loses when GameOverParameter counts down
    /// to 0.
    /// </summary>
    public int GameOverStype;
    public float GameOverParameter;
    public EnemyAI GameOverObject;

    /// <summary>
    /// Each castle carries an EnemyAI, whose curHp is the castle health that the annihilation and
    /// defeat checks read.
    /// </summary>
    public CastleAI playercastle;
    public CastleAI enemycastle;

    public static bool GameOverIsWin;//true 表示玩家游戏胜利,false 表示玩家游戏失败

    /// <summary>
    /// Set through GameManager.ShowGamePass; once true, Update does nothing until InitGameOver runs
    /// again.
    /// </summary>
    public static bool IsGameOver = false;


    /// <summary>
    /// Static match statistics that GamePassControler shows on the result screen; this class only
    /// resets them, except GameTime, which it advances.
    /// </summary>
    public static int playerProduce;
    public static int playerkill;
    public static int enemyProduce;
    public static int enemykill;
    /// <summary>
    /// Seconds of unpaused play. The tutorial triggers, IsCobjectAllDie's 10-second grace period
    /// and the result screen all read it.
    /// </summary>
    public static float GameTime;
    /// <summary>
    /// Reward for this match, fixed once in InitGameOver and added to the player's gold by
    /// GamePassControler after a win.
    /// </summary>
    public static int GetCrystal;
    public static int PlayerTrapEnemyID;
    public static int PlayerTrapEnemyNum;

    /// <summary>
    /// Indexed by level minus 1, with levels 1 and below mapped to index 0. Entries 0 to 29 cover
    /// levels 1 to 30 and entries 30 to 35 cover levels 31 to 36.
    /// </summary>
    int[] LevelGolds ={2,4,6,8,10,12,14,16,18,20,
						  4,6,8,10,12,14,16,18,20,22,
						  6,8,10,12,14,16,18,20,22,24,
						  5,10,15,5,10,15};  //游戏胜利得到的金币数





    private EnemyAI playerEnemyAI;
    private EnemyAI enemyEnemyAI;
    private GameManager gameManager;

    void Start()
    {
        playerEnemyAI = playercastle.gameObject.GetComponent<EnemyAI>();
        enemyEnemyAI = enemycastle.gameObject.GetComponent<EnemyAI>();
        // GameManager is looked up on the main camera; every outcome below reaches ShowGamePass
        // through this reference.
        gameManager = Camera.mainCamera.GetComponent<GameManager>();
        InitGameOver();
    }

    void InitGameOver()
    {
        GameOver.GamePassMaxDistance = 0f;
        GameOver.GamePassMinDistance = 10000f;
        GameOver.IsGameOver = false;
        GameOver.GameOverIsWin = true;
        GameOver.playerProduce = 0;
        GameOver.playerkill = 0;
        GameOver.enemyProduce = 0;
        GameOver.enemykill = 0;
        GameOver.GameTime = 0;
        int a = GUIControler.GameSelectLevel - 1;
        if (a <= 0)
        {
            a = 0;
        }

        // Levels up to 30 pay nothing at AI level 0, the table value at AI level 1 and 2 more
        // above that. Example: level 12 at AI level 2 gives LevelGolds[11] = 6 plus 2, so 8.
        // Higher levels add 5 per AI level: level 33 at AI level 2 gives 15 + 10 = 25.
        if (GUIControler.GameSelectLevel <= 30)
        {
            if (GameManager.EnenmyAILevel == 0)
            {
                GameOver.GetCrystal = 0;
            }
            else if (GameManager.EnenmyAILevel == 1)
            {
                GameOver.GetCrystal = this.LevelGolds[a];
            }
            else
            {
                GameOver.GetCrystal = this.LevelGolds[a] + 2;
            }
        }
        else
        {
            GameOver.GetCrystal = this.LevelGolds[a] + 5 * GameManager.EnenmyAILevel;
        }
        // PlayerTrapEnemyNum starts at 0 and is compared with GamePassParameter by win type 7.
        GameOver.PlayerTrapEnemyID = this.GamePassParameter1;
        GameOver.PlayerTrapEnemyNum = 0;
    }

    void Update()  //消灭所有敌方将士
    {
        // Because of this early return, GameTime, the tutorial thresholds and the type 1 and 6
        // countdowns all measure unpaused play only.
        if (GameManager.isGamePause || ScriptGlobleDate.ScriptIsRunning || IsGameOver || PlayingGUIManager.IsInTeaching)
        {
            return;
        }
        GameTime += Time.deltaTime;

        #region 教学游戏，半帧教学使用
        // Each tutorial trigger advances variable 4 only from its expected value, so it fires once
        // even though later frames also pass the time test. Example: in level 5, after 20 seconds
        // variable 4 moves from 0 to 1.
        if (GameTime >= 35 && GUIControler.GameSelectLevel == 4 && ScriptGlobleDate.Script_LocalSystemVariates[4] == 0)
        {
            ScriptGlobleDate.Script_LocalSystemVariates[4] = 1;
        }
        if (GameTime >= 20 && GUIControler.GameSelectLevel == 5 && ScriptGlobleDate.Script_LocalSystemVariates[4] == 0)
        {
            ScriptGlobleDate.Script_LocalSystemVariates[4] = 1;
        }
        if (GameTime >= 30 && GUIControler.GameSelectLevel == 15 && ScriptGlobleDate.Script_LocalSystemVariates[4] == 0)
        {
            ScriptGlobleDate.Script_LocalSystemVariates[4] = 1;
        }
        if (GameTime >= 50 && GUIControler.GameSelectLevel == 16 && ScriptGlobleDate.Script_LocalSystemVariates[4] == 0)
        {
            ScriptGlobleDate.Script_LocalSystemVariates[4] = 1;
        }
        if (GameTime >= 100 && GUIControler.GameSelectLevel == 21 && ScriptGlobleDate.Script_LocalSystemVariates[4] == 1)
        {
            ScriptGlobleDate.Script_LocalSystemVariates[4] = 2;//21关最后让玩家点击提高建造速度的按钮
        }
        if (GameTime >= 50)
        {
            if (GUIControler.GameSelectLevel == 22 && ScriptGlobleDate.Script_LocalSystemVariates[4] == 0)
            {
                ScriptGlobleDate.Script_LocalSystemVariates[4] = 1;//22关，让玩家点击我方统领，把他派出去攻打敌方中军囤
            }
            // Level 25 moves script variable 0 from 1 to 2 after 50 seconds of play.
            if (GUIControler.GameSelectLevel == 25 && ScriptGlobleDate.Script_LocalSystemVariates[0] == 1)
            {
                ScriptGlobleDate.Script_LocalSystemVariates[0] = 2;
            }
        }
        #endregion

        // Each case tests its win rule first, then the GameOverStype loss rule, then whether the
        // player castle is destroyed; an inner break skips the remaining tests once an outcome is
        // shown. After any outcome, ShowGamePass sets IsGameOver, so later frames return at the
        // top.
        switch (this.GamePassStype)
        {
            case 0:
                {
                    // Type 0: the match is won when the enemy castle's EnemyAI is gone or at 0 hp
                    // or below.
                    if (this.enemyEnemyAI == null || this.enemyEnemyAI.curHp <= 0)
                    {
                        if (!GameManager.isGamePause)
                        {
                            GameOver.GameOverIsWin = true;
                            this.GameObjectShowPass(true);
                            this.gameManager.ShowGamePass();
                            break;
                        }
                    }
                    if (ScriptGlobleDate.Script_LocalSystemVariates[1] == 2)//剧情要求的失败
                    {
                        GameOver.GameOverIsWin = false;
                        this.GameObjectShowPass(false);
                        this.gameManager.ShowGamePass();
                    }
                    else if (this.GameOverStype == 1 && GameOver.GamePassMinDistance <= this.GameOverParameter)
                    {
                        GameOver.GameOverIsWin = false;
                        this.GameObjectShowPass(false);
                        this.gameManager.ShowGamePass();
                    }
                    else
                    {
                        if (GameOverStype == 2)
                        {
                            if (this.GameOverObject == null || this.GameOverObject.curHp <= 0)
                            {
                                GameOver.GameOverIsWin = false;
                                this.GameObjectShowPass(false);
                                this.gameManager.ShowGamePass();
                                break;
                            }
                        }
                        // Losing the player castle ends the match as a defeat when no earlier test
                        // in the frame produced an outcome.
                        if (this.playerEnemyAI == null || this.playerEnemyAI.curHp <= 0)
                        {
                            if (!GameManager.isGamePause)
                            {
                                GameOver.GameOverIsWin = false;
                                this.GameObjectShowPass(false);
                                this.gameManager.ShowGamePass();
                            }
                        }
                    }
                    break;
                }
            case 1:
                {
                    // Type 1 counts GamePassParameter down by frame time and wins when it reaches
                    // 0. Example: 60 drops to about 59 after one second of unpaused play. The
                    // field itself is changed, so the remaining time lives on this component.
                    this.GamePassParameter -= Time.deltaTime;
                    if (this.GamePassParameter <= 0 && !GameManager.isGamePause)
                    {
                        GameOver.GameOverIsWin = true;
                        this.GameObjectShowPass(true);
                        this.gameManager.ShowGamePass();
                    }
                    else if (this.GameOverStype == 1 && GameOver.GamePassMinDistance <= this.GameOverParameter)
                    {
                        GameOver.GameOverIsWin = false;
                        this.GameObjectShowPass(false);
                        this.gameManager.ShowGamePass();
                    }
                    else
                    {
                        if (GameOverStype == 2)
                        {
                            if (this.GameOverObject == null || this.GameOverObject.curHp <= 0)
                            {
                                GameOver.GameOverIsWin = false;
                                this.GameObjectShowPass(false);
                                this.gameManager.ShowGamePass();
                                break;
                            }
                        }
                        if (this.playerEnemyAI == null || this.playerEnemyAI.curHp <= 0)
                        {
                            if (!GameManager.isGamePause)
                            {
                                GameOver.GameOverIsWin = false;
                                this.GameObjectShowPass(false);
                                this.gameManager.ShowGamePass();
                            }
                        }
                    }
                    break;
                }
            case 2:
                {
                    // Type 2: the match is won once the player castle's playerGolds reaches
                    // GamePassParameter. Destroying the enemy castle also wins, and it is checked
                    // before the player castle.
                    if (this.GamePassParameter <= this.playercastle.playerGolds && !GameManager.isGamePause)
                    {
                        GameOver.GameOverIsWin = true;
                        this.GameObjectShowPass(true);
                        this.gameManager.ShowGamePass();
                    }
                    else if (this.GameOverStype == 1 && GameOver.GamePassMinDistance <= this.GameOverParameter)
                    {
                        GameOver.GameOverIsWin = false;
                        this.GameObjectShowPass(false);
                        this.gameManager.ShowGamePass();
                    }
                    else
                    {
                        if (GameOverStype == 2)
                        {
                            if (this.GameOverObject == null || this.GameOverObject.curHp <= 0)
                            {
                                GameOver.GameOverIsWin = false;
                                this.GameObjectShowPass(false);
                                this.gameManager.ShowGamePass();
                                break;
                            }
                        }
                        if (this.enemyEnemyAI == null || this.enemyEnemyAI.curHp <= 0)
                        {
                            if (!GameManager.isGamePause)
                            {
                                GameOver.GameOverIsWin = true;
                                this.GameObjectShowPass(true);
                                this.gameManager.ShowGamePass();
                                break;
                            }
                        }
                        if (this.playerEnemyAI == null || this.playerEnemyAI.curHp <= 0)
                        {
                            if (!GameManager.isGamePause)
                            {
                                GameOver.GameOverIsWin = false;
                                this.GameObjectShowPass(false);
                                this.gameManager.ShowGamePass();
                            }
                        }
                    }
                    break;
                }
            case 3:
                {
                    // Type 3 follows type 2 but compares GamePassParameter with the player
                    // castle's playerMp.
                    if (this.GamePassParameter <= this.playercastle.playerMp && !GameManager.isGamePause)
                    {
                        GameOver.GameOverIsWin = true;
                        this.GameObjectShowPass(true);
                        this.gameManager.ShowGamePass();
                    }
                    else if (this.GameOverStype == 1 && GameOver.GamePassMinDistance <= this.GameOverParameter)
                    {
                        GameOver.GameOverIsWin = false;
                        this.GameObjectShowPass(false);
                        this.gameManager.ShowGamePass();
                    }
                    else
                    {
                        if (GameOverStype == 2)
                        {
                            if (this.GameOverObject == null || this.GameOverObject.curHp <= 0)
                            {
                                GameOver.GameOverIsWin = false;
                                this.GameObjectShowPass(false);
                                this.gameManager.ShowGamePass();
                                break;
                            }
                        }
                        if (this.enemyEnemyAI == null || this.enemyEnemyAI.curHp <= 0)
                        {
                            if (!GameManager.isGamePause)
                            {
                                GameOver.GameOverIsWin = true;
                                this.GameObjectShowPass(true);
                                this.gameManager.ShowGamePass();
                                break;
                            }
                        }
                        if (this.playerEnemyAI == null || this.playerEnemyAI.curHp <= 0)
                        {
                            if (!GameManager.isGamePause)
                            {
                                GameOver.GameOverIsWin = false;
                                this.GameObjectShowPass(false);
                                this.gameManager.ShowGamePass();
                            }
                        }
                    }
                    break;
                }
            case 4:
                {
                    // Type 4: the match is won only by destroying GamePassObject; the enemy castle
                    // is not tested in this case.
                    if (this.GamePassObject == null || this.GamePassObject.curHp <= 0)
                    {
                        if (!GameManager.isGamePause)
                        {
                            GameOver.GameOverIsWin = true;
                            this.GameObjectShowPass(true);
                            this.gameManager.ShowGamePass();
                            break;
                        }
                    }
                    if (this.GameOverStype == 1 && GameOver.GamePassMinDistance <= this.GameOverParameter)
                    {
                        GameOver.GameOverIsWin = false;
                        this.GameObjectShowPass(false);
                        this.gameManager.ShowGamePass();
                    }
                    else
                    {
                        if (GameOverStype == 2)
                        {
                            if (this.GameOverObject == null || this.GameOverObject.curHp <= 0)
                            {
                                GameOver.GameOverIsWin = false;
                                this.GameObjectShowPass(false);
                                this.gameManager.ShowGamePass();
                                break;
                            }
                        }
                        if (this.playerEnemyAI == null || this.playerEnemyAI.curHp <= 0)
                        {
                            if (!GameManager.isGamePause)
                            {
                                GameOver.GameOverIsWin = false;
                                this.GameObjectShowPass(false);
                                this.gameManager.ShowGamePass();
                            }
                        }
                    }
                    break;
                }
            case 5:
                {
                    // Type 5: the match is won at GamePassParameter player kills. In level 1 at
                    // script step 11 the match does not end: variable 1 is set to 1 on reaching
                    // the kills or to 2 on a loss, and this case repeats its tests every frame.
                    if (GameOver.playerkill >= this.GamePassParameter)
                    {
                        if (GUIControler.GameSelectLevel == 1 && ScriptGlobleDate.Script_LocalSystemVariates[0] == 11)
                        {
                            ScriptGlobleDate.Script_LocalSystemVariates[1] = 1;
                        }
                        else
                        {
                            GameOver.GameOverIsWin = true;
                            this.GameObjectShowPass(true);
                            this.gameManager.ShowGamePass();
                        }
                    }
                    else if (this.GameOverStype == 1 && GameOver.GamePassMinDistance <= this.GameOverParameter)
                    {
                        if (GUIControler.GameSelectLevel == 1 && ScriptGlobleDate.Script_LocalSystemVariates[0] == 11)
                        {
                            ScriptGlobleDate.Script_LocalSystemVariates[1] = 2;
                        }
                        else
                        {
                            GameOver.GameOverIsWin = false;
                            this.GameObjectShowPass(false);
                            this.gameManager.ShowGamePass();
                        }
                    }
                    else if (this.playerEnemyAI == null || this.playerEnemyAI.curHp <= 0)
                    {
                        if (!GameManager.isGamePause)
                        {
                            if (GUIControler.GameSelectLevel == 1 && ScriptGlobleDate.Script_LocalSystemVariates[0] == 11)
                            {
                                ScriptGlobleDate.Script_LocalSystemVariates[1] = 2;
                            }
                            else
                            {
                                GameOver.GameOverIsWin = false;
                                this.GameObjectShowPass(false);
                                this.gameManager.ShowGamePass();
                            }
                        }
                    }
                    break;
                }
            case 6:
                {
                    // Type 6: with loss type 4, GameOverParameter works as a time limit reduced
                    // each frame. Reaching the GamePassParameter distance is tested first, so it
                    // wins even on the frame the limit runs out.
                    if (GameOverStype == 4)
                    {
                        GameOverParameter -= Time.deltaTime;
                    }
                    if (GameOver.GamePassMaxDistance >= this.GamePassParameter && !GameManager.isGamePause)
                    {
                        GameOver.GameOverIsWin = true;
                        this.GameObjectShowPass(true);
                        this.gameManager.ShowGamePass();
                    }
                    else if (GameOverStype == 4 && GameOverParameter <= 0)
                    {
                        GameOver.GameOverIsWin = false;
                        this.GameObjectShowPass(false);
                        this.gameManager.ShowGamePass();
                    }
                    else if (GameOverStype == 3 && IsCobjectAllDie((int)GameOverParameter) == 0)
                    {
                        GameOver.GameOverIsWin = false;
                        this.GameObjectShowPass(false);
                        this.gameManager.ShowGamePass();
                    }
                    else if (this.GameOverStype == 1 && GameOver.GamePassMinDistance <= this.GameOverParameter)
                    {
                        GameOver.GameOverIsWin = false;
                        this.GameObjectShowPass(false);
                        this.gameManager.ShowGamePass();
                    }
                    else if (this.playerEnemyAI == null || this.playerEnemyAI.curHp <= 0)
                    {
                        if (!GameManager.isGamePause)
                        {
                            GameOver.GameOverIsWin = false;
                            this.GameObjectShowPass(false);
                            this.gameManager.ShowGamePass();
                        }
                    }
                    break;
                }
            case 7:
                {
                    // Type 7: the match is won once PlayerTrapEnemyNum reaches GamePassParameter,
                    // or by destroying the enemy castle.
                    if (this.GamePassParameter <= GameOver.PlayerTrapEnemyNum && !GameManager.isGamePause)
                    {
                        GameOver.GameOverIsWin = true;
                        this.GameObjectShowPass(true);
                        this.gameManager.ShowGamePass();
                    }
                    else if (this.GameOverStype == 1 && GameOver.GamePassMinDistance <= this.GameOverParameter)
                    {
                        GameOver.GameOverIsWin = false;
                        this.GameObjectShowPass(false);
                        this.gameManager.ShowGamePass();
                    }
                    else
                    {
                        if (GameOverStype == 2)
                        {
                            if (this.GameOverObject == null || this.GameOverObject.curHp <= 0)
                            {
                                GameOver.GameOverIsWin = false;
                                this.GameObjectShowPass(false);
                                this.gameManager.ShowGamePass();
                                break;
                            }
                        }
                        if (this.enemyEnemyAI == null || this.enemyEnemyAI.curHp <= 0)
                        {
                            if (!GameManager.isGamePause)
                            {
                                GameOver.GameOverIsWin = true;
                                this.GameObjectShowPass(true);
                                this.gameManager.ShowGamePass();
                                break;
                            }
                        }
                        if (this.playerEnemyAI == null || this.playerEnemyAI.curHp <= 0)
                        {
                            if (!GameManager.isGamePause)
                            {
                                GameOver.GameOverIsWin = false;
                                this.GameObjectShowPass(false);
                                this.gameManager.ShowGamePass();
                            }
                        }
                    }
                    break;
                }
            default:
                {
                    break;
                }
        }
    }
    /// <summary>
    /// Counts units tagged Player with froceID 0, a matching AllEnemyID, isTrap false, EnemyID 0 to
    /// 4 and curHp above 0. Before 10 seconds of play it returns 1, so loss type 3 cannot fire
    /// early. Example: at 12 seconds with two matching units, one at 0 hp, it returns 1.
    /// </summary>
    private int IsCobjectAllDie(int AllEnemyID)
    {
        int result = 0;
        if (GameOver.GameTime >= 10f)
        {
            foreach (GameObject unit in GameObject.FindGameObjectsWithTag("Player"))
            {
                EnemyAI enemyscript = unit.GetComponent<EnemyAI>();
                if (enemyscript.froceID == 0)
                {
                    if (enemyscript.AllEnemyID == AllEnemyID)
                    {
                        if (!enemyscript.isTrap)
                        {
                            if (enemyscript.EnemyID == 0 || enemyscript.EnemyID == 1 || enemyscript.EnemyID == 2 || enemyscript.EnemyID == 3 || enemyscript.EnemyID == 4)
                            {
                                if (enemyscript.curHp > 0)
                                {
                                    result++;
                                }
                            }
                        }
                    }
                }
            }
        }
        else
        {
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Hides the in-game UI, then sets the state of every Player-tagged unit except EnemyID 6. On a
    /// win, froceID 0 units get setWin and all others setFail; on a loss the roles are swapped.
    /// </summary>
    private void GameObjectShowPass(bool isWin)
    {
        GameRunUI.SetActiveRecursively(false);
        foreach (GameObject unit in GameObject.FindGameObjectsWithTag("Player"))
        {
            EnemyAI enemyscript = unit.GetComponent<EnemyAI>();
            if (enemyscript.EnemyID != 6)
            {
                if (isWin)
                {
                    if (enemyscript.froceID == 0)
                    {
                        enemyscript.setWin();
                    }
                    else
                    {
                        enemyscript.setFail();
                    }
                }
                else if (enemyscript.froceID == 0)
                {
                    enemyscript.setFail();
                }
                else
                {
                    enemyscript.setWin();
                }
            }
        }
    }
}
