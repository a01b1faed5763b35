// Plain stand-in for Unity's UnityEngine.EventSystems (EventSystem, UIBehaviour, event data, pointer handler interfaces).
namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() => isActiveAndEnabled;
	}

	// Holds the selected object. `current` is the last enabled one; with none in the scene a plain
	// one is made on first use, on its own DontDestroyOnLoad object named "EventSystem".
	public class EventSystem : UIBehaviour
	{
		private static EventSystem s_Current;
		private GameObject m_Selected;

		public static EventSystem current
		{
			get
			{
				if (s_Current == null)
				{
					GameObject go = new GameObject("EventSystem");
					DontDestroyOnLoad(go);
					s_Current = go.AddComponent<EventSystem>();
				}
				return s_Current;
			}
		}

		public GameObject currentSelectedGameObject => m_Selected;

		public void SetSelectedGameObject(GameObject selected) => m_Selected = selected;

		private void OnEnable() => s_Current = this;

		private void OnDisable()
		{
			if (s_Current == this) s_Current = null;
		}
	}

	public class PointerEventData
	{
		public PointerEventData(EventSystem eventSystem) { }
	}

	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
}
