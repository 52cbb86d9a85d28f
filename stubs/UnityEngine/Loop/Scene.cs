// Stand-in for the engine's Scene (UnityEngine.SceneManagement): which loaded scene an object is in.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		private int m_BuildIndex;

		internal Scene(int buildIndex)
		{
			m_BuildIndex = buildIndex;
		}

		public int buildIndex { get { return m_BuildIndex; } }
	}
}
