// Stand-in for Unity's SceneManager: scenes are not written, so loading one builds nothing; loads, unloads and moves are recorded.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }

		public bool isLoaded => SceneManager.loaded.Contains(name);
	}

	public enum LoadSceneMode
	{
		Single,
		Additive
	}

	public static class SceneManager
	{
		internal static readonly List<string> loaded = new List<string>();
		static string active = "";

		public static Scene GetActiveScene() => new Scene { name = active };

		public static Scene GetSceneByName(string name) => new Scene { name = name };

		public static void MoveGameObjectToScene(GameObject go, Scene scene) => go.scene = scene;

		public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			// The scene counts as loaded and active at once, whereas Unity completes an async load
			// on later frames.
			if (mode == LoadSceneMode.Single)
			{
				loaded.Clear();
				active = sceneName;
			}
			loaded.Add(sceneName);
			return new AsyncOperation();
		}

		public static AsyncOperation UnloadSceneAsync(string sceneName)
		{
			loaded.Remove(sceneName);
			return new AsyncOperation();
		}

		internal static void Reset()
		{
			loaded.Clear();
			active = "";
		}
	}
}
