using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The manager panel (UICalledManager.CallManager). The code holds no price or purchase for the
/// manager, so it shows what GameData.managerCount gives (a manager keeps offline profit coming
/// for 600 minutes instead of 120) and closes.
/// </summary>
public class UI_manager : MonoBehaviour
{
    public Text managerText;

    void Start()
    {
        managerText.text = "经理: " + GameData.instance.managerCount + "\n离线收益: " + (GameData.instance.managerCount == 1 ? 600 : 120) + "分钟";
    }

    public void Back()
    {
        Sound.Instance.PlayAudioByName("10");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        UI_MainMenu.Instance.Task1();
        Destroy(gameObject);
    }
}
