/// <summary>
/// 选关界面：当前选择的关卡（1-30 剧情关，31 起为挑战关）。
/// </summary>
public class GUIControler {
	public static int GameSelectLevel = 1;
}
