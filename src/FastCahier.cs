/*
 * A pop-up that lets the player decline an offer or take the fast cashier reward. Both closing
 * paths restore touch input, clear the open-UI id and hide the mask before destroying the pop-up.
 * GetReward only hands code 2 to the SDK. GetReward1 performs the grant, then bumps and saves an
 * analytics counter.
 */
using UnityEngine;
using UnityEngine.UI;

public class FastCahier : MonoBehaviour
{
    public static FastCahier instance;
    [HideInInspector]
    public Button bt_nothanks;
    [HideInInspector]
    public Button bt_watchVideo;
    void Awake()
    {
        // Each Awake overwrites the static reference, so it points at the most recently created
        // pop-up.
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        bt_nothanks = GameObject.Find("BG/BT_nothanks").GetComponent<Button>();
        bt_watchVideo = GameObject.Find("BG/BT_watchVideo").GetComponent<Button>();
    }

    public void OnEnable()
    {
        if (MarketManager.Instance.IsFullScreen != 2)
            return;
        // Only in full-screen mode 2 is the panel's own background hidden and the mask shown
        // instead, given the same dark translucent colour twice.
        GetComponent<Image>().enabled = false;
        FullScreenMaskManager.Instance.Show2(new Color(22f / 255f, 20f / 255f, 20f / 255f, 107f / 255f)
            , new Color(22f / 255f, 20f / 255f, 20f / 255f, 107f / 255f));
    }

    public void NoThanks()
    {
        Sound.Instance.PlayAudioByName("8");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        Destroy(gameObject);
    }

    public void GetReward1()
    {
        Sound.Instance.PlayAudioByName("8");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        GameData.Instance.FastTrackCashierIsTrue();
        UI_MainMenu.Instance.SetFastTrackCashierGoA();

 
        // 友盟
        GameData.instance.UmengFastCashierNum++;
        SDKManager.Instance.UmengEventSDK("" + (int)UmengEvents.EVENT_FAST_CASH_BUTTONCLICKS, "" + GameData.instance.UmengFastCashierNum);
        GameData.instance.writeUmengTimes();
        Destroy(gameObject);
    }

    public void GetReward()
    {
        SDKManager.Instance.BirdSDK(2);
    }
}
