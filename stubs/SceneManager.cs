// Stand-in for Unity's scene manager: scenes by name or build index, opened by Engine at the end
// of the frame.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
		public string name;
	}

	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) { Engine.Load(sceneBuildIndex); }
		public static void LoadScene(string sceneName) { Engine.Load(Engine.scenes.FindIndex(s => s.Key == sceneName)); }
		public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.open, name = Engine.scenes[Engine.open].Key }; }
	}
}
