using UnityEngine;

/// <summary>
/// 技能按钮上的金币动画。
/// </summary>
public class UIMoneyControler : MonoBehaviour {
	public SkeletonAnimation skeletonAnimation;
}
