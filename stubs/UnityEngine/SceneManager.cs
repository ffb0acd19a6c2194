// Stand-in of the Unity engine: SceneManager and Scene. A scene is the prefab file
// Resources/Scenes/<name>.prefab; loads happen at the end of the frame (see StandIn.Engine).
using UnityEngine.StandIn;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.RequestScene(sceneName); }
		public static Scene GetActiveScene() { return new Scene(Engine.s_sceneName); }
	}

	public struct Scene
	{
		readonly string m_name;

		internal Scene(string name) { m_name = name; }

		public string name { get { return m_name; } }
		public bool isLoaded { get { return m_name != null; } }
		public bool IsValid() { return m_name != null; }
	}
}
