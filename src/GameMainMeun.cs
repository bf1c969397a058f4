/// <summary>
/// 主菜单：要删除的存档位（1-3，0 表示不删除）。
/// </summary>
public class GameMainMeun {
	public static int DeleteSave = 0;
}
