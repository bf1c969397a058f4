/*
 * Drives a modal dialog: Start sets the Spine skin and, for negative types, can collapse the
 * dialog to a single button. The three click handlers clear GameManager's pause and dialog flags,
 * then destroy the dialog. DilaTextType picks what confirming does: load a scene, quit, buy a shop
 * item, choose a save to delete, or send a callback to target/functionName. The creator must set
 * target and functionName before a type 100 or -3 dialog is clicked.
 */
using UnityEngine;
using Spine;

public class DialogText : MonoBehaviour {

	public UILabel textlabel;
	public SkeletonAnimation skeletonAnimation;
    public UILabel Tasklabel;
    public UISprite Button_yes;
    public UISprite Button_no;
    public UIImageButton Button_no_sprite;
    [HideInInspector]
    public GameObject target;
    [HideInInspector]
    public string functionName;

    private GameObject GuiObject;
    /// <summary>
    /// Selects the confirm action in onclick_yes; -1, -2 and -3 mark single-button dialogs in
    /// Start.
    /// </summary>
    public int DilaTextType;
    /// <summary>
    /// Appended to "skin" to pick the Spine skin, so 1 selects skin1; an index with no matching
    /// skin leaves the current skin in place.
    /// </summary>
    public int SkinIndex = 1;

    void Start ()
    {
        this.GuiObject = GameObject.Find("GameUI");
        this.InitSkin();
        if (this.DilaTextType == -1 || this.DilaTextType == -2 || this.DilaTextType == -3)
        {
            // Without a task label, the yes button is disabled and hidden and the no button takes
            // the yes sprites in every state, so the one remaining button looks like a confirm but
            // runs onclick_no.
            if (this.Tasklabel == null)
            {
                this.Button_yes.gameObject.transform.parent.gameObject.GetComponent<UIButtonMessage>().SetCanOnClick(false);
                this.Button_yes.gameObject.active = false;
                this.Button_no.spriteName = "dialogyes-1";
                this.Button_no_sprite.normalSprite = "dialogyes-1";
                this.Button_no_sprite.hoverSprite = "dialogyes-2";
                this.Button_no_sprite.pressedSprite = "dialogyes-2";
                this.Button_no_sprite.disabledSprite = "dialogyes-1";
            }

        }
        if (this.Tasklabel != null)
        {
            this.Tasklabel.text = "任务目标";
            if (this.DilaTextType == -1 || this.DilaTextType == -2 || this.DilaTextType == -3)
            {
                this.Tasklabel.gameObject.active = false;
            }
        }

    }

    private void InitSkin()
    {
        if (this.skeletonAnimation != null)
        {
            if (this.skeletonAnimation.skeleton.data.FindSkin("skin" + this.SkinIndex) != null)
            {
                this.skeletonAnimation.skeleton.SetSkin("skin" + this.SkinIndex);
                // Resets bones and slots to the setup pose so the newly set skin's attachments are
                // applied.
                this.skeletonAnimation.skeleton.SetToSetupPose();
            }
            // Update turns the renderer back on every frame, so this only hides the skeleton until
            // the first Update.
            this.skeletonAnimation.gameObject.renderer.enabled = false;
        }
    }

    void Update()
    {
        if (this.skeletonAnimation != null)
        {
            this.skeletonAnimation.gameObject.renderer.enabled = true;
        }
    }

    void onclick()
    {
        ScriptGlobleDate.ScriptIsRunning = false;
        // The black overlay is cleared only once the global script has finished; while it is still
        // running, the overlay stays.
        if (GameGUIControler.ShowBlack && ScriptObject.GlobleScriptIsRunOver)
        {
            GameGUIControler.ShowBlack = false;
        }
        GameManager.isGameDialog = false;
        GameManager.isGamePause = false;
        Destroy(gameObject);
    }

    void onclick_yes()
    {
        GameManager.isGamePause = false;
        GameManager.isGameDialog = false;
        GameChargeControler.IsSureBuy = false;
        // Cases 2-5, 9 and 10 are purchases: each deducts its Price slot from H, changes its own
        // field, reports the item through UMBuy and calls Y. The slot does not follow the case
        // number: 9 uses Price[4] and Item5, and 5 uses Price[3] and sets L to 1 instead of
        // incrementing.
        switch (this.DilaTextType)
        {
            case 0:
                Application.LoadLevel("uiscene");
                break;
            case 1:
                Application.Quit();
                break;
            case 2:
                GlobalGameDate.H -= GameShopControler.Price[0];
                GlobalGameDate.J++;
                MiPayControler.UMBuy(new string[] { "Item1", "1", GameShopControler.Price[0].ToString() });
                GlobalGameDate.Y(string.Empty);
                break;
            case 3:
                GlobalGameDate.H -= GameShopControler.Price[1];
                GlobalGameDate.K++;
                MiPayControler.UMBuy(new string[] { "Item2", "1", GameShopControler.Price[1].ToString() });
                GlobalGameDate.Y(string.Empty);
                break;
            case 4:
                GlobalGameDate.H -= GameShopControler.Price[2];
                GlobalGameDate.I++;
                MiPayControler.UMBuy(new string[] { "Item3", "1", GameShopControler.Price[2].ToString() });
                GlobalGameDate.Y(string.Empty);
                break;
            case 9:
                GlobalGameDate.H -= GameShopControler.Price[4];
                GlobalGameDate.Q++;
                MiPayControler.UMBuy(new string[] { "Item5", "1", GameShopControler.Price[4].ToString() });
                GlobalGameDate.Y(string.Empty);
                break;
            case 10:
                GlobalGameDate.H -= GameShopControler.Price[5];
                GlobalGameDate.R++;
                MiPayControler.UMBuy(new string[] { "Item6", "1", GameShopControler.Price[5].ToString() });
                GlobalGameDate.Y(string.Empty);
                break;
            case 5:
                GlobalGameDate.H -= GameShopControler.Price[3];
                GlobalGameDate.L = 1;
                MiPayControler.UMBuy(new string[] { "Item4", "1", GameShopControler.Price[3].ToString() });
                GlobalGameDate.Y(string.Empty);
                break;
            // Types 6 to 8 only store the values 1 to 3 in DeleteSave; nothing is deleted here.
            case 6:
                GameMainMeun.DeleteSave = 1;
                break;
            case 7:
                GameMainMeun.DeleteSave = 2;
                break;
            case 8:
                GameMainMeun.DeleteSave = 3;
                break;
            case 100:
                target.SendMessage(functionName, this.gameObject, SendMessageOptions.DontRequireReceiver);
                break;

        }
        // Runs for every type, including those with no case, so any confirm closes the dialog.
        Destroy(gameObject);
    }

    void onclick_no()
    {
        GameManager.isGamePause = false;
        GameManager.isGameDialog = false;
        GameChargeControler.IsPurchased = false;
        GameChargeControler.IsSureBuy = false;
        // -3 is the only type whose cancel also fires the callback, with the same arguments as
        // type 100's confirm.
        if (this.DilaTextType == -3)
        {
            target.SendMessage(functionName, this.gameObject, SendMessageOptions.DontRequireReceiver);
        }
        Destroy(gameObject);
    }
}
