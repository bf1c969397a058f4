using UnityEngine;

[System.Serializable]
public class Spring2D
{
    public int p1;
    public int p2;
    public float restLen;
    public float ks;
    public float kd;
    public float len; // len last frame

    public Spring2D(int _p1, int _p2, float _ks, float _kd, MegaSoft2D mod)
    {
        p1 = _p1;
        p2 = _p2;
        ks = _ks;
        kd = _kd;
        // Rest length is the distance at construction, so masses must be positioned first.
        restLen = Vector2.Distance(mod.masses[p1].pos, mod.masses[p2].pos);
        len = restLen;
    }

	// critically damped spring calculations
	public void doCalculateSpringForce(MegaSoft2D mod)
	{
		// Compute the difference in positions between the two particles making up the spring force connection
		Vector2 diff = mod.masses[p1].pos - mod.masses[p2].pos;
		// This is a local; the len field is not updated by this method.
		float len = diff.magnitude;
				
		// spring tension force
		float stretchForce = (len - restLen) * ks;
		
		// spring damping force
		// Compute the relative velocity between the two particles
		Vector2 relVel = mod.masses[p1].vel - mod.masses[p2].vel;
		float dampForce = (((Vector2.Dot(relVel, diff))*kd) / len);

		Vector2 r = diff * (1.0f / len);
		// Negative when stretched, so p1 is pulled toward p2. With restLen 1, len 2 and ks 10, the
		// pull is 10; p2 gets the opposite force.
		r *= -(stretchForce + dampForce);
		mod.masses[p1].force += r;
		mod.masses[p2].force -= r;		
	}

	// Particle spring normalized
	public void doCalculateSpringForce1(MegaSoft2D mod)
	{
		Vector2 v = mod.masses[p1].pos - mod.masses[p2].pos;
		// Coincident masses get no force and leave len unchanged.
		if ( v != Vector2.zero )
		{
		    float len = v.magnitude;
		    v = v.normalized;
		    Vector2 r = -ks * ((len - restLen) * v);
		    mod.masses[p1].force += r;
		    mod.masses[p2].force -= r;
		    // Stored for doCalculateSpringForce2, which subtracts it from the current length.
		    this.len = len;
		}
	}
	
	// Critically Damped spring
	public void doCalculateSpringForce2(MegaSoft2D mod)
	{
		// Work out the (tension)
		Vector2 v = mod.masses[p1].pos - mod.masses[p2].pos;
	    float len = v.magnitude;
	    // tension
		float st = (len - restLen) * ks;
		// velocity
		float lv = len - this.len;
		// damper
		float sp = (lv*kd) / len;
		
		Vector2 r = new Vector2(v.x, v.y);
		float m = 1.0f / len;
		r.x *= m;
		r.y *= m;
		r = -(st + sp) * r;
		
		mod.masses[p1].force += r;
		mod.masses[p2].force -= r;		
	}	
}
