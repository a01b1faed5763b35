// Plain stand-in for Unity's UnityEngine.SceneManagement.SceneManager and UnityEngine.AsyncOperation.
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		internal int loadedFrame;
		public bool allowSceneActivation { get; set; } = true;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Builds scenes from the host's scene table (Engine.RegisterScene), single mode.</summary>
	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			var op = new AsyncOperation { scene = sceneName };
			Engine.loads.Add(op);
			return op;
		}
	}
}
