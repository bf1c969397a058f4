/*
 * Drives one skill button on the playing HUD each frame. It tints the button's sprites grey or
 * white depending on whether the player's gold or mana covers the price at skillindex, and draws
 * timer progress into the child sprite named "Foreground". Prices and timers come from arrays
 * shared on PlayingGUIManager, while now_time is this button's own countdown; when that countdown
 * ends, some levels move the tutorial step in ScriptGlobleDate.Script_LocalSystemVariates[0]
 * forward. A highlight animation shows when the skill is ready and selected, or when a level's
 * tutorial step points at it, and setVisible hides it while remembering whether to bring it back.
 */
using UnityEngine;

public class UISkillCooling : MonoBehaviour {
	/// <summary>
	/// Index into the PlayingGUIManager arrays skillMakePrice, now_activetime, now_activetimeOk,
	/// max_activetime and max_maketime; 0 selects the peasant button path in Update.
	/// </summary>
	public int 		skillindex=0;
	GameObject		gamerun;
	PlayingGUIManager	playingGUI;
	
	/// <summary>
	/// Countdown in seconds, scaled by EnemyAI.gamespeed; the Foreground fill is now_time /
	/// max_maketime[skillindex].
	/// </summary>
	public float 		now_time= 0;
	initGame		init;
	GameManager 		gameManager;
	public SkeletonAnimation  AnimationButton;
	public UIMoneyControler AnimationMoney;
	public UISprite BackGroundSprite;
	/// <summary>
	/// True after setVisible(false) hid a showing highlight; while it is set, UpdateCooling will
	/// not show the selected-skill highlight, and setVisible(true) restores it.
	/// </summary>
	bool preVisible = false;
	void Start () {
		// GameObject.Find returns null when no object has this name, so the GetComponent call on
		// the next line would throw.
		gamerun=GameObject.Find("GameRun_Group");
		playingGUI=gamerun.GetComponent<PlayingGUIManager>();
		init=Camera.mainCamera.GetComponent<initGame>();
		gameManager=Camera.mainCamera.GetComponent<GameManager>();
		
		InitAnimation();
	}
	void InitAnimation()
	{
		// The highlight starts hidden; UpdateCooling decides each frame whether to show it.
		AnimationButton.renderer.enabled = false;
	}
	// Update is called once per frame
	void Update (){
		// Pause or a running script returns before UpdateCooling, so the countdown in now_time
		// also stops.
		if(GameManager.isGamePause)
		{
			return;
		}
		if(ScriptGlobleDate.ScriptIsRunning)
		{
			return;
		}
		if(skillindex==0)
		{
			UISprite[] t=this.gameObject.GetComponentsInChildren<UISprite>();
			foreach(UISprite  sp  in  t)
			{
				 
				// The peasant button shows a full Foreground only at exactly 10 peasants;
				// UpdateCooling runs later in the same frame and may overwrite this fill while a
				// timer is active.
				if(init.PlayerpeasantNum==10)
				{
					if(sp.name=="Foreground")
						sp.fillAmount=1;
				}
				else{
					if(sp.name=="Foreground")
						sp.fillAmount=0;
				}
				// This if has no braces and wraps the whole price test, so at 10 peasants the tint
				// is left as it was.
				if(init.PlayerpeasantNum<10)
				if(playingGUI.skillMakePrice[skillindex]>playingGUI.playercastle.playerGolds)
				{
					
					sp.color= new Color(0.388f,0.388f,0.388f);

				}else{
					
					sp.color= Color.white;

				}
			}
			UILabel ul = this.gameObject.GetComponentInChildren<UILabel>();
			ul.text = init.PlayerpeasantNum.ToString();
			if(init.PlayerpeasantNum==10)
				ul.color = Color.red;
			else
				ul.color = Color.white;

			 
		}
		else{
			UISprite[] t=this.gameObject.GetComponentsInChildren<UISprite>();
			foreach(UISprite  sp  in  t)
			{
				// The force decides which skills cost mana: force 0 uses 2, 3 and 8; force 2 uses
				// 2, 3, 5 and 9; any other force uses 4, 6 and 8. All others cost gold. Example:
				// force 2, skill 5, price 40 and playerMp 30 gives grey.
				if(GameManager.PlayerSelectForce==0)
				{
					if(skillindex==2||skillindex==3||skillindex==8){
						if(playingGUI.skillMakePrice[skillindex]>playingGUI.playercastle.playerMp)
						{
							sp.color= new Color(0.388f,0.388f,0.388f);
						}else{
							sp.color= Color.white;

						}}else{
						if(playingGUI.skillMakePrice[skillindex]>playingGUI.playercastle.playerGolds)
						{
						
							sp.color= new Color(0.388f,0.388f,0.388f);

						}else{
						
							sp.color= Color.white;

						}
					}
				}
				
				else if(GameManager.PlayerSelectForce==2){
					if(skillindex==2||skillindex==3||skillindex==5||skillindex==9){
						if(playingGUI.skillMakePrice[skillindex]>playingGUI.playercastle.playerMp)
						{
							sp.color= new Color(0.388f,0.388f,0.388f);
						}else{
							sp.color= Color.white;
						}}else{
						if(playingGUI.skillMakePrice[skillindex]>playingGUI.playercastle.playerGolds)
						{
						
							sp.color= new Color(0.388f,0.388f,0.388f);
						}else{
						
							sp.color= Color.white;

						}
					}
				}else{
					if(skillindex==4||skillindex==6||skillindex==8){
						if(playingGUI.skillMakePrice[skillindex]>playingGUI.playercastle.playerMp)
						{
							sp.color= new Color(0.388f,0.388f,0.388f);
						}else{
							sp.color= Color.white;

						}}else{
						if(playingGUI.skillMakePrice[skillindex]>playingGUI.playercastle.playerGolds)
						{
						
							sp.color= new Color(0.388f,0.388f,0.388f);

						}else{
						
							sp.color= Color.white;

						}
					}
					
				}
				
			}
		}
		UpdateCooling();
	}
	void UpdateCooling()
	{
		// now_activetimeOk asks for one more redraw and is cleared at once, so a timer that has
		// just reached 0 still draws a fill of 0 / max = 0.
		if(playingGUI.now_activetime[skillindex]>0|| playingGUI.now_activetimeOk[skillindex]){
			playingGUI.now_activetimeOk[skillindex]=false;
			UISprite[] t=this.gameObject.GetComponentsInChildren<UISprite>();
			foreach(UISprite  sp  in  t)
			{
				if(sp.gameObject.name=="Foreground")
				sp.fillAmount=playingGUI.now_activetime[skillindex]/playingGUI.max_activetime[skillindex];
			}
		}
		// While the countdown runs, the highlight stays hidden and the background stays at depth
		// 13.
		if(now_time>0)
		{
			AnimationButton.renderer.enabled = false;
			BackGroundSprite.depth = 13;
			// Example: deltaTime 0.02 with gamespeed 2 removes 0.04 per frame.
			now_time-=Time.deltaTime*EnemyAI.gamespeed;
			if(now_time<=0)
			{
				// Clamping to exactly 0 lets the readiness check below, which tests now_time == 0,
				// pass.
				now_time=0;
				// Tutorial steps move forward only on the frame the countdown ends. On level 1,
				// the step 3 check for skill 0 runs before the check that may turn step 3 into
				// step 4 in the same frame.
				if(GUIControler.GameSelectLevel==01&&skillindex==0&&ScriptGlobleDate.Script_LocalSystemVariates[0]==3)
				{
					PlayingGUIManager.IsInTeaching =true;
				}
				if(GUIControler.GameSelectLevel==1&&ScriptGlobleDate.Script_LocalSystemVariates[0]==1)
				{
					ScriptGlobleDate.Script_LocalSystemVariates[0]=200;
				}
				if(GUIControler.GameSelectLevel==1&&init.PlayerpeasantNum>=3&&ScriptGlobleDate.Script_LocalSystemVariates[0]==3)
				{
					ScriptGlobleDate.Script_LocalSystemVariates[0]=4;
				}
				if(GUIControler.GameSelectLevel==6&&ScriptGlobleDate.Script_LocalSystemVariates[0]==3)
				{
					ScriptGlobleDate.Script_LocalSystemVariates[0]=4;
				}
				
				if(GUIControler.GameSelectLevel==7&&ScriptGlobleDate.Script_LocalSystemVariates[0]==3)
				{
					
					ScriptGlobleDate.Script_LocalSystemVariates[0]=4;
					
				}
				
				if(GUIControler.GameSelectLevel==8&&ScriptGlobleDate.Script_LocalSystemVariates[0]==3)
				{
					
					ScriptGlobleDate.Script_LocalSystemVariates[0]=4;
					
				}
				if(GUIControler.GameSelectLevel==9&&ScriptGlobleDate.Script_LocalSystemVariates[0]==2)
				{
				
					ScriptGlobleDate.Script_LocalSystemVariates[0]=3;
					
				}
				
				if(GUIControler.GameSelectLevel==14&&ScriptGlobleDate.Script_LocalSystemVariates[0]==4)
				{
				
					ScriptGlobleDate.Script_LocalSystemVariates[0]=5;
					
				}
				if(GUIControler.GameSelectLevel==17&&ScriptGlobleDate.Script_LocalSystemVariates[0]==1)
				{
				
					ScriptGlobleDate.Script_LocalSystemVariates[0]=2;
					
				}
				if(GUIControler.GameSelectLevel==25&&ScriptGlobleDate.Script_LocalSystemVariates[0]==2 &&skillindex==7)
				{
				
					ScriptGlobleDate.Script_LocalSystemVariates[0]=3;
					
				}
			}
			// The fill is drawn after the decrement and clamp, so it ends at exactly 0.
			UISprite[] t=this.gameObject.GetComponentsInChildren<UISprite>();
			foreach(UISprite  sp  in  t)
			{
				if(sp.gameObject.name=="Foreground")
				sp.fillAmount=now_time/playingGUI.max_maketime[skillindex];
			}
		}
		// Both timers must be exactly zero before the button counts as ready.
		if(playingGUI.now_activetime[skillindex]==0 && now_time == 0 )
		{
			// Skill 0 never gets the selected-skill highlight.
			if(skillindex != 0 && skillindex == playingGUI.SkillType&&preVisible==false)
			{
				AnimationButton.renderer.enabled = true;
			}
			else
			{
				AnimationButton.renderer.enabled = false;
			}
			// When isShowSkill is set, the highlight is off. Otherwise each tutorial match below
			// can only turn it on, which overrides the choice made above and ignores preVisible.
			if(!gameManager.isShowSkill)
			{
				// 01 is the integer 1, so this matches the same level as the checks written with
				// 1.
				if(GUIControler.GameSelectLevel==01&&skillindex==0&&
				   ScriptGlobleDate.Script_LocalSystemVariates[0]>=1&&ScriptGlobleDate.Script_LocalSystemVariates[0]<=3)
				{
					AnimationButton.renderer.enabled = true;
				}
				if(GUIControler.GameSelectLevel==01&&skillindex==1&&ScriptGlobleDate.Script_LocalSystemVariates[0]==6)
				{
					AnimationButton.renderer.enabled = true;
				}
				if(GUIControler.GameSelectLevel==01&&skillindex==1&&ScriptGlobleDate.Script_LocalSystemVariates[0]>=11)
				{
					AnimationButton.renderer.enabled = true;
				}
				if(GUIControler.GameSelectLevel==01&&skillindex==2&&ScriptGlobleDate.Script_LocalSystemVariates[0]>=11)
				{
					AnimationButton.renderer.enabled = true;
				}
				if(GUIControler.GameSelectLevel==2&&skillindex==2&&ScriptGlobleDate.Script_LocalSystemVariates[0]==14)
				{
					AnimationButton.renderer.enabled = true;
				}
				
				if(GUIControler.GameSelectLevel==2&&skillindex==6&&ScriptGlobleDate.Script_LocalSystemVariates[0]==17)
				{
					AnimationButton.renderer.enabled = true;
				}
				
				if(GUIControler.GameSelectLevel==6&&skillindex==4&&ScriptGlobleDate.Script_LocalSystemVariates[0]==3)
				{
					AnimationButton.renderer.enabled = true;
				}
				
				if(GUIControler.GameSelectLevel==7&&skillindex==7&&ScriptGlobleDate.Script_LocalSystemVariates[0]<=3)
				{
					AnimationButton.renderer.enabled = true;
				}
				if(GUIControler.GameSelectLevel==8&&skillindex==5&&ScriptGlobleDate.Script_LocalSystemVariates[0]==3)
				{
					AnimationButton.renderer.enabled = true;
				}
				if(GUIControler.GameSelectLevel==9&&skillindex==8&&ScriptGlobleDate.Script_LocalSystemVariates[0]==2)
				{
					AnimationButton.renderer.enabled = true;
				}
				
				if(GUIControler.GameSelectLevel==11&&skillindex==4&&ScriptGlobleDate.Script_LocalSystemVariates[0]==2)
				{
					AnimationButton.renderer.enabled = true;
				}
				
				if(GUIControler.GameSelectLevel==12&&skillindex==8&&ScriptGlobleDate.Script_LocalSystemVariates[0]==1)
				{
					AnimationButton.renderer.enabled = true;
				}
				
				if(GUIControler.GameSelectLevel==13&&skillindex==6&&ScriptGlobleDate.Script_LocalSystemVariates[0]==1)
				{
					AnimationButton.renderer.enabled = true;
				}
				
				if(GUIControler.GameSelectLevel==14&&skillindex==5&&ScriptGlobleDate.Script_LocalSystemVariates[0]==4)
				{
					AnimationButton.renderer.enabled = true;
				}
				
				if(GUIControler.GameSelectLevel==17&&skillindex==2&&ScriptGlobleDate.Script_LocalSystemVariates[0]==1)
				{
					AnimationButton.renderer.enabled = true;
				}
				if(GUIControler.GameSelectLevel==25&&skillindex==7&&ScriptGlobleDate.Script_LocalSystemVariates[0]==2)
				{
					AnimationButton.renderer.enabled = true;
				}
			}
			else{
				AnimationButton.renderer.enabled = false;
			}
		}
		
		// Runs every frame and decides the final depth: 101 lifts the background while the
		// highlight shows, 13 otherwise.
		if(AnimationButton.renderer.enabled)
		{
			BackGroundSprite.depth = 101;
		}
		else
		{
			BackGroundSprite.depth = 13;
		}
	}
	/// <summary>
	/// Hiding also hides the money animation. A second hide call finds the highlight already off,
	/// so preVisible stays true and showing still restores it.
	/// </summary>
	public void setVisible(bool visible)
	{
		if(visible == false)
		{
			if(AnimationMoney != null && AnimationMoney.skeletonAnimation != null)
			{
				AnimationMoney.skeletonAnimation.renderer.enabled = false;
			}
			if(AnimationButton.renderer.enabled)
			{
				AnimationButton.renderer.enabled = false;
				preVisible = true;
			}
		}
		else
		{
			if(AnimationMoney != null && AnimationMoney.skeletonAnimation != null)
			{
				AnimationMoney.skeletonAnimation.renderer.enabled = true;
			}
			if(preVisible)
			{
				AnimationButton.renderer.enabled = true;
				preVisible = false;
			}
		}
	}
}
