// Plain stand-in for Unity's AI Navigation package (NavMeshSurface).
namespace UnityEngine.AI
{
	public class NavMeshSurface : MonoBehaviour
	{
		// No script here moves by navmesh (agents walk A* paths), so a bake has nothing to build.
		public void BuildNavMesh() { }
	}
}
