/*
 * Calls static methods of an Android Java class through a lazily created singleton, so game code
 * can show full-screen and banner ads and read whether ads are showing. InitAdunionInsCs must run
 * first, because every other method uses the class handle it creates.
 */
using UnityEngine;

public class AdunionIns {
	private static AdunionIns mInstrance;
	public AdunionIns () {

	}
	public static bool  ShowAds=false;
	public static AdunionIns Instance {
		get {
			if (mInstrance == null) {
				mInstrance = new AdunionIns();
			}
			return mInstrance;
		}
	}
	private AndroidJavaClass mAdUnionCls;
	public void InitAdunionInsCs() {
		mAdUnionCls = new AndroidJavaClass("com.BrideZo.Legions.en.MainActivity");
		AndroidJavaClass jcls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		// The current Unity activity is passed to the Java side, then both local references are
		// released.
		AndroidJavaObject jobj = jcls.GetStatic<AndroidJavaObject>("currentActivity");
		mAdUnionCls.CallStatic("initShowADS",jobj);
		jobj.Dispose();
		jcls.Dispose();
	}
	public void ShowFullScreenAdCs(){
		mAdUnionCls.CallStatic("ShowFullAd");
	}
	public void ShowFaceBook(){
		mAdUnionCls.CallStatic("ShowFaceBook");
	}
	public bool GetAdsIsShow(){
		
		return mAdUnionCls.GetStatic<bool>("ADSisShow");
	}
	//在屏幕上显示Ad横幅
	public void ShowBannerAdCs(int position){
		mAdUnionCls.CallStatic("showADS",position);
	}
	//关闭Ad横幅
	public void CloseBannerAdCs(){
		mAdUnionCls.CallStatic("CloseADS");
	}
}
