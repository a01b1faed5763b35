/*
 * Sets a draw order at Start. On a UI object it uses an overriding Canvas, adding one if missing;
 * otherwise it sets the order on every child Renderer.
 */
using UnityEngine;

public class UIDepth : MonoBehaviour
{
	private void Start()
	{
		if (this.isUI)
		{
			Canvas canvas = base.GetComponent<Canvas>();
			if (canvas == null)
			{
				canvas = base.gameObject.AddComponent<Canvas>();
			}
			canvas.overrideSorting = true;
			canvas.sortingOrder = this.order;
		}
		else
		{
			foreach (Renderer renderer in base.GetComponentsInChildren<Renderer>())
			{
				renderer.sortingOrder = this.order;
			}
		}
	}

	public bool isUI = true;

	public int order;
}
