/*
 * Offline-earnings popup. On Start it picks the manager or no-manager option, turns the absolute
 * time difference from GameData into a capped duration, and shows that duration times the
 * per-minute profit. A claim credits that amount once, twice, or three times for 20 diamonds. Each
 * claim then releases the UI lock and input, hides the mask, deactivates the popup and plays a
 * centred money burst that shows the credited sum. Two seconds later StopEff or StopEff2 hides the
 * burst and destroys the popup, and StopEff also goes through Back2, which refreshes the main
 * menu. The shared durTime and showText fields carry the amount from Start to the claim, and from
 * the claim to the effect.
 */
using CognitioConsulting.Numerics;
using System.Numerics;
using TMPro;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;

public partial class UI_Offline : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts can reach the popup; any later instance overwrites it.
    /// </summary>
    public static UI_Offline instance;
    public Text profitPerSecText;
    public Text profitText;
    public Text diamondText;
    Transform scattersMoney;
    public Transform ScattersMoney { get => scattersMoney; set => scattersMoney = value; }
    public Text offlineProfitText;

    public Button goToStore;
    public Button getTwoTimes;
    public Button getThreeTimes;
    public Slider slider;

    public Sprite originalNoManager;
    public Sprite originalHaveManager;

    public Sprite noManager1;
    public Sprite haveManager1;

    public Button noManager;
    public Button haveManager;
    public Button getManager;
    public Image choose1;
    public Image choose2;
    public Button bt_Back;
    public int count;

    public BigInteger profit;

    public double time;
    /// <summary>
    /// durTime is the capped duration that the display and every claim multiply by ProfitPerMin; it
    /// is written only in Start.
    /// </summary>
    public double durTime;
    public float durationTime; //两次离线的时间差
    private string showText;
    private Button clickButton;
    private Sprite canClick;
    private Sprite cannotClick;
    public GameObject video;
    public GameObject diamond;
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Enabled and disabled looks for the diamond button, swapped by JudgementButton;
        // clickButton is found as the child BT_useDiamond.
        canClick = Resources.Load<Sprite>("Texture/UI/offline_profit/cs_lxsy_hqan1");
        cannotClick = Resources.Load<Sprite>("Texture/UI/offline_profit/cs1");
        clickButton = transform.Find("BT_useDiamond").GetComponent<Button>();

        noManager = GameObject.Find("BT_noManager").GetComponent<Button>();
        haveManager = GameObject.Find("BT_Manager").GetComponent<Button>();
        offlineProfitText = GameObject.Find("ProfitNumText").GetComponent<Text>();
       
        // A managerCount of exactly 1 preselects the manager option with slider 5; any other count
        // falls to the no-manager option with slider 1, the same test HaveManager uses.
        if (GameData.instance.managerCount == 1)
        {
            choose2.gameObject.SetActive(true);
            choose1.gameObject.SetActive(false);
            slider.value = 5;
        }
        else
        {
            choose1.gameObject.SetActive(true);
            choose2.gameObject.SetActive(false);
            slider.value = 1;
        }
        // time is the slider value times 60, so 5 gives 300 and 1 gives 60.
        time = slider.value * 60f;
        durationTime = GameData.instance.TimeDifference;
        // A negative difference is mirrored, so -250 becomes 250 before capping.
        if (durationTime < 0)
        {
            durationTime = -durationTime;
        }
        durTime = durationTime;
        // Below 120 the value gains 0.01 (90 becomes 90.01). Above 120, a manager allows up to 600
        // (300 becomes 300.01, 900 becomes 600), and otherwise the value is set to 120. Exactly
        // 120 passes unchanged.
        if (durTime < 120)
        {
            durTime += 0.01f;
        }
        else if (durTime > 120)
        {
            if (GameData.instance.managerCount == 1)
            {
                if (durTime <= 600)
                {
                    durTime += 0.01f;
                }
                else
                {
                    durTime = 600;
                }
            }
            else
            {
                durTime = 120;
            }
        }
        // Shows the whole part of durTime times ProfitPerMin, e.g. 300.01 × 50 = 15000.5 shows
        // 15000; the claim methods recompute the same product.
        offlineProfitText.text = FormatChange.instance.NumberFormatChange(((BigDecimal)durTime * (BigDecimal)GameData.instance.ProfitPerMin()).GetWholePart().ToString());

        // Runs last so the diamond button reflects the balance when the popup opens.
        JudgementButton();
    }

    public void OnEnable()
    {
        // The mask is shown only when IsFullScreen is non-zero.
        if (MarketManager.Instance.IsFullScreen == 0)
        {
            return;
        }
        FullScreenMaskManager.Instance.Show(new Color(0.011764706f, 0.6784314f, 0.6117647f, 1.0f), Color.white);
    }
    void Update()
    {
        // When the new-city tutorial starts, Back claims the single amount; that deactivates the
        // object, which stops further Update calls.
        if (MarketManager.Instance.IsStartNewCityTeach == 1)
        {
            Back();
        }
    }
    public void NoManager()
    {
        slider.value = 1;
        noManager.GetComponent<Image>().sprite = originalNoManager;
        haveManager.GetComponent<Image>().sprite = originalHaveManager;
        choose1.gameObject.SetActive(true);
        choose2.gameObject.SetActive(false);
    }

    public void HaveManager()
    {
        // Only managerCount 1 switches to the manager layout; otherwise the Button component is
        // disabled so it no longer reacts.
        if (GameData.instance.managerCount == 1)
        {
            haveManager.enabled = true;
            slider.value = 5;
            noManager.GetComponent<Image>().sprite = noManager1;
            haveManager.GetComponent<Image>().sprite = haveManager1;
            choose2.gameObject.SetActive(true);
            choose1.gameObject.SetActive(false);
        }
        else
        {
            haveManager.enabled = false;
        }
    }

    public void GetManager()
    {
        UICalledManager.instance.CallManager();
    }
    public void GetTwoTimesProfit1()
    {
        // Doubles the whole part before crediting, so 15000 credits 30000. showText comes from the
        // same product, and it must be set before GetMoneyEffect reads it.
        GameData.instance.AddCash(((BigDecimal)durTime * (BigDecimal)GameData.instance.ProfitPerMin()).GetWholePart() * 2);
        showText = FormatChange.instance.NumberFormatChange((((BigDecimal)durTime * (BigDecimal)GameData.instance.ProfitPerMin()).GetWholePart() * 2).ToString());
        // Deactivation hides the popup at once; destruction waits for the StopEff that
        // GetMoneyEffect schedules.
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        gameObject.SetActive(false);
        GetMoneyEffect();
    }
    public void GetTimesProfit1()
    {
        GameData.instance.AddCash(((BigDecimal)durTime * (BigDecimal)GameData.instance.ProfitPerMin()).GetWholePart());
        showText = FormatChange.instance.NumberFormatChange((((BigDecimal)durTime * (BigDecimal)GameData.instance.ProfitPerMin()).GetWholePart()).ToString());
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        gameObject.SetActive(false);
        GetMoneyEffect2();
    }
    public void GetMoneyEffect2()
    {
        // The burst comes from the VIP car spawn pool, goes under the effect root, and is placed
        // at the world point under the screen centre.
        ScattersMoney = VipCarManager.Instance.Spawnpool.Spawn("ScattersMoneyShow");
        ScattersMoney.parent = MarketManager.Instance.EffectManager;
        ScattersMoney.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        ScattersMoney.eulerAngles = new Vector3(135, -45, 0);
        ScattersMoney.transform.Find("ScattersMoney").GetComponent<ParticleSystem>().Play();
        ScattersMoney.transform.Find("Money").GetComponent<TextMeshPro>().text = showText;
        // StopEff2 destroys the popup directly, without the main-menu refresh that StopEff does
        // through Back2.
        Invoke("StopEff2", 2.0f);
    }
    public void GetTwoTimesProfit()
    {
        // Only hands off to SDKManager with code 6; no cash is credited here.
        SDKManager.Instance.BirdSDK(6);
    }
    public void GetThreeTimesProfit()
    {
        // Deducts 20 diamonds; the balance test lives in JudgementButton, which disables this
        // button below 20.
        GameData.instance.AddDiamond(-20);
        // Triple payout: a whole part of 15000 credits 45000.
        GameData.instance.AddCash(((BigDecimal)durTime * (BigDecimal)GameData.instance.ProfitPerMin()).GetWholePart() * 3);
        showText = FormatChange.instance.NumberFormatChange((((BigDecimal)durTime * (BigDecimal)GameData.instance.ProfitPerMin()).GetWholePart() * 3).ToString());
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        gameObject.SetActive(false);
        GetMoneyEffect();
    }
    public void GetMoneyEffect()
    {
        ScattersMoney = VipCarManager.Instance.Spawnpool.Spawn("ScattersMoneyShow");
        ScattersMoney.parent = MarketManager.Instance.EffectManager;
        ScattersMoney.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        ScattersMoney.eulerAngles = new Vector3(135, -45, 0);
        ScattersMoney.transform.Find("ScattersMoney").GetComponent<ParticleSystem>().Play();
        ScattersMoney.transform.Find("Money").GetComponent<TextMeshPro>().text = showText;
        Invoke("StopEff", 2.0f);
    }
    public void StopEff()
    {
        // Hides the spawned burst, then Back2 refreshes the main menu and destroys the popup.
        ScattersMoney.gameObject.SetActive(false);
        Back2();
    }
    public void StopEff2()
    {
        ScattersMoney.gameObject.SetActive(false);
        Destroy(gameObject);
    }
    public void Back2()
    {
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        UI_MainMenu.Instance.Task1();
        Destroy(gameObject);
    }
        /// <summary>
        /// Does its own cleanup and Task1, then GetTimesProfit1 repeats the cleanup, credits the
        /// single amount and schedules StopEff2 to destroy the popup.
        /// </summary>
        public void Back()
    {
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        UI_MainMenu.Instance.Task1();
        GetTimesProfit1();
    }
    /// <summary>
    /// Sets which claims can be pressed: the 3x claim (BT_useDiamond) costs 20 diamonds, so it is
    /// enabled only with 20 or more; the 2x claim plays an ad, so it is offered only where ads run.
    /// </summary>
    public void JudgementButton()
    {
        bool enough = GameData.instance.Diamond >= 20;
        clickButton.enabled = enough;
        clickButton.GetComponent<Image>().sprite = enough ? canClick : cannotClick;
        video.SetActive(!GameData.instance.IsOPPO);
    }
}
