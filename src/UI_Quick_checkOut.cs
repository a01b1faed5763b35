/*
 * Express-checkout offer popup: WatchVideo hands off to SDKManager with code 1, WatchVideo1
 * switches express checkout on through UI_MainMenu and GameData, counts an analytics event and
 * closes, and NoThanks closes without it.
 */
using CognitioConsulting.Numerics;
using UnityEngine;
using UnityEngine.UI;

public class UI_Quick_checkOut : MonoBehaviour
{
    public static UI_Quick_checkOut instance;
    public Text durantionTime;
    public Button noThanks;
    public Button watchVideo;
    public float rewardTime;

    void Awake()
    {
        instance = this;
    }
    public void OnEnable()
    {
        // Only full-screen mode 2 hides the panel's background and shows the translucent Show2
        // mask.
        if (MarketManager.Instance.IsFullScreen != 2)
        {
            return;
        }
        GetComponent<Image>().enabled = false;
        FullScreenMaskManager.Instance.Show2(new Color(0.08627451f, 0.078431375f, 0.078431375f, 0.41960785f), new Color(0.08627451f, 0.078431375f, 0.078431375f, 0.41960785f));
    }

    public void NoThanks()
    {
        Sound.Instance.PlayAudioByName("8");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        Destroy(gameObject);
    }

    public void WatchVideo1()
    {
        Sound.Instance.PlayAudioByName("8");
        // Scales the current frame time by 120, so a 0.02 s frame gives 2.4.
        rewardTime = Time.deltaTime * 60 * 2;
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        UI_MainMenu.Instance.SetExpressCheckOutGoA();
        GameData.Instance.ExpressCheckoutIsTrue();
        GameData.instance.UmengCheckOutNum++;
        SDKManager.Instance.UmengEventSDK(GameData.UmengCheckOut.ToString(), GameData.instance.UmengCheckOutNum.ToString());
        GameData.instance.writeUmengTimes();
        Destroy(gameObject);
    }
    public void WatchVideo()
    {
        SDKManager.Instance.BirdSDK(1);
    }
}
