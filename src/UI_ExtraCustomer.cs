/*
 * Decline and reward both end in Close. GetReward only calls SDKManager.BirdSDK with 0. GetReward1
 * spawns the bus, raises and saves the bus counter, and sends that count as an analytics event.
 */
using UnityEngine;

/// <summary>
/// Bus event pop-up: watching the ad (GetReward) brings a bus of extra customers, GetReward1.
/// </summary>
public class UI_ExtraCustomer : MonoBehaviour
{
    public static UI_ExtraCustomer instance;

    void Awake()
    {
        instance = this;
    }

    public void NoThanks()
    {
        Sound.Instance.PlayAudioByName("8");
        Close();
    }

    public void GetReward()
    {
        SDKManager.Instance.BirdSDK(0);
    }

    public void GetReward1()
    {
        Sound.Instance.PlayAudioByName("8");
        BusManager.Instance.CreaterBus();
        GameData.instance.UmengBusNum++;
        SDKManager.Instance.UmengEventSDK(GameData.UmengBus.ToString(), GameData.instance.UmengBusNum.ToString());
        GameData.instance.writeUmengTimes();
        Close();
    }

    private void Close()
    {
        // UIOpenClick ignores clicks until OpenUIID is -1 again, so this reset lets world objects
        // request panels once more.
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        Destroy(gameObject);
    }
}
