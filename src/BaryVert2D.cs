using UnityEngine;

/// <summary>
/// Locates a vertex by grid point and barycentric position inside that cell.
/// </summary>
public class BaryVert2D 
{
	public int gx;				// GridPt x
	public int gy;				// GridPt y 
	public Vector2 bary;		// Barycentric coords within cell
}
