/// <summary>
/// 充值界面的购买状态。
/// </summary>
public class GameChargeControler {
	public static bool IsSureBuy = false;
	public static bool IsPurchased = false;
}
