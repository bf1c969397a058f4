/*
 * Checks DialogText, the confirm dialog a Battle's gui shows, by clicking its yes and no buttons
 * and then reading the game's static state. Dialog sets the pause and dialog flags, shows the
 * dialog, sets its type, then steps a frame so the type takes effect before any click. The type
 * number decides the action: a shop purchase, a scene load, quitting, deleting a save, or
 * forwarding to a method on a target.
 */
using UnityEngine;
using Xunit;

public class DialogTests : SceneTest
{
	public class Receiver : MonoBehaviour
	{
		public GameObject answered;
		/// <summary>
		/// Answer is reached by name through functionName, so it can stay private; it receives the
		/// dialog's object.
		/// </summary>
		void Answer(GameObject dialog) { answered = dialog; }
	}

	static DialogText Dialog(int type)
	{
		Battle b = new Battle(1, 1000);
		FrameLoop.Step(0.1f);
		GameManager.isGameDialog = GameManager.isGamePause = true;
		DialogText dialog = b.gui.ShowSureDialog().GetComponent<DialogText>();
		dialog.DilaTextType = type;
		FrameLoop.Step(0.1f);
		return dialog;
	}

	/// <summary>
	/// The UIButtonMessage sits on the button sprite's parent, so the click is sent there.
	/// </summary>
	static void Click(UISprite button) { button.transform.parent.gameObject.GetComponent<UIButtonMessage>().OnClick(); }

	[Fact]
	public void ShopDialogPaysFromCrystalsAndCountsTheItem()
	{
		GlobalGameDate.H = 100;
		GameShopControler.Price[0] = 30;
		DialogText dialog = Dialog(2);
		Assert.Equal("skin1", dialog.skeletonAnimation.skeleton.Skin.name);
		Assert.True(dialog.skeletonAnimation.renderer.enabled);

		Click(dialog.Button_yes);
		// The extra frame lets the dialog finish closing before its flags and its object are
		// checked.
		FrameLoop.Step(0.1f);

		Assert.Equal(70, GlobalGameDate.H);
		Assert.Equal(1, GlobalGameDate.J);
		Assert.Equal(70, PlayerPrefs.GetInt("H"));
		// The purchase is also sent as a call on the activity, naming the item, the count and the
		// price.
		Assert.Equal(new[] { "UMBuy(Item1, 1, 30)" }, AndroidJavaObject.CallsOf("android.app.Activity"));
		Assert.False(GameManager.isGameDialog || GameManager.isGamePause);
		// A destroyed Unity object converts to false, so this checks that the dialog is gone.
		Assert.False(dialog.gameObject);
	}

	/// <summary>
	/// Types 2 to 5 map to price slots 0 to 3 and types 9 and 10 to slots 4 and 5, each with its
	/// own counter key.
	/// </summary>
	[Theory]
	[InlineData(2, 0, "J", "Item1")]
	[InlineData(3, 1, "K", "Item2")]
	[InlineData(4, 2, "I", "Item3")]
	[InlineData(5, 3, "L", "Item4")]
	[InlineData(9, 4, "Q", "Item5")]
	[InlineData(10, 5, "R", "Item6")]
	public void EachShopItemPaysItsOwnPrice(int type, int slot, string counter, string item)
	{
		GlobalGameDate.H = 100;
		GameShopControler.Price = new[] { 11, 12, 13, 14, 15, 16 };
		DialogText dialog = Dialog(type);

		Click(dialog.Button_yes);

		Assert.Equal(100 - GameShopControler.Price[slot], GlobalGameDate.H);
		Assert.Equal(1, PlayerPrefs.GetInt(counter));
		// Substring(6) skips the six characters "UMBuy(", so only the item, count and price are
		// compared.
		Assert.Equal(item + ", 1, " + GameShopControler.Price[slot] + ")", AndroidJavaObject.CallsOf("android.app.Activity")[0].Substring(6));
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(6)]
	[InlineData(7)]
	[InlineData(8)]
	[InlineData(100)]
	public void YesActsByType(int type)
	{
		DialogText dialog = Dialog(type);
		Receiver receiver = new GameObject("Caller").AddComponent<Receiver>();
		dialog.target = receiver.gameObject;
		dialog.functionName = "Answer";

		Click(dialog.Button_yes);

		Assert.Equal(type == 0 ? "uiscene" : null, Application.loadedLevelName);
		Assert.Equal(type == 1, Application.quitRequested);
		// Types 6 to 8 set DeleteSave to the type minus 5, i.e. 1 to 3; other types leave it at 0.
		Assert.Equal(type >= 6 && type <= 8 ? type - 5 : 0, GameMainMeun.DeleteSave);
		Assert.Equal(type == 100 ? dialog.gameObject : null, receiver.answered);
	}

	[Theory]
	[InlineData(-3, true)]
	[InlineData(-1, false)]
	[InlineData(100, false)]
	public void NoForwardsOnlyOnMinusThree(int type, bool forwarded)
	{
		DialogText dialog = Dialog(type);
		Receiver receiver = new GameObject("Caller").AddComponent<Receiver>();
		dialog.target = receiver.gameObject;
		dialog.functionName = "Answer";
		GameChargeControler.IsPurchased = true;

		Click(dialog.Button_no);
		// The answer is checked before the next frame, because the dialog is gone after it.
		Assert.Equal(forwarded, receiver.answered != null);
		FrameLoop.Step(0.1f);

		// Every no closes the dialog and clears IsPurchased, whether or not it forwarded.
		Assert.False(GameChargeControler.IsPurchased);
		Assert.False(GameManager.isGameDialog || GameManager.isGamePause);
		Assert.False(dialog.gameObject);
	}

	[Fact]
	public void OneButtonNoticeHidesYesAndTurnsOffItsClicks()
	{
		DialogText dialog = Dialog(-2);

		// Type -2 hides yes and gives the no button the yes sprites.
		Assert.False(dialog.Button_yes.gameObject.active);
		Assert.Equal("dialogyes-1", dialog.Button_no.spriteName);
		Assert.Equal("dialogyes-2", dialog.Button_no_sprite.pressedSprite);
		// Clicking the hidden yes changes nothing: the dialog and the dialog flag both remain.
		Click(dialog.Button_yes);
		FrameLoop.Step(0.1f);
		Assert.True(dialog.gameObject);
		Assert.True(GameManager.isGameDialog);
	}
}
