/*
 * Forwards purchase reports and payment requests to the Android activity by method name; UMBuy is
 * static, MiPay needs an instance.
 */
using UnityEngine;

/// <summary>
/// 计费（挂在 "AdsManager" 上）：购买上报和付费请求都交给 Android 的 Activity，这里不设置付费标记。
/// </summary>
public class MiPayControler : MonoBehaviour {
	public static int[] payPrece = new int[1];

	//上报道具购买：道具、数量、价格
	public static void UMBuy(string[] args)
	{
		CallActivity("UMBuy", args);
	}

	//请求付费：计费点、价格、类型
	public void MiPay(string[] args)
	{
		CallActivity("MiPay", args);
	}

	static void CallActivity(string method, string[] args)
	{
		// Fetches UnityPlayer's currentActivity on every call and disposes both Java handles
		// afterwards.
		AndroidJavaClass jcls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jobj = jcls.GetStatic<AndroidJavaObject>("currentActivity");
		jobj.Call(method, args);
		jobj.Dispose();
		jcls.Dispose();
	}
}
