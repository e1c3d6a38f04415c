// Plain stand-in for Unity's UnityEngine.SceneManagement, written for this project; not Unity's code.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Same as Application.LoadLevel: the host loads the scene at the end of the frame.
		public static void LoadScene(int sceneBuildIndex) => Application.LoadLevel(sceneBuildIndex);
	}
}
