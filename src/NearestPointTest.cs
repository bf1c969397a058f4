/*
 * Finds the point on a triangle mesh closest to a query point. Each NearestPointOnMesh overload
 * first picks the mesh vertex nearest the query, one through vertProx.FindNearest and one by
 * scanning every vertex. It then tests only the triangles that VertTriList lists for that vertex,
 * passing each to NearestPointOnTri and keeping the result with the smallest squared distance.
 */
using UnityEngine;

public class NearestPointTest 
{
	static public Vector3 NearestPointOnMesh(Vector3 pt, Vector3[] verts, KDTree vertProx, int[] tri, VertTriList vt)
	{
		int foundvert = vertProx.FindNearest(pt);
		VertList tlist = vt.list[foundvert];
		
		Vector3 closest = Vector3.zero;
		float minDist = float.MaxValue;
		for ( int i = 0; i < tlist.t.Length; i++ )
		{
			// VertList holds triangle numbers, and each triangle takes three entries in tri, so
			// triangle 4 reads tri[12] to tri[14].
			int tn = tlist.t[i] * 3;
			Vector3 a = verts[tri[tn + 0]];
			Vector3 b = verts[tri[tn + 1]];
			Vector3 c = verts[tri[tn + 2]];
			Vector3 pol = NearestPointOnTri(pt, a, b, c);
			float dist = (pt - pol).sqrMagnitude;
			if ( dist < minDist )
			{
				closest = pol;
				minDist = dist;
			}
		}
		
		return closest;
	}
	
	static public Vector3 NearestPointOnMesh(Vector3 pt, Vector3[] verts, int[] tri, VertTriList vt)
	{
		int foundvert = -1;
		float minDist = float.MaxValue;
		
		for ( int i = 0; i < verts.Length; i++ )
		{
			float dist = (verts[i] - pt).sqrMagnitude;
			if ( dist < minDist )
			{
				foundvert = i;
				minDist = dist;
			}	
		}
		
		VertList tlist = vt.list[foundvert];
		
		Vector3 closest = Vector3.zero;
		minDist = float.MaxValue;
		for ( int i = 0; i < tlist.t.Length; i++ )
		{
			int tn = tlist.t[i] * 3;
			Vector3 a = verts[tri[tn + 0]];
			Vector3 b = verts[tri[tn + 1]];
			Vector3 c = verts[tri[tn + 2]];
			Vector3 pol = NearestPointOnTri(pt, a, b, c);
			float dist = (pt - pol).sqrMagnitude;
			if ( dist < minDist )
			{
				closest = pol;
				minDist = dist;
			}
		}
		
		return closest;
	}
	
	static public Vector3 NearestPointOnTri(Vector3 pt, Vector3 a, Vector3 b, Vector3 c)
	{
		Vector3 ab = b - a;
		Vector3 ac = c - a;		
		Vector3 bc = c - b;

	    float magab = ab.magnitude;
	    float magac = ac.magnitude;
	    float magbc = bc.magnitude;

	    Vector3 ap = pt - a;
	    Vector3 bp = pt - b;
	    Vector3 cp = pt - c;

	    Vector3 nab = ab / magab;
	    Vector3 n = Vector3.Cross(ab, ac).normalized;
	    Vector3 nabn = Vector3.Cross(n, nab);

	    Vector3 t = Vector3.Cross(ab, ap);
	    Vector3 u = Vector3.Cross(ac, -cp);
	    Vector3 v = Vector3.Cross(bc, bp);

	    bool inside = true;

	    // The point lies over the triangle when each edge's cross product with the vector to pt
	    // points along the normal n. A zero counts as outside, so points on an edge take the edge
	    // path.
	    if (Vector3.Dot(t, n) <= 0.0f) inside = false;
	    if (Vector3.Dot(u, n) <= 0.0f) inside = false;
	    if (Vector3.Dot(v, n) <= 0.0f) inside = false;

	    if (inside)
	    {
	        // Here pt is dropped onto the plane by writing ap in the in-plane basis nab and nabn
	        // and leaving out the part along the normal.
	        float x = Vector3.Dot(ap, nab);
	        float y = Vector3.Dot(ap, nabn);

	        return a + (nab * x) + (nabn * y);
	    }

	    Vector3 pab = nab;
	    Vector3 pac = ac.normalized;
	    Vector3 pbc = bc.normalized;

	    // Otherwise pt is projected onto each edge and clamped to that segment. On an edge of
	    // length 2, a projection of 3 clamps to 2, which gives the endpoint b.
	    float ax = Mathf.Clamp(Vector3.Dot(pab, ap), 0, magab);
	    float ay = Mathf.Clamp(Vector3.Dot(pac, ap), 0, magac);
	    float az = Mathf.Clamp(Vector3.Dot(pbc, bp), 0, magbc);

	    Vector3 x1 = a + ax * pab;
	    Vector3 x2 = a + ay * pac;
	    Vector3 x3 = b + az * pbc;

	    float dist1 = (pt - x1).sqrMagnitude;
	    float dist2 = (pt - x2).sqrMagnitude;
	    float dist3 = (pt - x3).sqrMagnitude;

	    // On equal distances x3 is returned ahead of x1 and x2, and x2 ahead of x1.
	    if (dist1 < dist2)
	    {
	        if (dist1 < dist3)
	            return x1;
	        else
	            return x3;
	    }
	    else
	    {
	        if (dist2 < dist3)
	            return x2;
	        else
	            return x3;
	    }
	}
}
