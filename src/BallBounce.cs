/*
 * Simulates a ball bouncing on the ground and squashes its mesh through a stretch modifier on
 * contact. FixedUpdate adds gravity, plus a spring push while below ground, into vel and py.
 * Update clamps the object's height at ground and turns the depth below ground into a negative
 * stretch amount.
 */
using UnityEngine;
[ExecuteInEditMode]
public class BallBounce : MonoBehaviour {
	public float radius = 1.0f;

	public float spring = 10.0f;

	public float ground = 0;

	public float py = 1.0f;

	public float vel = 0.0f;

	public float mass = 1.0f;

	public float timescale = 1.0f;

	private MegaStretch mod = null;
	private MegaModifyObject modobj = null;

	void FixedUpdate() 
	{
		float dt = Time.fixedDeltaTime * timescale;

		// gravity 
		float force = (-9.81f);

		// spring force
		if ( py < ground ) 
			force += spring * (ground - py) / mass; 

		// update velocity and position
		vel += force * dt;
		py += vel * dt;
	}

	void Update() 
	{
		if ( !mod ) 
		{
			mod = GetComponent<MegaStretch>();
			modobj = GetComponent<MegaModifyObject>();
		}

		if ( mod ) 
		{
			Vector3 p = transform.position;

			float amot = py - ground;

			if ( amot > 0.0f )
				amot = 0.0f;

			float yy = py;
			if ( yy < ground )
				yy = ground;

			// The modifier object is switched off only once both the previous and the new amount
			// are zero.
			if ( mod.amount == 0.0f && amot == 0.0f ) {
				modobj.enabled = false;
			} else {
				modobj.enabled = true;
			}
			// For example, py = -0.2, ground = 0 and radius = 1 give an amount of -0.2.
			mod.amount = amot / radius;

			p.y = yy;

			transform.position = p;
		}
	}
}
