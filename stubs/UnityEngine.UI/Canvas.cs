// Plain stand-in for Unity's UnityEngine.Canvas (UI module).
namespace UnityEngine
{
	public class Canvas : Behaviour
	{
		public bool overrideSorting;
		public int sortingOrder;
	}
}
