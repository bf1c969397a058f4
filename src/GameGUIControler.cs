/*
 * Shows and hides the battle's panels by switching whole object trees on or off, and makes
 * confirmation dialogs from a prefab; each panel field must be set before these methods run.
 */
using UnityEngine;

/// <summary>
/// 战斗场景的界面（"GameGUIControler"）：战斗界面、暂停、神通、结算面板，以及确认对话框。
/// </summary>
public class GameGUIControler : MonoBehaviour {
	public static bool ShowBlack = false;

	public GameObject GameRunUI;
	public GameObject PauseUI;
	public GameObject SkillUI;
	public GameObject GamePassUI;
	public GameObject DialogPrefab;

	public void CloseGameRunUI()
	{
		GameRunUI.SetActiveRecursively(false);
	}

	public void ShowPause()
	{
		PauseUI.SetActiveRecursively(true);
	}

	public void ClosePause()
	{
		// Leaving pause also closes the skill panel and brings back the battle panel.
		PauseUI.SetActiveRecursively(false);
		SkillUI.SetActiveRecursively(false);
		GameRunUI.SetActiveRecursively(true);
	}

	public void ShowSkill()
	{
		SkillUI.SetActiveRecursively(true);
	}

	//复制对话框预制体放到界面下，返回的对象带 DialogText
	public GameObject ShowSureDialog()
	{
		// Each call makes a new copy; nothing here removes it.
		GameObject dialog = (GameObject)Instantiate(DialogPrefab);
		dialog.transform.parent = transform;
		return dialog;
	}

	public void ShowGamePass()
	{
		GameRunUI.SetActiveRecursively(false);
		GamePassUI.SetActiveRecursively(true);
	}
}
