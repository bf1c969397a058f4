// Stand-in for NGUI (the UI widget library): the widgets' called members only. Nothing is drawn;
// the widgets hold their state, the button sends its message and the grid lays out its children.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName;
	public float fillAmount = 1f;
}

public class UIImageButton : MonoBehaviour
{
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;
}

/// <summary>A click sends functionName to target (this object when none) with this game object.</summary>
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;
	bool canOnClick = true;

	public void SetCanOnClick(bool can) { canOnClick = can; }

	public void OnClick()
	{
		if (!canOnClick || !enabled || string.IsNullOrEmpty(functionName)) return;
		(target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>On the Update after repositionNow is set, lays the children out in a column ordered by name.</summary>
public class UIGrid : MonoBehaviour
{
	public float cellHeight = 50f;
	public bool repositionNow;

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		List<Transform> rows = new List<Transform>(transform.children);
		rows.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		for (int i = 0; i < rows.Count; i++) rows[i].localPosition = new Vector3(0, -i * cellHeight, 0);
	}
}
