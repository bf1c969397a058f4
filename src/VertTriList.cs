/*
 * Builds the list of triangles that use each vertex, so a search can visit only the triangles
 * around one vertex.
 */
using UnityEngine;

[System.Serializable]
public class VertList
{
	public int[] t;				// List of triangles connected to this vert
}

[System.Serializable]
public class VertTriList
{
	public VertList[] list;
	
	public VertTriList(int[] tri, int numVerts)
	{
		Init(tri, numVerts);
	}
	
	public VertTriList(Mesh mesh)
	{
		Init(mesh.triangles, mesh.vertexCount);
	}
	
	public void Init(int[] tri, int numVerts)
	{
		// Counting first sizes each array exactly. The fill loop then decrements each count to
		// find a free slot, and i / 3 turns index 7 into triangle 2.
		int[] count = new int[numVerts];
		for ( int i = 0; i < tri.Length; i++ )
			count[tri[i]]++;
		
		list = new VertList[numVerts];
		
		for ( int i = 0; i < count.Length; i++ )
		{
			list[i] = new VertList();
			list[i].t = new int[count[i]];
		}
		
		for ( int i = 0; i < tri.Length; i++ )
		{
            int v = tri[i];
            int c = --count[v];
            list[v].t[c] = i / 3;
		}
	}
}
