/// <summary>
/// 全局剧情脚本是否已经运行完毕。
/// </summary>
public class ScriptObject {
	public static bool GlobleScriptIsRunOver = false;
}
