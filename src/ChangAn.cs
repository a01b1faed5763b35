/*
 * Makes a UI element act as a hold-to-repeat button. Pressing fires m_OnLongpress once, and while
 * the pointer stays down Update fires it again each time more than interval seconds have passed.
 * Releasing or leaving stops the repeats. When the linked object go is active at press time, the
 * button shrinks to 95% and each firing spawns a pooled flash that grows and fades. The original
 * size is saved in Awake and restored on release, on exit, or when go becomes inactive.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChangAn : MonoBehaviour, IPointerDownHandler, IEventSystemHandler, IPointerUpHandler, IPointerExitHandler
{
	private void Awake()
	{
		this.oldWidth = base.gameObject.GetComponent<RectTransform>().sizeDelta.x;
		this.oldHeight = base.gameObject.GetComponent<RectTransform>().sizeDelta.y;
	}

	private void Start()
	{
	}

	/// <summary>
	/// The flash starts at scale zero on go's position and waits 0.1 seconds. It then scales to 1.5
	/// over half a second while its alpha falls linearly from 1 to 0; for example, at 0.25 seconds
	/// alpha is 0.5. Finally it is shrunk to zero and deactivated.
	/// </summary>
	private IEnumerator CreateButtonFlash()
	{
		Transform ButtonFlash = FamilyManager.Instance.SpawnPool.Spawn("ButtonFlash1");
		ButtonFlash.localScale = new Vector3(0f, 0f, 0f);
		ButtonFlash.SetParent(MarketManager.Instance.ButtonFlashAll);
		ButtonFlash.GetComponent<RectTransform>().position = this.go.GetComponent<RectTransform>().position;
		Color color = ButtonFlash.GetComponent<Image>().color;
		color.a = 1f;
		ButtonFlash.GetComponent<Image>().color = color;
		yield return new WaitForSeconds(0.1f);
		iTween.ScaleTo(ButtonFlash.gameObject, Vector3.one * 1.5f, 0.5f);
		float time = 0f;
		while (time < 0.5f)
		{
			color = ButtonFlash.GetComponent<Image>().color;
			color.a = 1f - time / 0.5f;
			ButtonFlash.GetComponent<Image>().color = color;
			time += Time.deltaTime;
			yield return 0;
		}
		iTween.ScaleTo(ButtonFlash.gameObject, Vector3.one * 0f, 0f);
		ButtonFlash.gameObject.SetActive(false);
		yield break;
	}

	private void Update()
	{
		// With interval 0.1 and a held pointer, the event repeats roughly ten times a second.
		if (this.isPointDown && Time.time - this.lastInvokeTime > this.interval)
		{
			if (this.isActive)
			{
				base.StartCoroutine("CreateButtonFlash");
			}
			this.m_OnLongpress.Invoke();
			this.lastInvokeTime = Time.time;
		}
		// If go is deactivated mid-press, the shrink is undone and flashes stop, but repeats
		// continue while the pointer is down.
		if (this.go != null && !this.go.activeInHierarchy && this.isActive)
		{
			this.isActive = false;
			base.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.oldWidth, this.oldHeight);
		}
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		this.m_OnLongpress.Invoke();
		this.isPointDown = true;
		this.isActive = this.go != null && this.go.activeInHierarchy;
		if (this.go != null && this.go.activeInHierarchy)
		{
			base.StartCoroutine("CreateButtonFlash");
			float x = this.oldWidth * 0.95f;
			float y = this.oldHeight * 0.95f;
			base.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(x, y);
		}
		// Starting the timer at press time keeps the first repeat from firing until interval has
		// passed.
		this.lastInvokeTime = Time.time;
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		this.isActive = false;
		if (this.go != null && this.go.activeInHierarchy)
		{
			base.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.oldWidth, this.oldHeight);
		}
		this.isPointDown = false;
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		this.isActive = false;
		if (this.go != null && this.go.activeInHierarchy)
		{
			base.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.oldWidth, this.oldHeight);
		}
		this.isPointDown = false;
	}

	public float interval = 0.1f;

	[SerializeField]
	private UnityEngine.Events.UnityEvent m_OnLongpress = new UnityEngine.Events.UnityEvent();

	public GameObject go;

	private bool isPointDown;

	private float lastInvokeTime;

	private float oldWidth;

	private float oldHeight;

	private Image imgButton;

	private Animation ani;

	private bool isActive;
}
