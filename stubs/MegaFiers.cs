// Stand-in for MegaFiers (mesh modifiers): the called members only. No mesh is deformed here.
using UnityEngine;

public class MegaStretch : MonoBehaviour
{
	public float amount;
}

public class MegaModifyObject : MonoBehaviour
{
}

public class Mass2D
{
	public Vector2 pos;
	public Vector2 vel;
	public Vector2 force;
}

public class MegaSoft2D : MonoBehaviour
{
	public Mass2D[] masses = new Mass2D[0];
}
