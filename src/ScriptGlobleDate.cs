/// <summary>
/// 剧情脚本的全局状态：脚本是否运行中，以及脚本的局部变量（[0] 教学步骤，[1] 剧情胜负，[4] 关卡变量）。
/// </summary>
public class ScriptGlobleDate {
	public static bool ScriptIsRunning = false;
	public static int[] Script_LocalSystemVariates = new int[5];
}
