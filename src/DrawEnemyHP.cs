/*
 * Draws an HP bar above each object tagged Player after the camera renders, using immediate-mode
 * GL quads in an orthographic 0..1 space. OnPostRender opens one QUADS batch, and drawhp adds two
 * quads for each living, visible object.
 */
using UnityEngine;

public class DrawEnemyHP : MonoBehaviour {

	public Material mat;
	
	//血条
	private Vector2 bloodSize = new Vector2(60, 8);
		
	//npc头顶的位置
	float npcHeight;

    private int preWeatherState = -1;
    private int preWeatherLittleState = -1;
	
	//血条显示的方式
	//根据屏幕左上角作为世界坐标的原点，绘制血条即可
	private Vector3 worldPosition = new Vector3(0, 0, 0);
	
	private Vector3 position;

    private float DrawTime = 1f;
    private float DrawTimeControl = 0f;
	
	//每帧渲染后给每个标签为 "Player" 的单位画血条
	void OnPostRender()
	{
		mat.SetPass(0);
		GL.PushMatrix();
		GL.LoadOrtho();
		GL.Begin(GL.QUADS);
		foreach (GameObject Cobject in GameObject.FindGameObjectsWithTag("Player"))
		{
			this.drawhp(Cobject);
		}
		GL.End();
		GL.PopMatrix();
	}

	private void drawhp(GameObject Cobject)
	{
        EnemyAI enemyai = Cobject.GetComponent<EnemyAI>();
		// Every Player-tagged object must carry EnemyAI, a renderer and a collider; dead or hidden
		// ones get no bar.
		if (enemyai.curHp > 0 && Cobject.renderer.enabled)
		{
			this.npcHeight = Cobject.collider.bounds.size.y * Cobject.transform.localScale.y;
			this.worldPosition.x = Cobject.transform.position.x;
			this.worldPosition.y = Cobject.transform.position.y + this.npcHeight;
			this.worldPosition.z = Cobject.transform.position.z;
			this.position = Camera.main.WorldToScreenPoint(this.worldPosition);
			// Flips to a top-left origin, and DrawRect flips back: on a 600-high screen with the
			// head at y 500, the bar spans 500 to 508 from the bottom, just above the head.
			this.position.y = Screen.height - this.position.y;
			// With bloodSize 60, curHp 30 and maxHp 60, the red part is 30 wide.
			float barWidth = this.bloodSize.x * enemyai.curHp / enemyai.maxHp;
			this.DrawRect(this.position.x - this.bloodSize.x / 2, this.position.y - this.bloodSize.y, this.bloodSize.x,  this.bloodSize.y, Color.black);
			// Drawn after the black quad so it covers that quad's left part.
			this.DrawRect(this.position.x - this.bloodSize.x / 2, this.position.y - this.bloodSize.y, barWidth, this.bloodSize.y, Color.red);
		}
	}
	
	private void DrawRect(float x, float y, float width, float height, Color color)
	{
		y = Screen.height - y - height;
		GL.Color(color);
		GL.Vertex3(x / Screen.width, y / Screen.height, 0);
		GL.Vertex3(x / Screen.width, (y + height) / Screen.height, 0);
		GL.Vertex3((x + width) / Screen.width, (y + height) / Screen.height, 0);
		GL.Vertex3((x + width) / Screen.width, y / Screen.height, 0);
	}
}
