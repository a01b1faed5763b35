using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Click target on a world object: the parking lot (id 0), the office (1), a checkout counter (2)
/// or a shop (3 + its ShopType). Like the main-menu buttons, a click only requests the panel;
/// AndroidTouch opens it on the tap's release.
/// </summary>
public class UIOpenClick : MonoBehaviour, IPointerClickHandler
{
    public int id;

    public void OnPointerClick(PointerEventData eventData)
    {
        if (UICalledManager.Instance.OpenUIID != -1)
            return;
        UICalledManager.Instance.OpenUIID = id;
    }
}
