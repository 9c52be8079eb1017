// Stand-in for the Unity engine's scene manager (UnityEngine.SceneManagement): loads take effect at the
// end of the frame, when the host builds the scene; then sceneLoaded is raised.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single }

	public struct Scene
	{
		public Scene(string name, int buildIndex)
		{
			this.name = name;
			this.buildIndex = buildIndex;
		}

		public string name { get; }
		public int buildIndex { get; }
	}

	public static class SceneManager
	{
		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() { return Engine.scene; }

		public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }

		internal static void Loaded(Scene scene) { sceneLoaded?.Invoke(scene, LoadSceneMode.Single); }
	}
}
