// Stand-ins for the engine's terrain (UnityEngine): terrain data and terrain components keep their
// settings and draw nothing.

namespace UnityEngine
{
	public sealed class SplatPrototype
	{
		public Texture2D texture;
		public Vector2 tileOffset;
		public Vector2 tileSize = new Vector2(15f, 15f);
	}

	public sealed class TerrainData : Object
	{
		public Vector3 size = new Vector3(2000f, 600f, 2000f);
		public SplatPrototype[] splatPrototypes = new SplatPrototype[0];
	}

	public sealed class Terrain : Behaviour
	{
		public TerrainData terrainData;
		public float heightmapPixelError = 5f;
		public int heightmapMaximumLOD;
		public bool castShadows = true;
		private Terrain[] m_Neighbors = new Terrain[4];

		public static GameObject CreateTerrainGameObject(TerrainData assignTerrain)
		{
			GameObject go = new GameObject("Terrain");
			go.AddComponent<Terrain>().terrainData = assignTerrain;
			return go;
		}

		public void SetNeighbors(Terrain left, Terrain top, Terrain right, Terrain bottom)
		{
			m_Neighbors = new Terrain[] { left, top, right, bottom };
		}
	}
}
