// Stand-in for Ferr2D's path terrain component: holds its vertexColor; Build() colours the mesh's vertices with it.
using UnityEngine;

public class Ferr2DT_PathTerrain : MonoBehaviour
{
	public Color vertexColor = Color.white;

	public void Build(bool aFullBuild = true)
	{
		MeshFilter mf = GetComponent<MeshFilter>();
		if (mf == null) return;
		Mesh mesh = mf.mesh;
		var colors = new Color[mesh.vertexCount];
		for (int i = 0; i < colors.Length; i++) colors[i] = vertexColor;
		mesh.colors = colors;
	}
}
