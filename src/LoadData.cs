/*
 * Starts the game on a persistent object. It attaches every data component and restores saved
 * progress unless a recording-test flag is set. It then works out how long the game was closed and
 * clears the daily counters when the day has changed. The load UI is called once, on the first
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadData : MonoBehaviour
{

    bool isStart = false;
    void Awake()
    {
        // On an active object, AddComponent runs each component's Awake at once, so GameData's
        // Awake has already run when the load calls below use it.
        gameObject.AddComponent<ParkingData>();
        gameObject.AddComponent<GameData>();
        gameObject.AddComponent<AdvertisementData>();
        gameObject.AddComponent<AgriculturalProductsData>();
        gameObject.AddComponent<ButcherData>();
        gameObject.AddComponent<CosmeticsData>();
        gameObject.AddComponent<DressData>();
        gameObject.AddComponent<DrinkData>();
        gameObject.AddComponent<ElectricApplianceData>();
        gameObject.AddComponent<FruitData>();
        gameObject.AddComponent<JewelryData>();
        gameObject.AddComponent<SeafoodData>();
        gameObject.AddComponent<TelephoneData>();
        gameObject.AddComponent<VehicleData>();
        gameObject.AddComponent<AreaData>();
        gameObject.AddComponent<SDKManager>();
        gameObject.AddComponent<Teach>();
        gameObject.AddComponent<CashierData>();
        gameObject.AddComponent<MissionsData>();
        gameObject.AddComponent<FormatChange>();
        gameObject.AddComponent<FullScreenMaskManager>();
        // Keeps this object and every component added above alive across scene loads.
        DontDestroyOnLoad(gameObject);

        // When VideoRecordingTest is set, nothing saved is loaded and GameData keeps its initial
        // values.
        if (!GameData.Instance.VideoRecordingTest)
        {
            GameData.instance.LoadCashiers();
            GameData.instance.LoadCountNum();
            GameData.instance.LoadEpicEffective();
            GameData.instance.LoadEpicGrade();
            GameData.instance.LoadMapTimes();
            GameData.instance.LoadMissionData();
            GameData.instance.LoadVIP();
            GameData.instance.LoadStastisticsSprite();
            GameData.instance.LoadCashAndDiamond();
            GameData.instance.LoadParking();
            GameData.instance.LoadParkingInfo();
            GameData.instance.LoadAreaCashierNum();
            GameData.instance.LoadCurrentTime1();
            GameData.instance.LoadAreaProfit();
            GameData.instance.LoadManagerCount();
            GameData.instance.LoadCompleteCount();
            GameData.instance.LoadAreaServerdNum();
            GameData.instance.LoadTrackNum();
            GameData.instance.LoadCurrentShowTime();
            GameData.instance.LoadCacheNum();
            GameData.instance.LoadADcount();
            GameData.instance.LoadAdtime();
            GameData.instance.LoadUmengTimes();
            GameData.instance.LoadItemGradeTask();
            GameData.instance.LoadParkingGradeTask();
            GameData.instance.LoadCountNum1();
            GameData.instance.LoadFamilySystemGrade();
            GameData.instance.LoadFamilyProfit();
            GameData.instance.LoadSex();
            GameData.instance.LoadName();
            GameData.instance.Loadlaunch();
            GameData.instance.LoadFamilyTime();
            GameData.instance.LoadGemstone();
        }

        // Days from the saved date to today, across months and years (a save without a year and
        // month counts as this month).
        int day = (System.DateTime.Now.Date - new System.DateTime(GameData.instance.Year1, GameData.instance.Month1, 1).AddDays(GameData.instance.Day1 - 1)).Days;
        int hour = System.DateTime.Now.Hour;
        int minute = System.DateTime.Now.Minute;
        int second = System.DateTime.Now.Second;

        // Both moments become seconds built from days, hour, minute and second, and the
        // difference is given in minutes. A save at day 5 10:00:00 and a launch at day 5 12:30:00
        // give 9000 seconds, which is 150 minutes.
        GameData.instance.TimeDifference = (float)(day * 24 * 60 * 60 + hour * 60 * 60 + minute * 60 + second - (GameData.instance.Hour1 * 60 * 60 + GameData.instance.Minute1 * 60 + GameData.instance.Second1)) / 60.0f;

        // A new day means the saved date is not today's.
        if (day != 0)
        {
            GameData.Instance.CurVipcarShowNum = 0;
            GameData.Instance.CurExtraCustomers = 0;
            GameData.Instance.CurExpressCheckoutNum = 0;
            GameData.Instance.CurExpressLaneNum = 0;
            GameData.instance.ADcount = 0;
        }
        // Runs after the difference and the reset, because both of them read the saved Day1 to
        // Second1 values.
        GameData.instance.WriteCurrentTime1();
        // Keeps the screen from dimming while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    private void Update()
    {
        // Deferred to the first Update, after Awake has added every component, and guarded by
        // isStart so CallLoad runs only once.
        if (isStart == false)
        {
            UICalledManager.Instance.CallLoad();
            isStart = true;
        }
    }
}
