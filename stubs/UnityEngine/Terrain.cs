// Stand-in of the Unity engine: Terrain and TerrainData. Nothing is drawn; they keep the values
// set on them.
namespace UnityEngine
{
	public class TerrainData : Object
	{
		public Vector3 size = new Vector3(1000f, 600f, 1000f);
	}

	public class Terrain : Behaviour
	{
		public TerrainData terrainData = new TerrainData();
		public float detailObjectDensity = 1f;
		public float detailObjectDistance = 80f;
		public float treeDistance = 5000f;
		public int lightmapIndex = -1;
		public Vector4 lightmapScaleOffset = new Vector4(1f, 1f, 0f, 0f);
	}
}
