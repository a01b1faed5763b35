using UnityEngine;

/// <summary>
/// Watch-video pop-up: the ad (VideoClick) sets the profit multiplier adTimes to 2, which each
/// area's profit takes up when next worked out, for BoostSeconds that UI_MainMenu counts down and
/// shows; VideoClick1 starts it.
/// </summary>
public class UIAdvertising : MonoBehaviour
{
    public static UIAdvertising instance;
    private const float BoostSeconds = 4 * 3600;

    void Awake()
    {
        instance = this;
    }

    public void NoThanks()
    {
        Sound.Instance.PlayAudioByName("8");
        Close();
    }

    public void VideoClick()
    {
        SDKManager.Instance.BirdSDK(4);
    }

    public void VideoClick1()
    {
        Sound.Instance.PlayAudioByName("8");
        GameData.instance.adTimes = 2;
        GameData.instance.WriteAdTimes();
        GameData.instance.AdDurantionTime = BoostSeconds;
        GameData.instance.WriteADtime();
        UI_MainMenu.Instance.time = BoostSeconds;
        UI_MainMenu.Instance.count = 0;
        UI_MainMenu.Instance.dontHaveAd.SetActive(false);
        UI_MainMenu.Instance.haveAd.SetActive(true);
        UI_MainMenu.Instance.AdState();
        GameData.instance.UmengADNum++;
        SDKManager.Instance.UmengEventSDK(GameData.UmengAD.ToString(), GameData.instance.UmengADNum.ToString());
        GameData.instance.writeUmengTimes();
        Close();
    }

    private void Close()
    {
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        Destroy(gameObject);
    }
}
