// Stand-in for Unity's UnityEngine.SceneManagement.SceneManager and Scene: scenes are built by the builders registered in Headless.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			if (!Engine.s_scenes.ContainsKey(sceneName))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been registered.");
				return null;
			}
			var op = new AsyncOperation { _scene = sceneName };
			Engine.s_loads.Add(op);
			return op;
		}

		public static Scene GetSceneByName(string name) => name == Engine.s_activeScene ? new Scene { name = name } : default(Scene);

		public static bool SetActiveScene(Scene scene)
		{
			if (scene.name == null || scene.name != Engine.s_activeScene)
				throw new System.ArgumentException("SceneManager.SetActiveScene failed; scene is not loaded and therefore cannot be set active");
			return true;
		}
	}
}
