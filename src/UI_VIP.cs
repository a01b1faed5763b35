using System.Collections;
using System.Numerics;
using CognitioConsulting.Numerics;
using UnityEngine;

/// <summary>
/// Offer shown when a parked VIP car is tapped. The car hands over its cancel and ok routines;
/// NoThanks sends the car away with nothing, GetReward plays an ad whose reward, GetReward1, pays a
/// tier drawn with GameData.rewardNum and Probability and then sends the car away with the payout
/// effect.
/// </summary>
public class UI_VIP : MonoBehaviour
{
    public static UI_VIP instance;
    private IEnumerator cancle;
    private IEnumerator ok;

    void Awake()
    {
        instance = this;
    }

    public void GetBackCall(IEnumerator cancle, IEnumerator ok)
    {
        this.cancle = cancle;
        this.ok = ok;
    }

    public void NoThanks()
    {
        Sound.Instance.PlayAudioByName("8");
        Close(cancle);
    }

    public void GetReward()
    {
        SDKManager.Instance.BirdSDK(3);
    }

    /// <summary>
    /// Tiers 0 to 6 pay rewardNum seconds of the per-minute income in cash, as the ad pop-up's
    /// tiers do; the last tier (7) pays rewardNum[7] diamonds.
    /// </summary>
    public void GetReward1()
    {
        int tag = 0;
        float roll = UnityEngine.Random.value;
        while (tag < GameData.instance.Probability.Length - 1 && roll >= GameData.instance.Probability[tag])
        {
            roll -= GameData.instance.Probability[tag];
            tag++;
        }
        BigInteger profit = GameData.instance.rewardNum[tag];
        if (tag == 7)
        {
            GameData.instance.AddDiamond(GameData.instance.rewardNum[tag]);
        }
        else
        {
            profit = ((BigDecimal)GameData.instance.ProfitPerMin() * (BigDecimal)GameData.instance.rewardNum[tag] / (BigDecimal)60).GetWholePart();
            GameData.instance.AddCash(profit);
        }
        VipCarManager.Instance.RandomTag = tag;
        GameData.instance.ProfitText = FormatChange.instance.NumberFormatChange(profit.ToString());
        GameData.instance.UmengVIPNum++;
        SDKManager.Instance.UmengEventSDK(GameData.UmengVIP.ToString(), GameData.instance.UmengVIPNum.ToString());
        GameData.instance.writeUmengTimes();
        Close(ok);
    }

    private void Close(IEnumerator carCall)
    {
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        StartCoroutine(carCall);
        Destroy(gameObject);
    }
}
