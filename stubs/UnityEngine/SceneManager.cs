// Stand-in of the Unity engine: SceneManager. A scene is the prefab file Resources/Scenes/<name>.prefab;
// loads happen at the end of the frame (see StandIn.Engine).
using UnityEngine.StandIn;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.RequestScene(sceneName); }
	}
}
