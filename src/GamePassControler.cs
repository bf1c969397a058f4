/*
 * Runs the result screen from Start, reading GameOver's static outcome and statistics. On a win it
 * unlocks the next level, fills the statistics labels, adds the reward to GlobalGameDate.H, saves
 * the record and starts a staged win-then-gold animation; on a loss it counts GameFailTimes and
 * plays a side-specific sound. Update moves playstage from 1 to 2 to 3 as each GameWin reports
 * IsPlayOver, revealing first the gold animation and then the gold number. Onclick returns to the
 * menu through GameManager.Back_MainMenuQuit only after the relevant animation has finished.
 */
using UnityEngine;
public class GamePassControler : MonoBehaviour
{

    public GameObject WinObject;
    public GameObject GameCensusObject;
    public GameWin WinAnimation;
    public GameWin GoldAnimation;
    public UILabel PlayerProduce;
    public UILabel Playerkill;
    public UILabel EnemyProduce;
    public UILabel Enemykill;
    public UILabel GoldNum;
    public UILabel GameTime;
    public UILabel PlayerProduceLable;
    public UILabel PlayerkillLable;
    public UILabel EnemyProduceLable;
    public UILabel EnemykillLable;
    public UILabel GameTimeLable;

    /// <summary>
    /// Static, so it keeps counting consecutive losses across scene loads; any win resets it to 0.
    /// </summary>
    public static int GameFailTimes = 0;
    public AudioClip[] EffectClip = new AudioClip[4];//win,fail1,fail2,fail3;


    private AudioSource gameSound;
    private GameManager gameManager;
    /// <summary>
    /// Stays 0 after a loss, so Update does nothing. It is 1 while the win animation plays, 2 while
    /// the gold animation plays, and 3 once the gold number is shown.
    /// </summary>
    private int playstage;

    private MiPayControler Mipay;
    void Start()
    {

        gameManager = Camera.mainCamera.GetComponent<GameManager>();
        //获取管理
        Mipay = GameObject.Find("AdsManager").GetComponent<MiPayControler>();
        //获取音源
        gameSound = this.GetComponent<AudioSource>();
        //初始化label的文本信息
        this.PlayerProduceLable.text = "造兵数：";
        this.PlayerkillLable.text = "消灭数：";
        this.EnemyProduceLable.text = "造兵数：";
        this.EnemykillLable.text = "消灭数：";
        this.GameTimeLable.text = "游戏时长：";
        if (GameOver.GameOverIsWin)
        {
            //是否付费，如果付费，就不执行米云付费功能
            //表示已经付费了
            if (PlayerPrefs.HasKey(GlobalGameDate.G))
            {
                // Any int stored under the key GlobalGameDate.G overrides N; the payment request
                // below is sent only when N is not 1 and the level is 3.
                GlobalGameDate.N = PlayerPrefs.GetInt(GlobalGameDate.G);
            }

            //是否付费，是否是第3关，调用米云接口
            if (GlobalGameDate.N != 1 && GUIControler.GameSelectLevel == 3)
            {
                var PayPrice = MiPayControler.payPrece[0];
                Mipay.MiPay(new string[] { "PAY_CODE_PLACEHOLDER", PayPrice.ToString(), "0" });
            }

            #region 设置lastfailtimes为0
            GameFailTimes = 0;
            #endregion
            // LevelLockControler and GameCount update the static unlock and gold state before
            // RecordGameDate.SaveRecord is called.
            this.LevelLockControler();
            //播发音效
            gameSound.PlayOneShot(this.EffectClip[0]);
            //游戏统计
            this.GameCount();
            //保存游戏纪录
            RecordGameDate.SaveRecord(RecordGameDate.NewGameName);
            //动画播放状态，1表示关卡胜利动画播发状态
            playstage = 1;
            //设置状态
            WinAnimation.setWinState();
            //显示结果统计界面
            WinObject.SetActiveRecursively(true);
            GameCensusObject.SetActiveRecursively(true);
        }
        else
        {
            #region 失败次数加1
            GameFailTimes++;
            #endregion
            // The failure sound follows the chosen side: force 0 plays EffectClip[1], 1 plays [2]
            // and 2 plays [3]; any other value plays nothing.
            switch (GameManager.PlayerSelectForce)
            {
                case 0:
                    gameSound.PlayOneShot(this.EffectClip[1]);
                    break;
                case 1:
                    gameSound.PlayOneShot(this.EffectClip[2]);
                    break;
                case 2:
                    gameSound.PlayOneShot(this.EffectClip[3]);
                    break;
            }
            //设置状态
            WinAnimation.setLoseState();
            WinObject.SetActiveRecursively(false);
            GameCensusObject.SetActiveRecursively(false);
        }
        // The gold animation and number stay hidden in both outcomes until Update reaches their
        // stages.
        GoldAnimation.gameObject.SetActiveRecursively(false);
        GoldNum.gameObject.SetActiveRecursively(false);
    }


    /// <summary>
    /// Works per side: the local index is the level minus force times 10, and CurLockLevel stores
    /// the negated index of the cleared level. Example: force 0 clearing level 4 while
    /// LevelUnLock[0,4] is 0 sets CurLockLevel[0] to -4. Clearing local level 10 caps it at -10
    /// and, for force 0 or 1, unlocks the next side's big level and its first level.
    /// </summary>
    void LevelLockControler()//解锁关卡
    {
        if (GUIControler.GameSelectLevel <= 30 && BigMapControler.CurLockLevel[GameManager.PlayerSelectForce] < 10)
        {
            if ((GUIControler.GameSelectLevel - GameManager.PlayerSelectForce * 10 < 10 && BigMapControler.LevelUnLock[GameManager.PlayerSelectForce, GUIControler.GameSelectLevel - GameManager.PlayerSelectForce * 10] == 0) || (GUIControler.GameSelectLevel - GameManager.PlayerSelectForce * 10 == 10 && BigMapControler.LevelUnLock[GameManager.PlayerSelectForce, GUIControler.GameSelectLevel - GameManager.PlayerSelectForce * 10 - 1] == 1))
            {
                BigMapControler.CurLockLevel[GameManager.PlayerSelectForce] = -(GUIControler.GameSelectLevel - GameManager.PlayerSelectForce * 10);
                if (BigMapControler.CurLockLevel[GameManager.PlayerSelectForce] <= -10)
                {
                    BigMapControler.CurLockLevel[GameManager.PlayerSelectForce] = -10;
                    if (GameManager.PlayerSelectForce == 0 && BigMapControler.BigLevelUnLock[1] == 0)
                    {
                        BigMapControler.BigLevelUnLock[1] = 1;
                        BigMapControler.LevelUnLock[1, 0] = 1;
                    }
                    if (GameManager.PlayerSelectForce == 1 && BigMapControler.BigLevelUnLock[2] == 0)
                    {
                        BigMapControler.BigLevelUnLock[2] = 1;
                        BigMapControler.LevelUnLock[2, 0] = 1;
                    }
                }
            }
        }
    }
    void Update()
    {

        //根据阶段判断是否继续播发动画，或者出现统计界面
        switch (playstage)
        {
            case 1:
                {
                    // Polled every frame, because GameWin reports completion only through its
                    // IsPlayOver flag.
                    if (this.WinAnimation.IsPlayOver)
                    {
                        this.playstage = 2;
                        this.GoldAnimation.setNorState();
                        this.GoldAnimation.gameObject.SetActiveRecursively(true);
                    }
                    break;
                }
            case 2:
                {
                    if (this.GoldAnimation.IsPlayOver)
                    {
                        this.GoldNum.gameObject.SetActiveRecursively(true);
                        this.playstage = 3;
                    }
                    break;
                }
        }
    }
    void GameCount()
    {
        //添加文本信息
        this.PlayerProduce.text = GameOver.playerProduce.ToString();
        this.Playerkill.text = GameOver.playerkill.ToString();
        this.EnemyProduce.text = GameOver.enemyProduce.ToString();
        this.Enemykill.text = GameOver.enemykill.ToString();
        this.GoldNum.text = GameOver.GetCrystal.ToString();
        //添加文本格式  游戏时长
        int seconds = (int)GameOver.GameTime;
        int min = seconds / 60;
        int sec = seconds % 60;
        this.GameTime.text = CTools.getNumString(min.ToString(), 2) + ":" + CTools.getNumString(sec.ToString(), 2) + "S";
        //设置金币信息
        GlobalGameDate.H += GameOver.GetCrystal;
        if (GUIControler.GameSelectLevel >= 31)
        {
            if (GameManager.EnenmyAILevel == 0)
            {
                GameScoreControler.EasyChallengeScore += 1;
            }
            else if (GameManager.EnenmyAILevel == 1)
            {
                GameScoreControler.NormalChallengeScore += 1;
            }
            else if (GameManager.EnenmyAILevel == 2)
            {
                GameScoreControler.HardChallengeScore += 1;
            }
        }
    }

    void Onclick()
    {
        // Clicks are ignored until the gold animation has finished after a win, or the lose
        // animation after a loss.
        if (GoldAnimation.IsPlayOver || (!GameOver.GameOverIsWin && WinAnimation.IsPlayOver))
        {
            gameManager.Back_MainMenuQuit();
        }
    }
}
