using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the full-screen mask that UICalledManager.CallMainMenu puts on the canvas behind the
/// panels. Show colours its Top and Bottom strips, the screen parts a panel leaves free; Show2 also
/// covers the Middle, standing in for the background a pop-up hides. Hide takes it away.
/// </summary>
public class FullScreenMaskManager : MonoBehaviour
{
    public static FullScreenMaskManager Instance;
    private GameObject mask;

    void Awake()
    {
        Instance = this;
    }

    // Looked up again after a scene change has destroyed the last one.
    private GameObject Mask()
    {
        if (mask == null)
        {
            mask = GameObject.Find("FullScreenMask(Clone)");
        }
        return mask;
    }

    public void Show(Color top, Color bottom)
    {
        Paint(top, bottom).enabled = false;
    }

    public void Show2(Color top, Color bottom)
    {
        Paint(top, bottom).enabled = true;
    }

    private Image Paint(Color top, Color bottom)
    {
        Transform t = Mask().transform;
        t.gameObject.SetActive(true);
        t.Find("Top").GetComponent<Image>().color = top;
        t.Find("Bottom").GetComponent<Image>().color = bottom;
        Image middle = t.Find("Middle").GetComponent<Image>();
        middle.color = top;
        return middle;
    }

    public void Hide()
    {
        Mask().SetActive(false);
    }

    /// <summary>
    /// On a tall screen, moves the mask up with the menu by half the height beyond the reference
    /// layout, as UI_MainMenu.FixPos does.
    /// </summary>
    public void FixPos()
    {
        Vector3 pos = Mask().transform.position;
        pos.y += (Screen.height - MarketManager.Instance.FixScreenHeigit) / 2;
        Mask().transform.position = pos;
    }
}
