using UnityEngine;

/// <summary>
/// 塔基：上面建好的塔，空塔基为 null。
/// </summary>
public class TowerBaseControler : MonoBehaviour {
	public GameObject TowerObject;
}
