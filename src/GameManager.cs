/*
 * Holds static match settings and pause/dialog flags that other scripts read, and passes pause,
 * skill-panel, restart, quit and result-screen requests to the GameGUIControler that Start finds
 * by name. The flags isGamePause, isGameDialog and isShowSkill act as gates: most entry points
 * return early while a dialog is open, a story script runs or teaching is active. Each handler
 * sets these flags before it asks the GUI controller to show or close a panel. Start must run
 * before any handler, because every panel call goes through NUIManager.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Index of the player's chosen side. It picks the background track and the failure sound, and
    /// level numbers minus PlayerSelectForce times 10 give the level's place within that side's ten
    /// levels.
    /// </summary>
    public static int PlayerSelectForce = 0;
    public static int EnenmySelectForce = 0;
    public static bool PlayerSelectForce2;
    public static bool EnenmySelectForce2;
    /// <summary>
    /// Difficulty read by GameOver's reward formula and GamePassControler's challenge scores, which
    /// handle 0, 1 and 2.
    /// </summary>
    public static int EnenmyAILevel = 0;
    /// <summary>
    /// These flags are static, so they outlive scene loads and must be cleared explicitly, as
    /// Back_MainMenuQuit, GameRestart, GameBack and CloseUI do.
    /// </summary>
    public static bool isGamePause = false;  //游戏暂停状态
    /// <summary>
    /// Set while a confirm dialog is open. In this class only Back_MainMenuQuit clears it, and
    /// until then most handlers here return at once.
    /// </summary>
    public static bool isGameDialog = false;
    /// <summary>
    /// Raised by Back_MainMenuQuit just before the menu scene loads; nothing in this class lowers
    /// it.
    /// </summary>
    public static bool isBackLevel = false;

    public GameGUIControler NUIManager;

    /// <summary>
    /// Lets ShowSkill toggle the skill panel open and closed; every pause, resume, restart and
    /// result path clears it.
    /// </summary>
    public bool isShowSkill = false;

    void Start()
    {
        // GameObject.Find returns null if no object has this name, and then GetComponent throws,
        // so the scene must contain it.
        NUIManager = GameObject.Find("GameGUIControler").GetComponent<GameGUIControler>();
    }

    public void GamePause()  //暂停游戏
    {
        // Pausing is refused while a story script runs, a dialog is open or teaching is active, so
        // this call cannot interrupt those flows.
        if (ScriptGlobleDate.ScriptIsRunning || isGameDialog || PlayingGUIManager.IsInTeaching)
        {
            return;
        }
        // Works as a toggle: the first call hides the in-game UI and shows the pause panel, the
        // next call closes it.
        if (!isGamePause)
        {
            isShowSkill = false;
            isGamePause = true;

            NUIManager.CloseGameRunUI();

            NUIManager.ShowPause();
        }
        else
        {
            isShowSkill = false;
            isGamePause = false;

            NUIManager.ClosePause();
        }
    }

    public void Back_MainMenu()
    {
        if (isGameDialog)
        {
            return;
        }
        isGameDialog = true;
        // Only the prompt text is set here; unlike SureText, this method gives the dialog no
        // callback name or target and does not pause.
        GameObject dialogObj = NUIManager.ShowSureDialog();
        DialogText dialog = dialogObj.GetComponent<DialogText>();
        dialog.textlabel.text = "是否返回主菜单？";
    }

    public void Back_MainMenuQuit()
    {
        // Clears the static flags before the scene load; a stale isGamePause would make
        // GameOver.Update return every frame in the next match.
        isGamePause = false;
        isGameDialog = false;
        ScriptGlobleDate.ScriptIsRunning = false;
        isShowSkill = false;
        isBackLevel = true;
        Application.LoadLevel("uiscene");
    }

    /// <summary>
    /// Shows a confirm dialog with the given text and callback name aimed at this object, and
    /// pauses the game. It returns when a dialog is already open, so messages never stack.
    /// </summary>
    void SureText(string showtext, string functionName)
    {
        if (isGameDialog)
        {
            return;
        }
        isGameDialog = true;
        isGamePause = true;
        GameObject dialogObj = NUIManager.ShowSureDialog();
        DialogText dialog = dialogObj.GetComponent<DialogText>();
        dialog.textlabel.text = showtext;
        dialog.functionName = functionName;
        dialog.target = this.gameObject;
        dialog.DilaTextType = -1;
    }

    public void ShowSkill()
    {
        // In teaching mode the skill panel opens only at set steps: level 1 when script variable 0
        // is 5 or 9, or any step of level 2. This branch never closes the panel.
        if (PlayingGUIManager.IsInTeaching)   //教学修改，该教学不能使用skill，显示神通界面
        {
            if (GUIControler.GameSelectLevel == 1 && ScriptGlobleDate.Script_LocalSystemVariates[0] == 5)
            {

                if (!isShowSkill)
                {
                    isGamePause = false;
                    isShowSkill = true;
                    NUIManager.ShowSkill();
                }
            }
            else if (GUIControler.GameSelectLevel == 1 && ScriptGlobleDate.Script_LocalSystemVariates[0] == 9)
            {
                if (!isShowSkill)
                {
                    isGamePause = false;
                    isShowSkill = true;
                    NUIManager.ShowSkill();
                }
            }
            else if (GUIControler.GameSelectLevel == 2)
            {
                if (!isShowSkill)
                {
                    isGamePause = false;
                    isShowSkill = true;
                    NUIManager.ShowSkill();
                }
            }
        }


        // Execution falls through from the teaching branch, so these checks still run; the last
        // block is skipped while teaching because it tests IsInTeaching.
        if (PlayingGUIManager.ShowTeaching && GUIControler.GameSelectLevel == 1)
        {
            SureText("暂时无法使用", string.Empty);
            return;
        }

        // Level 18 blocks skills until its script variable 4 is no longer 0.
        if (GUIControler.GameSelectLevel == 18 && ScriptGlobleDate.Script_LocalSystemVariates[4] == 0)
        {
            SureText("暂时无法使用", string.Empty);
            return;
        }

        if (!isGameDialog && !isGamePause && !ScriptGlobleDate.ScriptIsRunning && !PlayingGUIManager.IsInTeaching)
        {
            // Outside level 1 skills are always allowed; in level 1 they need variable 0 to be 5
            // or at least 9. For example, level 1 with variable 0 at 7 shows the unavailable
            // message instead.
            if (GUIControler.GameSelectLevel != 1 || ScriptGlobleDate.Script_LocalSystemVariates[0] == 5 || ScriptGlobleDate.Script_LocalSystemVariates[0] >= 9)
            {
                if (!isShowSkill)
                {
                    isGamePause = false;
                    isShowSkill = true;
                    NUIManager.ShowSkill();
                }
                else
                {
                    isShowSkill = false;
                    NUIManager.ClosePause();
                }
            }
            else
            {
                SureText("暂时无法使用", string.Empty);
            }
        }
    }

    public void GameRestart()   //重新开始游戏
    {
        if (isGameDialog)
        {
            return;
        }
        isGamePause = false;
        isShowSkill = false;
        // Levels up to 30 reset the save slot before reloading; higher level numbers reload
        // without touching it.
        if (GUIControler.GameSelectLevel <= 30)
        {
            RecordGameDate.InitSaveGame(RecordGameDate.NewGameName);
        }
        Application.LoadLevel("loading");
    }

    public void GameBack()   //回到游戏
    {
        if (isGameDialog)
        {
            return;
        }
        isGamePause = false;
        isShowSkill = false;
        NUIManager.ClosePause();
    }

    public void ShowGamePass()
    {
        // Sets IsGameOver so that GameOver.Update stops checking, and leaves isGamePause true so
        // the battle stays frozen behind the result panel.
        GameOver.IsGameOver = true;
        isGamePause = true;
        isShowSkill = false;
        NUIManager.ShowGamePass();
    }

    public void CloseUI()
    {
        isGamePause = false;
        isShowSkill = false;
        NUIManager.ClosePause();
    }
    /// <summary>
    /// GameRate and MoreGames open the same store address.
    /// </summary>
    public void GameRate()
    {
        Application.OpenURL("market://details?id=com.example.game");
    }

    public void MoreGames()
    {
        Application.OpenURL("market://details?id=com.example.game");
    }
}
