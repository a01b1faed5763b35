/*
 * Reward popup tied to an ad. On Start it sums each counter's area profit times customer capacity
 * into profit. It then draws a random 1–100 to choose one of seven cash multiples or a 30-diamond
 * prize, records the choice in randomTag and shows the amount. GetReward only hands off to
 * SDKManager with code 5. GetReward1 credits by randomTag, overwrites profit with the credited
 * amount, plays a centred money or diamond burst that shows it, counts an analytics event and
 * hides the popup. Two seconds later StopEff hides the burst and destroys the popup, while
 * NoThanks closes it with nothing credited.
 */
using TMPro;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using System.Numerics;
using UnityEngine.UI;
using CognitioConsulting.Numerics;

public class UI_OtherAdvertise : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the most recently awakened popup wins.
    /// </summary>
    public static UI_OtherAdvertise instance;
    public Text profitText;
    public BigInteger profit;
    public Image ProfitLogo;
    public Sprite Cash;
    public Sprite Diamond;
    /// <summary>
    /// Values 0–6 pick cash multipliers from 90 to 600, and 7 picks the diamond prize; GetReward1
    /// and GetMoney branch on it.
    /// </summary>
    public int randomTag;

    Transform scattersMoney;
    public Transform ScattersItem { get => scattersMoney; set => scattersMoney = value; }

    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // The text must be found before RandomFunc writes into it.
        profitText = transform.Find("BG/ProfitNumText").GetComponent<Text>();
        RandomFunc();
    }
    public void RandomFunc()
    {
        // Both logos are switched on first, and each branch then hides the one that does not
        // apply.
        GameObject.Find("BG/ProfitLogoDiamond").SetActive(true);
        GameObject.Find("BG/ProfitLogo").SetActive(true);
        // profit adds to its current value. A fresh component starts at zero, so one call leaves
        // the sum of AreaProfit[i] × CustomerCapacity[i] over the first CounterNum counters, each
        // product truncated to a whole number.
        for (int i = 0; i < GameData.instance.CounterNum; ++i)
        {
            profit += BigInteger.Parse((((BigDecimal)GameData.instance.AreaProfit[i] * (BigDecimal)GameData.instance.CustomerCapacity[i])).GetWholePart().ToString());
        }
        // Range with int bounds excludes 101, giving 1–100. Bands 1–10 through 61–70 each give a
        // cash tier (10% each), and 71–100 gives the diamonds (30%).
        int randomNum = UnityEngine.Random.Range(1, 101);
        if (randomNum > 0 && randomNum <= 10)
        {
            GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
            // Shown cash is profit / 60 × multiplier, whole part: profit 1200 gives 20 × 90 =
            // 1800.
            profitText.text = $"{FormatChange.instance.NumberFormatChange(((BigDecimal.Parse(profit.ToString())) / (BigDecimal)60 * 90).GetWholePart().ToString())}";
            randomTag = 0;
        }
        else if (randomNum > 10 && randomNum <= 20)
        {
            GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
            profitText.text = $"{FormatChange.instance.NumberFormatChange(((BigDecimal.Parse(profit.ToString())) / (BigDecimal)60 * 175).GetWholePart().ToString())}";
            randomTag = 1;
        }
        else if (randomNum > 20 && randomNum <= 30)
        {
            GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
            profitText.text = $"{FormatChange.instance.NumberFormatChange(((BigDecimal.Parse(profit.ToString())) / (BigDecimal)60 * 260).GetWholePart().ToString())}";
            randomTag = 2;
        }
        else if (randomNum > 30 && randomNum <= 40)
        {
            GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
            profitText.text = $"{FormatChange.instance.NumberFormatChange(((BigDecimal.Parse(profit.ToString())) / (BigDecimal)60 * 345).GetWholePart().ToString())}";
            randomTag = 3;
        }
        else if (randomNum > 40 && randomNum <= 50)
        {
            GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
            profitText.text = $"{FormatChange.instance.NumberFormatChange(((BigDecimal.Parse(profit.ToString())) / (BigDecimal)60 * 430).GetWholePart().ToString())}";
            randomTag = 4;
        }
        else if (randomNum > 50 && randomNum <= 60)
        {
             GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
            profitText.text = $"{FormatChange.instance.NumberFormatChange(((BigDecimal.Parse(profit.ToString())) / (BigDecimal)60 * 515).GetWholePart().ToString())}";
            randomTag = 5;
        }
        else if (randomNum > 60 && randomNum <= 70)
        {
             GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
            // Highest cash tier: profit 1200 shows 20 × 600 = 12000.
            profitText.text = $"{FormatChange.instance.NumberFormatChange(((BigDecimal.Parse(profit.ToString())) / (BigDecimal)60 * 600).GetWholePart().ToString())}";
            randomTag = 6;
        }
        else if (randomNum > 70 && randomNum <= 100)
        {
            GameObject.Find("BG/ProfitLogo").SetActive(false);
            // The diamond prize is fixed at 30 whatever profit is.
            profitText.text = $"30";
            randomTag = 7;
        }
    }

    public void OnEnable()
    {
        // Only full-screen mode 2 hides this panel's own background Image and calls Show2 with a
        // translucent dark colour for both arguments.
        if (MarketManager.Instance.IsFullScreen != 2)
        {
            return;
        }
        GetComponent<Image>().enabled = false;
        FullScreenMaskManager.Instance.Show2(new Color(0.08627451f, 0.078431375f, 0.078431375f, 0.41960785f), new Color(0.08627451f, 0.078431375f, 0.078431375f, 0.41960785f));
    }
    public void GetReward1()
    {
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        // Each case repeats the display formula so the credit equals the number shown, and stores
        // it back in profit for GetMoney. A tag outside 0–7 credits nothing, but the burst still
        // plays.
        switch (randomTag)
        {
            case 0:
                profit = BigInteger.Parse((((BigDecimal.Parse(profit.ToString())) / (BigDecimal)60 * (BigDecimal)90).GetWholePart()).ToString());
                GameData.instance.AddCash(profit);
                break;
            case 1:
                profit = BigInteger.Parse((((BigDecimal.Parse(profit.ToString())) / (BigDecimal)60 * (BigDecimal)175).GetWholePart()).ToString());
                GameData.instance.AddCash(profit);
                break;
            case 2:
                profit = BigInteger.Parse((((BigDecimal.Parse(profit.ToString())) / (BigDecimal)60 * (BigDecimal)260).GetWholePart()).ToString());
                GameData.instance.AddCash(profit);
                break;
            case 3:
                profit = BigInteger.Parse((((BigDecimal.Parse(profit.ToString())) / (BigDecimal)60 * (BigDecimal)345).GetWholePart()).ToString());
                GameData.instance.AddCash(profit);
                break;
            case 4:
                profit = BigInteger.Parse((((BigDecimal.Parse(profit.ToString())) / (BigDecimal)60 * (BigDecimal)430).GetWholePart()).ToString());
                GameData.instance.AddCash(profit);
                break;
            case 5:
                profit = BigInteger.Parse((((BigDecimal.Parse(profit.ToString())) / (BigDecimal)60 * (BigDecimal)515).GetWholePart()).ToString());
                GameData.instance.AddCash(profit);
                break;
            case 6:
                profit = BigInteger.Parse((((BigDecimal.Parse(profit.ToString())) / (BigDecimal)60 * (BigDecimal)600).GetWholePart()).ToString());
                GameData.instance.AddCash(profit);
                break;
            case 7:
                profit = 30;
                GameData.instance.AddDiamond(30);
                break;
        }
        // Must follow the switch, because GetMoney formats profit after it has been replaced by
        // the credited amount.
        GetMoney();
        // Increments the counter, reports it under the UmengOther key and writes the counts.
        GameData.instance.UmengOtherNum++;
        SDKManager.Instance.UmengEventSDK(GameData.UmengOther.ToString(), GameData.instance.UmengOtherNum.ToString());
        GameData.instance.writeUmengTimes();
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        gameObject.SetActive(false);
        // StopEff hides the burst and destroys the already hidden popup.
        Invoke("StopEff", 2.0f);
    }

    public void GetReward()
    {
        // Only hands off to SDKManager with code 5; crediting happens in GetReward1.
        SDKManager.Instance.BirdSDK(5);
    }

    public void GetMoney()
    {
        // Tag 7 uses the diamond burst; in either prefab the children ScattersMoney and Money are
        // looked up by name.
        if (randomTag == 7)
        {
            ScattersItem = VipCarManager.Instance.Spawnpool.Spawn("ScattersDiamondShow");
        }
        else
        {
            ScattersItem = VipCarManager.Instance.Spawnpool.Spawn("ScattersMoneyShow");
        }
        ScattersItem.parent = MarketManager.Instance.EffectManager;
        ScattersItem.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        ScattersItem.eulerAngles = new Vector3(135, -45, 0);
        ScattersItem.transform.Find("ScattersMoney").GetComponent<ParticleSystem>().Play();
        string money = FormatChange.instance.NumberFormatChange(profit.ToString());
        ScattersItem.transform.Find("Money").GetComponent<TextMeshPro>().text = money;
    }
    public void StopEff()
    {
        ScattersItem.gameObject.SetActive(false);
        Destroy(this.gameObject);
    }
    public void NoThanks()
    {
        // Releases the UI lock and input and removes the mask without any reward.
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
