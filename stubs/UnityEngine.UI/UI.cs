// Plain stand-in for Unity's UnityEngine.UI package (Graphic, Image, Text, Selectable, Button, Slider, ScrollRect).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		[SerializeField] private Color m_Color = Color.white;
		public virtual Color color { get => m_Color; set => m_Color = value; }
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic
	{
		[SerializeField] private Sprite m_Sprite;
		[SerializeField] private float m_FillAmount = 1f;

		public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
		public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }

		// Sprites here carry no pixels, so there is no native size to apply.
		public void SetNativeSize() { }
	}

	public class Text : MaskableGraphic
	{
		[SerializeField] private string m_Text = "";
		public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
	}

	// Pressing a selectable selects it in the EventSystem (UICashier reads the selection).
	public class Selectable : UIBehaviour, IPointerDownHandler
	{
		private Image m_Image;

		// The target graphic: the Image on the same object, as the editor wires it.
		public Image image => m_Image != null ? m_Image : (m_Image = GetComponent<Image>());

		public virtual void OnPointerDown(PointerEventData eventData)
		{
			if (IsActive()) EventSystem.current.SetSelectedGameObject(gameObject);
		}
	}

	public class Button : Selectable, IPointerClickHandler
	{
		[Serializable] public class ButtonClickedEvent : UnityEvent { }

		[SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
		public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (IsActive()) m_OnClick.Invoke();
		}
	}

	public class Slider : Selectable
	{
		[SerializeField] private float m_MaxValue = 1f;
		[SerializeField] private float m_Value;

		// The value stays within 0..maxValue.
		public float maxValue { get => m_MaxValue; set { m_MaxValue = value; this.value = m_Value; } }
		public float value { get => m_Value; set => m_Value = Mathf.Clamp(value, 0f, m_MaxValue); }
	}

	public class ScrollRect : UIBehaviour { }
}
