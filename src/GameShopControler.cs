/// <summary>
/// 商店：六种道具的水晶价格。
/// </summary>
public class GameShopControler {
	public static int[] Price = new int[6];
}
