/*
 * Parking screen showing the lot's grade, usage and car count, and the billboard's grade, arrival
 * rate and upgrade cost, with upgrade buttons for both. Start fills the texts, then ButtonJudge
 * marks maxed items and ButtonState enables only the upgrades the cash covers. ParkingUpgrade and
 * AdvertiseUpgrade pay, raise a grade, save and call Start again to refresh everything.
 * FixedUpdate keeps usage and car count current, and Back closes the screen, setting input by
 * tutorial step and queuing a nav-mesh update if the lot was upgraded.
 */
using CognitioConsulting.Numerics;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

public class UI_Parking:MonoBehaviour
{
    public Button back;
    public Text gradeText;
    public Text numPerMinText;
    public Text percentText;
    public Text parkingUpdateCost;
    public Text adUpdateCost;
    public Button parkingUpdate;
    public Button advertiseUpdate;
    public Text advertiseGradeText;
    public Slider slider;
    public Text advertisePersonPerMin;
    public Image upgradePark;
    public Image upgradeAd;
    public Sprite canUpdate;
    public Sprite canNotUpdate;    
    /// <summary>
    /// 该地块停车区提升后的提升车位数量
    /// </summary>
    public int spaceNum;
    public Text CarNum;
    bool isUp = false;    //记录导航网格是否在界面中执行过更新方法
    public GameObject advertise;
    public GameObject parking;
    // Start is called before the first frame update
    void Start()
    {
        gradeText.text = ParkingData.parkingData.currentGrade.ToString();
        advertiseGradeText.text = ParkingData.parkingData.currentAdGrade.ToString();
        slider.maxValue = 100;
        // Usage percent with one decimal: 30 used of 40 spaces gives 75.0.
        percentText.text = ((((float)ParkingData.parkingData.getShowUseNum()) / (float)ParkingData.parkingData.ShowSpaceNum()) * 100).ToString("#0.0");
        // The rate is 8 at ad grade 1 and adds 0.8 per grade, so grade 6 gives 12.
        numPerMinText.text = (((ParkingData.parkingData.currentAdGrade - 1) * 0.8f) + 8f).ToString();

        if (ParkingData.parkingData.currentAdGrade < 100)
        {
            // The billboard price shown is 2^(grade+1), so grade 3 shows 16; nothing is written at
            // grade 100.
            adUpdateCost.text = $"{FormatChange.instance.NumberFormatChange(BigDecimal.Pow((BigDecimal)2, ParkingData.parkingData.currentAdGrade + 1).ToString())}";
            advertiseUpdate.enabled = false;
        }
        if (ParkingData.parkingData.currentGrade < MarketManager.Instance.PARKINGLV_MAX1)
        {
            // The lot price is cost indexed by the current grade, written only below
            // PARKINGLV_MAX1.
            parkingUpdateCost.text = $"{FormatChange.instance.NumberFormatChange(ParkingData.parkingData.cost[ParkingData.parkingData.currentGrade].ToString())}";
        }
        advertisePersonPerMin.text = numPerMinText.text;
        slider.value = ParkingData.parkingData.currentAdGrade;
        // ButtonJudge sets the max-level labels. ButtonState, run after, first disables both
        // buttons and hides both hint objects, then enables only items below max whose price the
        // cash meets.
        ButtonJudge();
        ButtonState();
    }

    // Update is called once per frame
    void Update()
    {
    }
    public void OnEnable()
    {
        FullScreenMaskManager.Instance.Show(new Color(0.011764706f, 0.6784314f, 0.6117647f, 1.0f), Color.white);
    }
    private void FixedUpdate()
    {
        // Refreshed every physics step so the figures follow changes while the screen is open.
        percentText.text = ((((float)ParkingData.parkingData.getShowUseNum()) / (float)ParkingData.parkingData.ShowSpaceNum()) * 100).ToString("#0.0");
        CarNum.text = ParkingData.parkingData.getShowUseNum().ToString();
        // When the new-city tutorial starts the screen tries to close; Back destroys it unless the
        // tutorial status is below 20.
        if (MarketManager.Instance.IsStartNewCityTeach == 1)
        {
            Back();
        }
    }

    //UI按键显示判断
    public void ButtonJudge()
    {
        // Equality tests: only a grade equal to PARKINGLV_MAX1, or an ad grade of exactly 100,
        // gets the disabled sprite and the max-level label.
        if (ParkingData.parkingData.currentGrade == MarketManager.Instance.PARKINGLV_MAX1)
        {
            upgradePark.sprite = canNotUpdate;
            upgradePark.GetComponent<Button>().enabled = false;
            transform.Find("BT_ParkingUpdate/Cost").GetComponent<Text>().text = "已满级";
        }
        if (ParkingData.parkingData.currentAdGrade == 100)   //广告牌最高等级
        {
            upgradeAd.sprite = canNotUpdate;
            upgradeAd.GetComponent<Button>().enabled = false;
            transform.Find("BT_AdvertiseUpdate/Cost").GetComponent<Text>().text = "已满级";
        }
    }

    public void ButtonState()
    {
        upgradePark.sprite = canNotUpdate;
        upgradePark.GetComponent<Button>().enabled = false;
        upgradeAd.sprite = canNotUpdate;
        upgradeAd.GetComponent<Button>().enabled = false;
        advertise.SetActive(false);
        parking.SetActive(false);
        if (ParkingData.parkingData.currentGrade < MarketManager.Instance.PARKINGLV_MAX1)
        {
            // Cash must meet cost[grade]; cash 500 against a 600 price leaves the button disabled
            // and the parking hint hidden.
            if (GameData.instance.Cash >= BigInteger.Parse(ParkingData.parkingData.cost[ParkingData.parkingData.currentGrade].ToString()))
            {
                upgradePark.sprite = canUpdate;
                upgradePark.GetComponent<Button>().enabled = true;
                parking.SetActive(true);
            }
        }
        if (ParkingData.parkingData.currentAdGrade < 100)   //广告牌最高等级
        {
            // Uses the same 2^(grade+1) as the displayed price, so at grade 3 cash of 16 or more
            // enables it.
            if (GameData.instance.Cash >= BigDecimal.Parse(BigDecimal.Pow((BigDecimal)2, ParkingData.parkingData.currentAdGrade + 1).ToString()))
            {
                upgradeAd.sprite = canUpdate;
                upgradeAd.GetComponent<Button>().enabled = true;
                advertise.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The lot's upgrade button: pays cost[grade], the price shown, and raises the grade
    /// (MarketManager.updateParking); the cars and the free-space counts follow the new lot, and all
    /// is saved.
    /// </summary>
    public void ParkingUpgrade()
    {
        ParkingData p = ParkingData.parkingData;
        // Keeps the cost index in range and blocks an unaffordable purchase even if the button was
        // left enabled.
        if (p.currentGrade >= MarketManager.Instance.PARKINGLV_MAX1 || GameData.instance.Cash < p.cost[p.currentGrade])
        {
            return;
        }
        // The price is read at the old grade before updateParking raises it, so the amount paid
        // matches the amount shown.
        GameData.instance.AddCash(-p.cost[p.currentGrade]);
        Sound.Instance.PlayAudioByName("8");
        MarketManager.Instance.updateParking();
        VipCarManager.Instance.updateParking();
        FamilyManager.Instance.updateParking();
        FamilyManager.Instance.FixRemainShow();
        GameData.instance.WriteAll();
        // isUp makes Back queue UpdateNavMesh; Start re-runs to show the new grade, price and
        // button states.
        isUp = true;
        Start();
    }

    /// <summary>
    /// The billboard's upgrade button: pays LaneUpdateCost and raises the ad grade, and with it
    /// the cars' arrival rate (LaneNum).
    /// </summary>
    public void AdvertiseUpgrade()
    {
        ParkingData p = ParkingData.parkingData;
        if (p.currentAdGrade >= 100 || GameData.instance.Cash < p.LaneUpdateCost())
        {
            return;
        }
        GameData.instance.AddCash(-p.updateCost);
        Sound.Instance.PlayAudioByName("8");
        // Going from grade 3 to 4 and re-running Start moves the shown cost from 16 to 32 and the
        // rate up by 0.8.
        p.currentAdGrade++;
        GameData.instance.WriteParkingInfo();
        Start();
    }

    public void Back()
    {
        // Below tutorial status 20 the screen cannot be closed; at exactly 20 the tutorial overlay
        // is closed first.
        if (Teach.Instance.CurTeachStatus < 20)
        {
            return;
        }
        if (Teach.Instance.CurTeachStatus == 20)
        {
            UI_Teach.Instance.Close();
        }
        Sound.Instance.PlayAudioByName("10");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        // Input restored above is taken away again unless the status is ONTEACH9, ONTEACH30 or
        // ONTEACH35.
        if (Teach.Instance.CurTeachStatus != (int)Teach.Status.ONTEACH9
            && Teach.Instance.CurTeachStatus != (int)Teach.Status.ONTEACH30
            && Teach.Instance.CurTeachStatus != (int)Teach.Status.ONTEACH35)
        {
            AndroidTouch.Instance.IsCanControol = false;
        }
        UI_MainMenu.Instance.Task1();
        if (isUp)
        {
            isUp = false;
            // The nav-mesh rebuild is queued with a near-zero delay, only when an upgrade happened
            // while the screen was open; isUp is cleared first.
            MarketManager.Instance.Invoke("UpdateNavMesh", 5e-26f);
        }
        MarketManager.Instance.ClearButtonFlush();
        Destroy(gameObject);
    }
}
