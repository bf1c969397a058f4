/*
 * Times result animations: each set call records the name and restarts the clock, and Update sets
 * IsPlayOver once PlayTime seconds of deltaTime have passed.
 */
using UnityEngine;

/// <summary>
/// 结算动画：胜利、失败或普通动画，播放 PlayTime 秒后 IsPlayOver 为 true。
/// </summary>
public class GameWin : MonoBehaviour {
	public float PlayTime = 1.5f;
	public bool IsPlayOver = false;
	public string AnimationName = "";
	private float playedTime;

	public void setWinState()
	{
		Play("win");
	}

	public void setLoseState()
	{
		Play("lose");
	}

	public void setNorState()
	{
		Play("normal");
	}

	void Play(string animation)
	{
		AnimationName = animation;
		playedTime = 0;
		IsPlayOver = false;
	}

	void Update()
	{
		// Before any set call AnimationName is empty, so no time accumulates.
		if (IsPlayOver || AnimationName == "")
			return;
		playedTime += Time.deltaTime;
		if (playedTime >= PlayTime)
			IsPlayOver = true;
	}
}
