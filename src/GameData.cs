/*
 * Holds the game's shared economy and progress state on one MonoBehaviour reached through the
 * static Instance: cash, diamonds and area values as BigInteger and BigDecimal, per-area levels
 * and capacities, cashier grades and timed boost flags. Formula methods turn that state into
 * cashier speeds, sale times, upgrade costs and profit per minute. Paired Load and Write methods
 * persist each value through ES3 under a shared key, and most Load calls supply the value a new
 * game starts with. Scene objects (families, customers, shops, salespeople) are written field by
 * field into ES2 streams, and their loaders must read back in exactly the written order.
 * Coroutines build the per-level price caches, pay out the family timer and bring in tutorial text
 * at startup.
 */
using CognitioConsulting.Numerics;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Numerics;
using Unity.Collections;
using UnityEngine;
using Quaternion = UnityEngine.Quaternion;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public partial class GameData : MonoBehaviour
{
    public const int UMENGEvent_0 = 0;
    public const int UMENGEvent_1 = 1;
    public const int UMENGEvent_2 = 2;
    public const int UMENGEvent_3 = 3;
    public const int UMENGEvent_4 = 4;
    public const int UMENGEvent_5 = 5;
    public const int UMENGEvent_6 = 6;
    public const int UMENGEvent_7 = 7;
    public const int UMENGEvent_8 = 8;
    public const int UMENGEvent_9 = 9;
    public const int UMENGEvent_10= 10;
    public const int UMENGEvent_11 = 11;
    public const int UMENGEvent_12 = 12;
    /*umeng统计所需参数 */
    public bool isOPPO;//是否为OPPO平台
    /// <summary>
    /// Six counters, each persisted under a key of its own name by LoadUmengTimes and
    /// writeUmengTimes and starting at 0 when no save exists.
    /// </summary>
    public int UmengBusNum;
    public int UmengCheckOutNum;
    public int UmengFastCashierNum;
    public int UmengVIPNum;
    public int UmengADNum;
    public int UmengOtherNum;
    public const int UmengBus = 0;
    public const int UmengCheckOut = 1;
    public const int UmengFastCashier = 2;
    public const int UmengVIP = 3;
    public const int UmengAD = 4;
    public const int UmengOther = 5;
    public const int UmengOffline = 6;

    /// <summary>
    /// Backing field that is rewritten on every read of CustomeSum, so a value given through the
    /// setter lasts only until the next read.
    /// </summary>
    private double customeSum;

    //宝石历程部分
    public int[] epicTimes;                 //16个宝石的数据
    /// <summary>
    /// Multipliers loaded by LoadEpicEffective, 31 of them by default. epicTimes also gets 31 slots
    /// from LoadEpicGrade, and this class reads epicTimes[13] for cashier speed and epicTimes[20]
    /// to [30] for area costs.
    /// </summary>
    public float[] epicEffectiveTimes;       //宝石的有效系数

    //地区数据
    public int CounterNum;                  //区域地图等级
    /// <summary>
    /// A second counter kept apart from CounterNum, saved under CountNum1 and starting at 1.
    /// </summary>
    public int CounterNum1;

    //VIP数据
    public int[] rewardNum;
    /// <summary>
    /// Paired by position with rewardNum; the eight default weights are seven of 0.1 and one of
    /// 0.3, which add up to 1.0.
    /// </summary>
    public float[] Probability;
    public int adTimes;

    /// <summary>
    /// When true, LoadFamilyManagerInfo and LoadBusManagerInfo restore nothing, and the parking
    /// loaders rebuild free spaces and lots from the current grades instead of reading the saved
    /// counts.
    /// </summary>
    private bool dontSaveParkingAndCustomer;

    /// <summary>
    /// Turning speed in degrees per second, used by Init_LookAtRotate to pace a turn.
    /// </summary>
    private float per_second_rotate = 180f;

    private float fixWidht;

    /// <summary>
    /// One entry per area, 0 to 10. Each is saved as a decimal string in a file of its own, so
    /// values beyond the range of long survive the round trip.
    /// </summary>
    public BigInteger[] AreaProfit = new BigInteger[11];             //区域收入
    public int[] salaryNum;                     //区域工资
    public int[] AreaCashierNum;                //区域收银机个数
    public int[] itemCurrentLevel;             //区域的等级
    public int[] itemCurrentLevel1;             //区域的等级
    public int parkingGrade;               //在线时长停车位的等级
    public string[] AreaName;                   //区域名字
    public string[] ItemName;                   //商品名字
    public BigInteger[] MapTimes;              //每一种就餐区域最大值
    /// <summary>
    /// Eleven prices indexed by CityCounter, 0 to 10; CanLvCity returns false above 10, which keeps
    /// the index in range. With CityCounter at its loaded default of 1, the next price is
    /// 2,000,000,000.
    /// </summary>
    public BigInteger[] CityCost = { 0, 2000000000, 100000000000, 5000000000000, 500000000000000, 50000000000000000, 125 * BigInteger.Pow(10, 17), 375 * BigInteger.Pow(10, 19), 15 * BigInteger.Pow(10, 23), 6 * BigInteger.Pow(10, 26), 24 * BigInteger.Pow(10, 28) };               //地图升级需要的金额
    public int CityCounter;                     //地图数据
    public Sprite[] StastisticsSprite;          //统计icon图标数据

    //收银机相关
    public int[] CashierGrade;                  //收银机的等级
    public int CashierNum;                      //收银机的个数

    //升级信息相关
    private int vipCarMax;                    //升级加载的最大停车icon
    private int extraCustomersMax;           //升级加载的最大送餐人数icon
    private int expressCheckoutMAX;          //升级加载的最大快速结账人数icon
    private int expressLaneMAX;              //升级加载的最大快速结账车道数icon

    /// <summary>
    /// Current cost per area, filled one index at a time by InitBaseCost.
    /// </summary>
    private BigDecimal[] cashDecimal = new BigDecimal[11];
    /// <summary>
    /// Per-level growth factors by area. They are the same factors AgriDataPool multiplies its
    /// running values by, in the same area order.
    /// </summary>
    private float[] baseDecimal = { 1.06f, 1.0635f, 1.067f, 1.0675f, 1.075f, 1.075f, 1.075f, 1.08f, 1.081f, 1.082f, 1.085f };
    /// <summary>
    /// Starting costs are kept as strings because the later entries exceed the range of long and
    /// must be parsed into BigInteger. They match the agri to ve starting values below.
    /// </summary>
    private string[] baseCost = { "2", "100", "500", "10000", "100000", "20000000", "5000000000", "4000000000000000000", "5000000000000000000000000", "50000000000000000000000000000", "500000000000000000000000000000000000000000" };
    public float[] CustomerCapacity;            //区域类型数据汇总

    //家庭排队系统相关数据
    public int[] familySystemShopCost = { 1, 2, 65, 730, 4097 };          //商店类型费用
    public int[] familySystemGrade;             //家庭系统商店等级
    public int Male;                            //性别
    public int Female;
    public string Name;                         //玩家名字
    public int[] familyProfit;                  //家庭系统各商店产生的利润
    public int[] AreaServerdNum;                //每个区自己设定的最大人数
    public int ParkingAdGrade;
    public int ParkingLevel;
    public TimeSpan currentTime2;                 //当前退出游戏的时间
    public TimeSpan currentTime1;                 //当前退出游戏的时间
    public float time;// 倒计时
    public int[] Grade;//统计数据
    public int[] cacheNum;
    /// <summary>
    /// Per-area price caches keyed from 0 up. LoadList fills them from the saved lists, and
    /// AgriDataPool extends them one level at a time. GetDic maps area ids 1 to 11 onto them.
    /// </summary>
    public Dictionary<int, BigDecimal> AgriDataPoolCache = new Dictionary<int, BigDecimal>();
    public Dictionary<int, BigDecimal> FruitDataPoolCache = new Dictionary<int, BigDecimal>();
    public Dictionary<int, BigDecimal> ButcherDataPoolCache = new Dictionary<int, BigDecimal>();
    public Dictionary<int, BigDecimal> SeaDataPoolCache = new Dictionary<int, BigDecimal>();
    public Dictionary<int, BigDecimal> DrinkDataPoolCache = new Dictionary<int, BigDecimal>();
    public Dictionary<int, BigDecimal> CosmerDataPoolCache = new Dictionary<int, BigDecimal>();
    public Dictionary<int, BigDecimal> DressDataPoolCache = new Dictionary<int, BigDecimal>();
    public Dictionary<int, BigDecimal> ElecDataPoolCache = new Dictionary<int, BigDecimal>();
    public Dictionary<int, BigDecimal> TelDataPoolCache = new Dictionary<int, BigDecimal>();
    public Dictionary<int, BigDecimal> JewDataPoolCache = new Dictionary<int, BigDecimal>();
    public Dictionary<int, BigDecimal> VehicleDataPoolCache = new Dictionary<int, BigDecimal>();

    /// <summary>
    /// String copies of the cache values in key order, so list position i holds the value of key i.
    /// Each list is saved under its own name.
    /// </summary>
    public List<string> AgriList = new List<string>();
    public List<string> FruitList = new List<string>();
    public List<string> ButcherList = new List<string>();
    public List<string> SeaList = new List<string>();
    public List<string> DrinkList = new List<string>();
    public List<string> CosmerList = new List<string>();
    public List<string> DressList = new List<string>();
    public List<string> ElecList = new List<string>();
    public List<string> TelList = new List<string>();
    public List<string> JewList = new List<string>();
    public List<string> VehicleList = new List<string>();

    /// <summary>
    /// Running value per area. Each AgriDataPool step multiplies one of these by its growth factor
    /// and stores the product. LoadList resets each one to the last saved entry, so growth resumes
    /// from there.
    /// </summary>
    public BigDecimal agri = 2;
    public BigDecimal fruit = 100;
    public BigDecimal butch = 500;
    public BigDecimal sea = 10000;
    public BigDecimal drink = 100000;
    public BigDecimal cosmer = 20000000;
    public BigDecimal dress = 5000000000;
    public BigDecimal elec = 4000000000000000000;
    public BigDecimal tel = 5 * BigInteger.Pow(10, 24);
    public BigDecimal jew = 5 * BigInteger.Pow(10, 28);
    public BigDecimal ve = 5 * BigInteger.Pow(10, 41);
    public Dictionary<int, BigDecimal> myDic;
    /// <summary>
    /// Ten thresholds indexed by CurMarketlv. AddCash and Addcash1 read it only while CurMarketlv
    /// is 9 or below, which keeps the index inside the array.
    /// </summary>
    private BigInteger[] cost = { 10000, 2500000, 700000000, 700000000000, 700000000000000, 700000000000000000, 35 * BigInteger.Pow(10, 23), 7 * BigInteger.Pow(10, 30), 35 * BigInteger.Pow(10, 34), 7 * BigInteger.Pow(10, 44) };
    /// <summary>
    /// Kept as BigInteger in memory and as its decimal string on disk by WriteCashAndDaimond.
    /// </summary>
    private BigInteger cash;
    private BigInteger diamond;         //钻石
    private float expressCheckoutTime = 1f;    //快速结账时间
    private float normalSettlement = 2f;       //默认结账时间

    //快速收银相关
    private float fastTrackCashierTime = 1f;    //快速收银时间
    private float normalfastTrackCashierTime = 2f;  //默认快速收银时间

    //声音相关 
    private bool isMusicOn;
    private bool isSoundOn;

    //商店相关
    private int marketMax;             //商店最大type
    private int shopLvMax;             //商店最大等级 
    /// <summary>
    /// Scratch buffer of five slots, reused for every shop by WriteTempArray and replaced by
    /// LoadTempArray, so a shop's TeamNum must not exceed 5.
    /// </summary>
    private int[] tempCurCustArray = new int[5];
    /// <summary>
    /// Five rows; WriteTempArray reallocates each written row to the shop's QueueLen on every call.
    /// </summary>
    private int[][] tempTeam = new int[5][];

    //客户偏移坐标
    private float[] posOffset = { 0f, 1.5f, 3f, 4.5f, 6f };

    //任务统计数据
    public int AgriCustomer;
    public int TrackNum;
    public int ParkingGrade;
    public int AreaNum;
    public int FruitCustomer;
    public BigInteger AllProfit;
    public int City;
    public int SeafoodCustomer;
    public int DressCustomer;
    public int ElecCustomer;


    //创建instance类
    public static GameData instance;
    //引导相关
    private int curTeachStep;
    //声明当前区域地图等级
    private int curMarket;

    //扩散等级
    private int curStreetLv;

    /// <summary>
    /// instance is set in Awake, so the most recently awakened GameData becomes the shared object.
    /// </summary>
    public static GameData Instance
    {
        get { return instance; }
        set { instance = value; }
    }
    public int CurTeachStep
    {
        get { return curTeachStep; }
        set { curTeachStep = value; }
    }
    public BigInteger Cash
    {
        get { return cash; }
        set { cash = value; }
    }
    public BigInteger Diamond
    {
        get { return diamond; }
        set { diamond = value; }
    }
    public float FastSettlement      //快速结账getter和setter 
    {
        get { return expressCheckoutTime; }
        set { expressCheckoutTime = value; }
    }
    public float NormalSettlement
    {
        get { return normalSettlement; }
        set { normalSettlement = value; }
    }


    //快速结账相关
    //快速结账是否激活
    private bool expressCheckout;
    public bool ExpressCheckout
    {
        get{ return expressCheckout; }
        set{ expressCheckout = value; }
    }

    //快速收银是否激活
    private bool fastTrackCashier;
    public bool FastTrackCashier
    {
        get { return fastTrackCashier; }
        set { fastTrackCashier = value; }
    }

    //收银功能isTrue 属性
    public float FastTrackCashierTime  //快速收银时间的getter 方法
    {
        get { return fastTrackCashierTime; }
        set { fastTrackCashierTime = value; }
    }

    //收银功能false 属性
    public float NormalfastTrackCashierTime
    {
        get { return normalfastTrackCashierTime; }
        set { normalfastTrackCashierTime = value; }
    }

    public bool IsMusicOn
    {
        get { return isMusicOn; }
        set { isMusicOn = value; }
    }

    public bool IsSoundOn
    {
        get { return isSoundOn; }
        set { isSoundOn = value; }
    }

    public int MarketMax
    {
        get { return marketMax; }
        set { marketMax = value; }
    }

    /// <summary>
    /// Indexes Cost in AddCash. LoadShopManagerInfo's default shop count is this value plus one.
    /// </summary>
    public int CurMarketlv
    {
        get { return curMarket; }
        set { curMarket = value; }
    }

    public float[] PosOffset
    {
        get { return posOffset; }
        set { posOffset = value; }
    }

    public int ShopLvMax
    {
        get { return shopLvMax; }
        set { shopLvMax = value; }
    }

    public int[] TempCurCustArray
    {
        get { return tempCurCustArray; }
        set { tempCurCustArray = value; }
    }

    public int[][] TempTeam
    {
        get { return tempTeam; }
        set { tempTeam = value; }
    }

    //引导数据相关
    private string[] dialogText;
    private int[] faceExpression;

    public string[] DialogText
    {
        get{ return dialogText; }
        set{ dialogText = value; }
    }

    public int[] FaceExpression
    {
        get{ return faceExpression; }
        set{ faceExpression = value; }
    }

    private bool isTeaching;
    public bool IsTeaching
    {
        get{ return isTeaching; }
        set{ isTeaching = value; }
    }

    private string currentCash;
    public string CurrentCash
    {
        get{ return currentCash; }
        set{ currentCash = value; }
    }

    private string currentDiamond;
    public string CurrentDiamond
    {
        get{ return currentDiamond; }
        set{ currentDiamond = value; }
    }

    //扩散等级
    public int CurStreetLv
    {
        get { return curStreetLv; }
        set { curStreetLv = value; }
    }

    //定义存储收入的变量
    private string profitText;
    public string ProfitText
    {
        get { return profitText; }
        set { profitText = value; }
    }

    public BigDecimal[] CashDecimal
    {
        get { return cashDecimal; }
        set { cashDecimal = value; }
    }

    public float[] BaseDecimal
    {
        get { return baseDecimal; }
        set { baseDecimal = value; }
    }

    public string[] BaseCost
    {
        get { return baseCost; }
        set { baseCost = value; }
    }

    public int VipCarMax
    {
        get { return vipCarMax; }
        set { vipCarMax = value; }
    }

    //升级信息相关
    public int CurVipcarShowNum                     //当前icon激活的个数
    {
        get { return curVipcarShowNum; }
        set { curVipcarShowNum = value; }
    }
    public int CurExtraCustomers                     //送餐人数充值的个数
    {
        get { return curExtraCustomers; }
        set { curExtraCustomers = value; }
    }
    public int CurExpressCheckoutNum                //当前icon激活的结账人数的个数
    {
        get { return curExpressCheckoutNum; }
        set { curExpressCheckoutNum = value; }
    }
    public int CurExpressLaneNum                    //当前icon激活的快速通道车道数的个数
    {
        get { return curExpressLaneNum; }
        set { curExpressLaneNum = value; }
    }

    public int ExtraCustomersMax
    {
        get { return extraCustomersMax; }
        set { extraCustomersMax = value; }
    }

    public int ExpressCheckoutMAX
    {
        get { return expressCheckoutMAX; }
        set { expressCheckoutMAX = value; }
    }

    public int ExpressLaneMAX
    {
        get { return expressLaneMAX; }
        set { expressLaneMAX = value; }
    }

    public BigInteger[] Cost
    {
        get { return cost; }
        set { cost = value; }
    }

    /// <summary>
    /// These countdowns only track time for display. The boost flags are cleared by Invoke
    /// timeouts, independently of these values reaching zero.
    /// </summary>
    private float expressCheckoutCountDown;         //计时器弹窗倒计时
    private float fastTrackCashierCountDown;       //倒计时弹窗倒计时

    public float ExpressCheckoutCountDown
    {
        get { return expressCheckoutCountDown; }
        set { expressCheckoutCountDown = value; }
    }

    public float FastTrackCashierCountDown
    {
        get { return fastTrackCashierCountDown; }
        set { fastTrackCashierCountDown = value; }
    }

    private bool videoRecordingTest;
    public bool VideoRecordingTest
    {
        get { return videoRecordingTest; }
        set { videoRecordingTest = value; }
    }

    //适配开发，不同分辨率下根据相同位置计算出偏移量
    public float FixWidht
    {
        get{ return fixWidht; }
        set{ fixWidht = value; }
    }


    //iOS首次广告显示开关
    private int firstOpenAd;
    public int FirstOpenAd
    {
        get{ return firstOpenAd; }
        set{ firstOpenAd = value; }
    }

    //记录服务端随机展示UI
    public int ADcount;
    public int parkingNum;
    public int curParkingNum;
    public int waitingNum;
    private int curVipcarShowNum;
    private int curExtraCustomers;
    private int curExpressCheckoutNum;
    private int curExpressLaneNum;

    //记录广告展示时间
    //广告弹窗持续时间
    public float AdDurantionTime;

    public bool IsOPPO
    {
        get{ return isOPPO; }
        set{ isOPPO = value; }
    }

    //已开放区域的客流量总和
    public double CustomeSum
    {
        // Adds CustomerCapacity over the first CounterNum areas; with CounterNum 3 and capacities
        // 30, 1 and 1, the result is 32.
        get
        {
            customeSum = 0;
            // Counts from 1 and reads index i - 1, so the sum starts at index 0 and covers
            // CounterNum areas. CounterNum above the capacity array's length of 11 would run past
            // it.
            for (int i = 1; i < instance.CounterNum + 1; i++)
            {
                customeSum += instance.CustomerCapacity[i - 1];
            }
            return customeSum;
        }
        set { customeSum = value; }
    }

    public bool DontSaveParkingAndCustomer
    {
        get { return dontSaveParkingAndCustomer; }
        set { dontSaveParkingAndCustomer = value; }
    }

    //全局统计变量
    public int completeCount;
    public int Sex;
    public int BuyingNum;
    public int managerCount;
    public int serverdNum;

    private void Awake()
    {
        // Awake runs before any Start method, so Instance is available from Start onward.
        Instance = this;
        // Both arrays get 49 slots here because LoadTeachData, started next, fills them by index
        // up to FaceExpression.Length.
        DialogText = new string[49];
        FaceExpression = new int[49];
        StartCoroutine(LoadTeachData());
    }

    /// <summary>
    /// Rate for cashiers numbered 1 to 8 (1-based, unlike CashierHandleTime). CashierHandleTime
    /// divides 60 by the same expression. Any other number returns 0.
    /// </summary>
    public float ServerdNum(int curCashieNum) {
        switch(curCashieNum)
        {
            // For each grade above 1, each case adds a step equal to 2% of its base, scaled up by
            // 5% per point of epicTimes[13]. Example: grade 11 with epicTimes[13] at 2 gives 5 +
            // 0.1 × 10 × 1.1 = 6.1.
            case 1: return 5f + 0.099999994f * (instance.CashierGrade[0]-1) * (1f + instance.epicTimes[13] * 0.05f);
            case 2: return 5f + 0.099999994f * (instance.CashierGrade[1]- 1) * (1f + instance.epicTimes[13] * 0.05f);
            case 3: return 7f + 0.14f * (instance.CashierGrade[2]- 1) * (1f + instance.epicTimes[13] * 0.05f);
            case 4: return 8f + 0.16f * (instance.CashierGrade[3]- 1) * (1f + instance.epicTimes[13] * 0.05f);
            case 5: return 10f + 0.19999999f * (instance.CashierGrade[4]- 1) * (1f + instance.epicTimes[13] * 0.05f);
            case 6: return 12f + 0.24f * (instance.CashierGrade[5]- 1) * (1f + instance.epicTimes[13] * 0.05f);
            case 7: return 14f + 0.28f * (instance.CashierGrade[6]- 1) * (1f + instance.epicTimes[13] * 0.05f);
            case 8: return 14f + 0.28f * (instance.CashierGrade[7]- 1) * (1f + instance.epicTimes[13] * 0.05f);
            default : return 0;
        }
    }

    //创建州等级升级判断函数
    public bool CanLvCity()
    {
        // CityCost holds indexes 0 to 10, so a counter above 10 means no further level exists.
        if (instance.CityCounter > 10)
        { 
            return false;
        }
        // Only compares the balance with the price and spends nothing; deducting the price is left
        // to the caller.
        return instance.Cash >= CityCost[instance.CityCounter];
    }

    //一键到顶
    public void SetGradeTop()
    {
        // Replaces the level, cashier and salary arrays with new arrays at fixed top values, and
        // raises the counters to their highest values (11 areas, market level 10, 11 shops).
        // Nothing is saved here, so these values persist only when the matching Write methods run.
        itemCurrentLevel = new int[] { 2000, 2000, 2000, 2000, 2000, 2000,2000,2000,2000,2000,2000 };
        CashierNum = 8;
        CashierGrade = new int[] {50,50,50,50,50,50,50,50,};
        AreaCashierNum = new int[] { 5,5,5,5,5,5,5,5,5,5,5 };
        salaryNum = new int[] { 500, 500, 500, 500, 500, 500, 500, 500,500, 500, 500 };
        ParkingData.parkingData.currentGrade = 19;
        ParkingData.parkingData.currentAdGrade = 100;
        CounterNum = 11;
        CurMarketlv = 10;
        MarketManager.Instance.ShopNum = 11;
}

    //协程逐级计算各区域数据并缓存
    public IEnumerator AgriDataPool(int id)
    {
        // Resumes from cacheNum[id - 1], the number of levels already cached for area id (1 to
        // 11), and stops after level 1999, so a complete cache holds keys 0 to 1999.
        for (int i = cacheNum[id - 1]; i <2000; i++)
        {
            switch (id)
            {
                case 1:
                    {
                        // The running value grows by the area's factor at each level. From agri's
                        // start of 2, key 0 holds about 2.12 and key 1 about 2.25.
                        agri *= (BigDecimal)1.06f;
                        // Dictionary.Add throws if the key exists, so cacheNum[id - 1] must equal
                        // the number of entries LoadList restored for this area.
                        AgriDataPoolCache.Add(i, agri);
                        AgriList.Add(AgriDataPoolCache[i].ToString());
                        // Levels 0 to 20 are computed within a single frame. From level 21 on,
                        // each level waits 0.1 s, so going from 21 to 1999 takes at least about
                        // 198 s per area.
                        if(i > 20)
                        {
                            yield return new WaitForSeconds(0.1f);
                        }
                        // The list is saved at every level, so progress survives quitting partway
                        // through.
                        WriteAgriList();
                        break;
                    }
                case 2:
                    {
                        fruit *= (BigDecimal)1.0635f;
                        FruitDataPoolCache.Add(i, fruit);
                        FruitList.Add(FruitDataPoolCache[i].ToString());
                        if (i > 20)
                        {
                            yield return new WaitForSeconds(0.1f);
                        }
                        WriteFruitList();
                        break;
                    }
                case 3:
                    {
                        butch *= (BigDecimal)1.067f;
                        ButcherDataPoolCache.Add(i, butch);
                        ButcherList.Add(ButcherDataPoolCache[i].ToString());
                        if (i > 20)
                        {
                            yield return new WaitForSeconds(0.1f);
                        }
                        ES3.Save("ButcherList", ButcherList);
                        break;
                    }
                case 4:
                    {
                        sea *= (BigDecimal)1.0675f;
                        SeaDataPoolCache.Add(i, sea);
                        SeaList.Add(SeaDataPoolCache[i].ToString());
                        if(i>20){
                            yield return new WaitForSeconds(0.1f);
                        }
                        ES3.Save("SeaList", SeaList);
                        break;
                    }
                case 5:
                    {
                        drink *= (BigDecimal)1.075f;
                        DrinkDataPoolCache.Add(i, drink);
                        DrinkList.Add(DrinkDataPoolCache[i].ToString());
                        if(i>20){
                            yield return new WaitForSeconds(0.1f);
                        }
                        ES3.Save("DrinkList", DrinkList);
                        break;
                    }
                case 6:
                    {
                        cosmer *= (BigDecimal)1.075f;
                        CosmerDataPoolCache.Add(i, cosmer);
                        CosmerList.Add(CosmerDataPoolCache[i].ToString());
                        if(i>20){
                            yield return new WaitForSeconds(0.1f);
                        }
                        ES3.Save("CosmerList", CosmerList);
                        break;
                    }
                case 7:
                    {
                        dress *= (BigDecimal)1.075f;
                        DressDataPoolCache.Add(i, dress);
                        DressList.Add(DressDataPoolCache[i].ToString());
                        if(i>20){
                            yield return new WaitForSeconds(0.1f);
                        }
                        ES3.Save("DressList", DressList);
                        break;
                    }
                case 8:
                    {
                        elec *= (BigDecimal)1.08f;
                        ElecDataPoolCache.Add(i, elec);
                        ElecList.Add(ElecDataPoolCache[i].ToString());
                        if(i>20){
                            yield return new WaitForSeconds(0.1f);
                        }
                        ES3.Save("ElecList", ElecList);
                        break;
                    }
                case 9:
                    {
                        tel *= (BigDecimal)1.081f;
                        TelDataPoolCache.Add(i, tel);
                        TelList.Add(TelDataPoolCache[i].ToString());
                        if(i>20){
                            yield return new WaitForSeconds(0.1f);
                        }
                        ES3.Save("TelList", TelList);
                        break;
                    }
                case 10:
                    {
                        jew *= (BigDecimal)1.082f;
                        JewDataPoolCache.Add(i, jew);
                        JewList.Add(JewDataPoolCache[i].ToString());
                        if(i>20){
                            yield return new WaitForSeconds(0.1f);
                        }
                        ES3.Save("JewList", JewList);
                        break;
                    }
                case 11:
                    {
                        ve *= (BigDecimal)1.085f;
                        VehicleDataPoolCache.Add(i, ve);
                        VehicleList.Add(VehicleDataPoolCache[i].ToString());
                        if(i>20){
                            yield return new WaitForSeconds(0.1f);
                        }
                        ES3.Save("VehicleList", VehicleList);
                        break;
                    }

            }
            // The count and the list are saved together at every level, which keeps them aligned
            // for the next LoadList and resume.
            cacheNum[id - 1]++;
            WriteCacheNum();
        }

    }

    //获取家庭系统收入
    public int familySystemProfit;
    /// <summary>
    /// Counts time down one second per pass. At zero it pays familySystemProfit diamonds and
    /// restarts from 43200 (12 hours), so the loop runs for as long as the coroutine lives. If time
    /// is already 0 or less at the start, the coroutine ends at once without paying.
    /// </summary>
    public IEnumerator GetFamilyProfit()
    {
        while (time>0)
        {
            yield return new WaitForSeconds(1f);
            time--;
            if (time <= 0)
            {
                instance.AddDiamond(familySystemProfit);
                time = 43200;//12小时重置
            }
        }
    }

    //根据区域编号获取对应的数据缓存
    public Dictionary<int, BigDecimal> GetDic(int id)
    {
        switch (id)
        {
            case 1: return AgriDataPoolCache;
            case 2: return FruitDataPoolCache;
            case 3: return ButcherDataPoolCache;
            case 4: return SeaDataPoolCache;
            case 5: return DrinkDataPoolCache;
            case 6: return CosmerDataPoolCache;
            case 7: return DressDataPoolCache;
            case 8: return ElecDataPoolCache;
            case 9: return TelDataPoolCache;
            case 10: return JewDataPoolCache;
            case 11: return VehicleDataPoolCache;
            // Ids outside 1 to 11 return null.
            default: return null;
        }
    }

    //区域的销售时间
    public float GetSaleTime(int id)
    {
        // Seconds per sale for a 0-based area index: a capacity of 30 gives 2 s. A capacity of 0
        // divides to infinity.
        return 60f / CustomerCapacity[id];
    }

    /// <summary>
    /// Adds to the balance and refreshes the office prompt for the current market level. It then
    /// saves the balance and the current date and time.
    /// </summary>
    public void AddCash(BigInteger cash){
        Cash += cash;
        if(Instance.CurMarketlv<=9)
        {
            // Shows the prompt once the balance reaches Cost at this level and hides it when the
            // balance falls short, so a negative amount that drops the balance below the price
            // also clears the prompt.
            if (Cash >= Instance.Cost[Instance.CurMarketlv])
            {
                MarketManager.Instance.ShowOfficeInfo(Instance.CurMarketlv);
            }
            else
            {
                MarketManager.Instance.HideOfficeInfo(Instance.CurMarketlv);
            }
        }
        WriteCashAndDaimond();
        WriteCurrentTime1();
    } 
    /// <summary>
    /// Does the same addition as AddCash, but it can only show the prompt, never hide it, and it
    /// saves nothing. The balance persists only when something calls WriteCashAndDaimond later.
    /// </summary>
    public void Addcash1(BigInteger cash) {
        Cash += cash;
        if (Instance.CurMarketlv <= 9)
        {
            if (Cash >= Instance.Cost[Instance.CurMarketlv])
            {
                MarketManager.Instance.ShowOfficeInfo(Instance.CurMarketlv);
            }
        }
    }

    //第几等级收银机的属性
    public int getCashierGrade(int id)
    {
        return CashierGrade[id];
    }

    //获取最终每分钟收入
    public BigInteger ProfitPerMin(){
        // Sums AreaProfit times CustomerCapacity over the first CounterNum areas. Each product is
        // taken in BigDecimal, and its whole part is carried back into BigInteger through its
        // string form. Example: profit 10 with capacity 30 adds 300.
        BigInteger profit = 0;
        for (int i=0;i<instance.CounterNum;i++){
            profit += BigInteger.Parse(((BigDecimal)instance. AreaProfit[i] * (BigDecimal)instance.CustomerCapacity[i]).GetWholePart().ToString());
        }
        return profit;
    }

    public BigInteger FixProfitPerMin() {
        // Half of ProfitPerMin, truncated to a whole number: 301 becomes 150.
        BigDecimal profit = (BigDecimal)Instance.ProfitPerMin() * (BigDecimal)0.5f;
        return profit.GetWholePart();
    }

    //收银台接客的时间oder
    public float CashierHandleTime(int id)
    {
        // Seconds a 0-based cashier needs per customer: 60 divided by the ServerdNum rate for
        // cashier id + 1. The first cashier at grade 1 gives 60 / 5 = 12 s. Ids outside 0 to 7
        // return 0.
        switch (id) {
            case 0: return (60f / (5f + 0.099999994f * (instance.CashierGrade[0]-1)  * (1f + instance.epicTimes[13] * 0.05f)));
            case 1: return (60f / (5f + 0.099999994f * (instance.CashierGrade[1]-1)  * (1f + instance.epicTimes[13] * 0.05f)));
            case 2: return (60f / (7f + 0.14f * (instance.CashierGrade[2]-1)  * (1f + instance.epicTimes[13] * 0.05f)));
            case 3: return (60f / (8f + 0.16f * (instance.CashierGrade[3]-1)  * (1f + instance.epicTimes[13] * 0.05f)));
            case 4: return (60f / (10f + 0.19999999f * (instance.CashierGrade[4]-1) * (1f + instance.epicTimes[13] * 0.05f)));
            case 5: return (60f / (12f + 0.24f * (instance.CashierGrade[5]-1) * (1f + instance.epicTimes[13] * 0.05f)));
            case 6: return (60f / (14f + 0.28f * (instance.CashierGrade[6]-1) * (1f + instance.epicTimes[13] * 0.05f)));
            case 7: return (60f / (14f + 0.28f * (instance.CashierGrade[7]-1) * (1f+ instance.epicTimes[13] * 0.05f)));
            default: return 0f;
        }
    }

    //收银机数量
    public int areaCashierNum(int id)
    {
        // Takes a 1-based area id: id 1 reads index 0.
        return AreaCashierNum[id - 1];
    }

    //触发快速结账，剩余倒计时
    public void ExpressCheckoutIsTrue(){
        // Turns express checkout on and starts the effect on every non-null shop in ShopList.
        ExpressCheckout = true;              //快速结账状态为true
        // This value only feeds the on-screen countdown. The flag itself is cleared by the Invoke
        // below.
        ExpressCheckoutCountDown = 120;     //激活计时器2分钟

        for(int i=0;i<MarketManager.Instance.ShopList.Count;i++){
            if(MarketManager.Instance.ShopList[i]!=null){
                MarketManager.Instance.ShopList[i].GetComponent<Shop>().StartAddEff();
            }
        }
        // A second activation cancels the first timeout, so the flag turns off 120 s after the
        // latest activation.
        CancelInvoke("ExpressCheckoutTimeUp");
        Invoke("ExpressCheckoutTimeUp", 120f);
    }

    //计时器倒计时控制
    public void ExpressCheckoutCountDownMothD()
    {
        // Must be called once per frame, since it subtracts that frame's Time.deltaTime. It clamps
        // at 0 and does nothing once it gets there.
        if (ExpressCheckoutCountDown > 0)
        {
            ExpressCheckoutCountDown -= Time.deltaTime;
            if (ExpressCheckoutCountDown < 0)
            {
                ExpressCheckoutCountDown = 0;
            }
        }
    }

    //快速结束倒计时器到0，快速结账变为false
    public void ExpressCheckoutTimeUp()
    {
        ExpressCheckout = false;
    }

    //快速收银倒计时控制
    public void FastTrackCashierCountDownMothD()
    {
        if (FastTrackCashierCountDown > 0)
        {
            FastTrackCashierCountDown -= Time.deltaTime;
            if(FastTrackCashierCountDown<0)
            {
                FastTrackCashierCountDown = 0;
            }
        }
    }

    //触发快速收银
    public void FastTrackCashierIsTrue(){
        // Turns the fast cashier flag on for 60 s and starts the effect on each non-null checker.
        // As with express checkout, a repeat call restarts the 60 s timeout.
        FastTrackCashier = true;
        FastTrackCashierCountDown = 60;
        for (int i=0;i<CheckerManager.Instance.Checkers.Count;i++){
            if(CheckerManager.Instance.Checkers[i]!=null)
            {
                CheckerManager.Instance.Checkers[i].GetComponent<Checker>().StartEff();
            }

        }
        CancelInvoke("FastTrackCashierTimeUp");
        Invoke("FastTrackCashierTimeUp", 60f);
    }

    //快速收银倒计时器到0，快速收银变为false
    public void FastTrackCashierTimeUp(){
        FastTrackCashier = false;
    }

    //全部存储和加载数据
    public void WriteAll()
    {
        // Writes scene and manager state only. Balances, levels and other progress are not written
        // here.
        WriteMarketManager();
        WriteParkingInfo();
        WriteFamilyManagerInfo();
        WriteBusManagerInfo();
        WriteShopManagerInfo();
        WriteFamilyParkingNum();
        WriteParkingGradeTask();
    }



    public void LoadAll()
    {
        // Restores families and the shop count. LoadShopManagerInfo's default depends on
        // CurMarketlv, so LoadMarketManager must run first for a fresh save to get the right
        // count.
        LoadFamilyManagerInfo();
        LoadShopManagerInfo();
    }
    //重置保存的时间
    public static void InitCurTime(string name)
    {
        // A zeroed year makes isCanget treat the next check as a first use. That check records the
        // current time and reports the reward as available.
        PlayerPrefs.SetInt(name + "_Year", 0);
        PlayerPrefs.SetInt(name + "_Month", 0);
        PlayerPrefs.SetInt(name + "_Day", 0);
        PlayerPrefs.SetInt(name + "_Hours", 0);
        PlayerPrefs.SetInt(name + "_Minutes", 0);
        PlayerPrefs.SetInt(name + "_Seconds", 0);
    }
    #region UMeng参数
    public void LoadUmengTimes()
    {
        // Each counter starts at 0 when no save exists.
        UmengBusNum = ES3.Load<int>("UmengBusNum", 0);
        UmengCheckOutNum = ES3.Load<int>("UmengCheckOutNum", 0);
        UmengFastCashierNum = ES3.Load<int>("UmengFastCashierNum", 0);
        UmengVIPNum = ES3.Load<int>("UmengVIPNum", 0);
        UmengOtherNum = ES3.Load<int>("UmengOtherNum", 0);
        UmengADNum = ES3.Load<int>("UmengADNum", 0);
    }

    public void writeUmengTimes()
    {
        ES3.Save("UmengBusNum", UmengBusNum);
        ES3.Save("UmengCheckOutNum", UmengCheckOutNum);
        ES3.Save("UmengFastCashierNum", UmengFastCashierNum);
        ES3.Save("UmengVIPNum", UmengVIPNum);
        ES3.Save("UmengOtherNum", UmengOtherNum);
        ES3.Save("UmengADNum", UmengADNum);
    }
    #endregion 
    #region 宝石系统数据
    public void LoadEpicGrade()
    {
        // Defaults to 31 zeroed slots, enough for index 13 and indexes 20 to 30, which are read
        // elsewhere in this class.
        epicTimes = ES3.Load<int[]>("EpicGradeTEXT", new int[31]);
    }

    public void WriteEpicGrade()
    {
        ES3.Save("EpicGradeTEXT", epicTimes);
    }

    public void LoadEpicEffective()
    {
        epicEffectiveTimes = ES3.Load<float[]>("EpicEffective", new float[] {
            2f, 0.05f,2f,2f,
            2f,2f, 2f,2f,2f, 2f,2f, 2f,2f, 0.05f,0.05f,0.02f,0.02f, 0.1f, 0.01f, 1800f,0.02f,0.02f,0.02f,0.02f,0.02f,0.02f,0.02f,0.02f,0.02f,0.02f,0.02f
        });
    }

    public void WriteEpicEffective()
    {
        ES3.Save("EpicEffective", epicEffectiveTimes);
    }
    #endregion

    //计数等级自动增长
    public void LoadCountNum()
    {
        // Starts at 1, so a new game has one open area for CustomeSum and ProfitPerMin.
        CounterNum = ES3.Load<int>("CountNum", 1);
    }

    public void WriteCountNum()
    {
        ES3.Save("CountNum", CounterNum);
    }

    public void LoadCountNum1()
    {
        CounterNum1 = ES3.Load<int>("CountNum1", 1);
    }

    public void WriteCountNum1()
    {
        ES3.Save("CountNum1", CounterNum1);
    }

    public void LoadVIP()
    {
        // Eight rewards, paired by position with the eight probabilities loaded next.
        rewardNum = ES3.Load<int[]>("VIPRewardNum", new int[] { 90, 175, 260, 345, 430, 515, 600, 30 });
        Probability = ES3.Load<float[]>("VIPProb", new float[] { 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.1f, 0.3f });
    }

    public void WriteVIP()
    {
        ES3.Save("VIPRewardNum", rewardNum);
        ES3.Save("VIPProb", Probability);
    }

    public void LoadAdTimes()
    {
        adTimes = ES3.Load<int>("AdTimes", 1);
    }

    public void WriteAdTimes()
    {
        ES3.Save("ADtimes", adTimes);
    }
    #region 家庭部分
    public void LoadFamilyTime()
    {
        // A new game waits 3600 s before GetFamilyProfit's first payout.
        time = ES3.Load<float>("time", 3600);
    }
    #endregion 
    public void LoadAdtime()
    {
        AdDurantionTime = ES3.Load<float>("DurationTime", 0);
    }

    public void WriteADtime()
    {
        ES3.Save("DurationTime", AdDurantionTime);
    }
    #region 各区域的收入
    public void LoadAreaProfit()
    {
        for (int i = 0; i < AreaProfit.Length; i++)
        {
            // Each area reads its own file, AreaProfit<i>.txt, defaulting to "0", and parses the
            // stored decimal string back into BigInteger.
            AreaProfit[i] = BigInteger.Parse(ES3.Load<string>("AreaProfit" + i, "AreaProfit" + i + ".txt", "0"));
        }
        itemCurrentLevel = ES3.Load<int[]>("itemCurrentLevel", new int[] { 1,1,1,1,1,1,1,1,1,1,1 });
        AreaName = ES3.Load<string[]>("AreaName", new string[]
        {
            "农产品专区", "水果专区","肉铺专区","海鲜专区","饮料专区","化妆品专区","服饰专区","电器专区","电话专区","珠宝专区","汽车专区"
        });
        ItemName = ES3.Load<string[]>("ItemName", new string[] { "大白菜", "", "", "", "", "", "", "", "", "", "" });
        // The first area defaults to 30 and the others to 1; GetSaleTime divides 60 by these
        // values.
        CustomerCapacity = ES3.Load<float[]>("CustomerCapacity", new float[] { 30f, 1f, 1f, 1f, 1f, 1f, 1f,1f, 1f, 1f, 1f });
        // Salaries default to eleven zeros.
        salaryNum = ES3.Load<int[]>("SalaryNum", new int[11]);
    }
    public void WriteAreaProfit()
    {
        for (int i = 0; i < AreaProfit.Length; i++)
        {
            ES3.Save("AreaProfit" + i, AreaProfit[i].ToString(), "AreaProfit" + i + ".txt");
        }
        ES3.Save("itemCurrentLevel", itemCurrentLevel);
        ES3.Save("AreaName", AreaName);
        ES3.Save("ItemName", ItemName);
        ES3.Save("CustomerCapacity", CustomerCapacity);
        ES3.Save("SalaryNum", salaryNum);

    }

    public void LoadFamilySystemGrade()
    {
        familySystemGrade = ES3.Load<int[]>("FamilySystemGrade", new int[] { 1, 1, 1, 1, 1 });
    }

    public void LoadMapTimes()
    {
        // The city level starts at 1, so the first CityCost entry checked by CanLvCity is index 1.
        CityCounter = ES3.Load<int>("CurrentCityCounter", 1);
        // Ten default entries. The last one is parsed from a string because it exceeds the range
        // of long.
        MapTimes = ES3.Load<BigInteger[]>("mapTimes", new BigInteger[] { 1,50,2500,250000,25000000,(BigInteger)6250000000,(BigInteger)1875000000000,
            (BigInteger)750000000000000,(BigInteger)300000000000000000,BigInteger.Parse( "120000000000000000000")});
    }
    public void WriteMapTimes()
    {
        // Only CityCounter is written here.
        ES3.Save("CurrentCityCounter", CityCounter);
    }


    public void LoadItemGradeTask()
    {
        itemCurrentLevel1 = ES3.Load<int[]>("itemCurrentLevel1", new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 });
    }
    public void WriteItemGradeTask()
    {
        ES3.Save("itemCurrentLevel1", itemCurrentLevel1);
    }

    public void LoadFamilyProfit()
    {
        familyProfit = ES3.Load<int[]>("FamilyProfit", new int[] { 0, 0, 0, 0, 0 });
        // The diamond payout used by GetFamilyProfit, defaulting to 0.
        familySystemProfit = ES3.Load<int>("familySystemProfit", 0);
    }

    public void WriteFamilyTime()
    {
        ES3.Save("time", time);
    }

    public void WriteFamilyProfit()
    {
        ES3.Save("FamilyProfit", familyProfit);
        ES3.Save("familySystemProfit", familySystemProfit);
    }
    #endregion
    #region 收银机/声音/教学信息
    //收银机
    public void LoadCashiers()
    {
        // Eight grade slots, one per cashier, as ServerdNum and CashierHandleTime expect. A new
        // game starts with one cashier at grade 1.
        CashierGrade = ES3.Load<int[]>("CashierGrade", new int[] { 1, 1,1,1,1,1,1,1 });
        CashierNum = ES3.Load<int>("CashierNum", 1);
    }

    public void WriteCashiers()
    {
        ES3.Save("CashierGrade", CashierGrade);
        ES3.Save("CashierNum", CashierNum);
    }
    #endregion

    public void LoadSex()
    {
        Sex = ES3.Load<int>("Sex", 0);
    }

    public void WriteSex()
    {
        ES3.Save("Sex", Sex);
    }

    public void LoadName()
    {
        // Saved in a file of its own, Name.txt, with an empty default.
        Name = ES3.Load<string> ("Name", "Name.txt", "");
    }

    public void WriteName()
    {
        ES3.Save("Name", Name, "Name.txt");
    }

    public void LoadMissionData()
    {
        // A new game gets six grade slots at 1, with all counters at 0.
        Grade = ES3.Load<int[]>("MissionAreaGrade", new int[] { 1, 1, 1, 1, 1, 1 });
        AgriCustomer = ES3.Load<int>("AgriCustomer", 0);
        ParkingGrade = ES3.Load<int>("ParkingGrade", 0);
        AreaNum = ES3.Load<int>("AreaNum", 0);
        FruitCustomer = ES3.Load<int>("FruitCustomer", 0);
        AllProfit = ES3.Load<BigInteger>("AllProfit", 0);
        City = ES3.Load<int>("City", 0);
        SeafoodCustomer = ES3.Load<int>("SeafoodCustomer", 0);
        DressCustomer = ES3.Load<int>("DressCustomer", 0);
        ElecCustomer = ES3.Load<int>("ElecCustomer", 0);
    }

    public void WriteMissionsData()
    {
        ES3.Save("MissionAreaGrade", Grade);
        ES3.Save("AgriCustomer", AgriCustomer);
        ES3.Save("ParkingGrade", ParkingGrade);
        ES3.Save("AreaNum", AreaNum);
        ES3.Save("FruitCustomer", FruitCustomer);
        ES3.Save("AllProfit", AllProfit);
        ES3.Save("City", City);
        ES3.Save("SeafoodCustomer", SeafoodCustomer);
        ES3.Save("DressCustomer", DressCustomer);
        ES3.Save("ElecCustomer", ElecCustomer);
    }

    //进度公告
    public void LoadTrackNum()
    {
        TrackNum = ES3.Load<int>("TrackNum", 0);
    }

    public void WriteTrackNum()
    {
        ES3.Save("TrackNum", TrackNum);
    }

    public void LoadStastisticsSprite()
    {
        StastisticsSprite = ES3.Load<Sprite[]>("StastisticsSprite",new Sprite[11]);
    }

    public void WriteStastisticsSprite()
    {
        ES3.Save("StastisticsSprite", StastisticsSprite);
    }


    public void LoadCashAndDiamond()
    {
        // Cash and its display string share CurrentCash.txt and default to 500. The diamond pair
        // shares CurrentDiamond.txt and defaults to 0.
        Cash = BigInteger.Parse(ES3.Load<string>("Cash", "CurrentCash.txt", "500"));
        CurrentCash = ES3.Load<string>("CurrentCash", "CurrentCash.txt", "500");
        Diamond = BigInteger.Parse(ES3.Load<string>("Diamond", "CurrentDiamond.txt", "0"));
        CurrentDiamond = ES3.Load<string>("CurrentDiamond", "CurrentDiamond.txt", "0");
    }

    /// <summary>
    /// Adds diamonds; a negative amount spends them (the offline 3x claim passes -20). The new
    /// balance is saved at once.
    /// </summary>
    public void AddDiamond(int diamond)
    {
        Diamond += diamond;
        WriteCashAndDaimond();
    }

    public void WriteCashAndDaimond()
    {
        // The display strings are refreshed from the numbers before saving, so CurrentCash and
        // CurrentDiamond match what is written.
        CurrentCash = Cash.ToString();
        CurrentDiamond = Diamond.ToString();
        // Each number is written under two keys in the same file. LoadCashAndDiamond parses Cash
        // and Diamond and keeps the other two as text.
        ES3.Save("Cash", CurrentCash, "CurrentCash.txt");
        ES3.Save("CurrentCash", CurrentCash, "CurrentCash.txt");
        ES3.Save("Diamond", CurrentDiamond, "CurrentDiamond.txt");
        ES3.Save("CurrentDiamond", CurrentDiamond, "CurrentDiamond.txt");
    }

    public void LoadParking()
    {
    }

    public void WriteParking()
    {
    }

    public void LoadAreaCashierNum()
    {
        // Defaults to one cashier per area for all eleven areas.
        AreaCashierNum = ES3.Load<int[]>("AreaCashierNum", new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 });
    }

    public void WriteAreaCashierNum()
    {
        ES3.Save("AreaCashierNum", AreaCashierNum);
    }

    //加载退出应用时的时间
    public void LoadCurrentTime()
    {
        // The default is the current moment expressed as ticks.
        currentTime2 = ES3.Load<TimeSpan>("CurrentTime", new TimeSpan(DateTime.Now.Ticks));
    }

    public void WriteCurrentTime()
    {
        ES3.Save("CurrentTime", currentTime2);
    }

    public void LoadManagerCount()
    {
        managerCount = ES3.Load<int>("ManagerCount", 0);
    }

    public void WriteManagerCount()
    {
        ES3.Save("ManagerCount", managerCount);
    }

    public void LoadParkingGradeTask()
    {
        // The parking grade for tasks starts at 1; WriteParkingGradeTask stores it.
        parkingGrade = ES3.Load<int>("taskParkingGrade", 1);
    }

    public void LoadCurrentTime1()
    {
        // Each field defaults to the current clock, so a first launch finds no time gap.
        Year1 = ES3.Load<int>("Year1", DateTime.Now.Year);
        Month1 = ES3.Load<int>("Month1", DateTime.Now.Month);
        Day1 = ES3.Load<int>("Day1", DateTime.Now.Day);
        Hour1 = ES3.Load<int>("Hour1", DateTime.Now.Hour);
        Minute1 = ES3.Load<int>("Minute1", DateTime.Now.Minute);
        Second1 = ES3.Load<int>("Second1", DateTime.Now.Second);
    }

    public void WriteCompleteCount()
    {
        ES3.Save("completeCount", completeCount);
    }
    public void LoadCompleteCount()
    {
        completeCount = ES3.Load<int>("completeCount", 0);
    }

    /// <summary>
    /// Stores the date and the time of day, so a gap that spans a change of month is counted too.
    /// </summary>
    public void WriteCurrentTime1()
    {
        // AddCash calls this too, so every cash change refreshes this stamp.
        Year1 = DateTime.Now.Year;
        Month1 = DateTime.Now.Month;
        Day1 = DateTime.Now.Day;
        Hour1 = DateTime.Now.Hour;
        Minute1 = DateTime.Now.Minute;
        Second1 = DateTime.Now.Second;
        ES3.Save("Year1", Year1);
        ES3.Save("Month1", Month1);
        ES3.Save("Day1", Day1);
        ES3.Save("Hour1", Hour1);
        ES3.Save("Minute1", Minute1);
        ES3.Save("Second1", Second1);
    }

    public void LoadCurrentShowTime()
    {
        // Four shown-icon counters, each starting at 0.
        curVipcarShowNum = ES3.Load<int>("curVipcarShowNum", 0);
        curExtraCustomers = ES3.Load<int>("curExtraCustomers", 0);
        curExpressCheckoutNum = ES3.Load<int>("curExpressCheckoutNum", 0);
        curExpressLaneNum = ES3.Load<int>("curExpressLaneNum", 0);
    }

    public void WriteCurrentShowTime()
    {
        ES3.Save("curVipcarShowNum", curVipcarShowNum);
        ES3.Save("curExtraCustomers", curExtraCustomers);
        ES3.Save("curExpressCheckoutNum", curExpressCheckoutNum);
        ES3.Save("curExpressLaneNum", curExpressLaneNum);
    }

    //时间差相关
    public int Year1 = DateTime.Now.Year;
    /// <summary>
    /// Year1 and Month1 start at the current date. The other stamp fields start at 0 until a Load
    /// or Write fills them.
    /// </summary>
    public int Month1 = DateTime.Now.Month;
    public int Day1;
    public int Hour1;
    public int Minute1;
    public int Second1;

    /// <summary>
    /// The second stamp keeps only day, hour, minute and second, with no year or month.
    /// </summary>
    public int Day2;
    public int Hour2;
    public int Minute2;
    public int Second2;
    public float TimeDifference;  //存储退出应用和进入应用的时间差
    public BigInteger OfflineProfit;//离线收入
    //用于游戏开始的时候比较时间使用
    public void LoadCurrentTime2()
    {
        // All four fields default to 0 when no stamp was saved.
        Day2 = ES3.Load<int>("Day2", 0);
        Hour2 = ES3.Load<int>("Hour2", 0);
        Minute2 = ES3.Load<int>("Minute2", 0);
        Second2 = ES3.Load<int>("Second2", 0);
    }

    public void WriteCurrentTime2()
    {
        Day2 = DateTime.Now.Day;
        Hour2 = DateTime.Now.Hour;
        Minute2 = DateTime.Now.Minute;
        Second2 = DateTime.Now.Second;
        ES3.Save("Day2", Day2);
        ES3.Save("Hour2", Hour2);
        ES3.Save("Minute2", Minute2);
        ES3.Save("Second2", Second2);
    }

    public void LoadAreaServerdNum()
    {
        // Defaults to eleven zeros, one per area.
        AreaServerdNum = ES3.Load<int[]>("AreaServerdNum", new int[11]);

    }
    public void WriteAreaServerdNum()
    {
        ES3.Save("AreaServerdNum", AreaServerdNum);
    }

    public void LoadCacheNum()
    {
        // Defaults to eleven zeros, meaning no area has cached levels, so AgriDataPool starts each
        // area at key 0.
        cacheNum = ES3.Load<int[]>("CacheNum", new int[11]);
    }

    public void WriteCacheNum()
    {
        ES3.Save("CacheNum", cacheNum);
    }

    public void WriteAgriList()
    {
        ES3.Save("AgriList", AgriList);
    }

    public void WriteFruitList()
    {
        ES3.Save("FruitList", FruitList);
    }

    /// <summary>
    /// Rebuilds the price caches from the saved lists. List position i becomes key i, so cache keys
    /// start at 0 whatever level the list began at. Each area's running value is its last entry,
    /// so the cache build goes on from there.
    /// </summary>
    public void LoadList(){
        // A missing list loads as empty, which leaves its cache and running value untouched.
        AgriList = ES3.Load<List<string>>("AgriList", new List<string>());
        FruitList = ES3.Load<List<string>>("FruitList", new List<string>());
        ButcherList = ES3.Load<List<string>>("ButcherList", new List<string>());
        SeaList = ES3.Load<List<string>>("SeaList", new List<string>());
        DrinkList = ES3.Load<List<string>>("DrinkList", new List<string>());
        CosmerList = ES3.Load<List<string>>("CosmerList", new List<string>());
        DressList = ES3.Load<List<string>>("DressList", new List<string>());
        ElecList = ES3.Load<List<string>>("ElecList", new List<string>());
        TelList = ES3.Load<List<string>>("TelList", new List<string>());
        JewList = ES3.Load<List<string>>("JewList", new List<string>());
        VehicleList = ES3.Load<List<string>>("VehicleList", new List<string>());

        for (int i = 0; i < AgriList.Count; i++)
        {
            // Assigning by index rather than calling Add overwrites keys that are already present,
            // so calling LoadList again does not throw. The running value ends up as the last
            // entry.
            AgriDataPoolCache[i] = agri = BigDecimal.Parse(AgriList[i]);
        }

        for (int i = 0; i < FruitList.Count; i++)
        {
            FruitDataPoolCache[i] = fruit = BigDecimal.Parse(FruitList[i]);
        }
        for (int i = 0; i < ButcherList.Count; i++)
        {
            ButcherDataPoolCache[i] = butch = BigDecimal.Parse(ButcherList[i]);
        }
        for (int i = 0; i < SeaList.Count; i++)
        {
            SeaDataPoolCache[i] = sea = BigDecimal.Parse(SeaList[i]);
        }
        for (int i = 0; i < DrinkList.Count; i++)
        {
            DrinkDataPoolCache[i] = drink = BigDecimal.Parse(DrinkList[i]);
        }
        for (int i = 0; i < CosmerList.Count; i++)
        {
            CosmerDataPoolCache[i] = cosmer = BigDecimal.Parse(CosmerList[i]);
        }
        for (int i = 0; i < DressList.Count; i++)
        {
            DressDataPoolCache[i] = dress = BigDecimal.Parse(DressList[i]);
        }
        for (int i = 0; i < ElecList.Count; i++)
        {
            ElecDataPoolCache[i] = elec = BigDecimal.Parse(ElecList[i]);
        }
        for (int i = 0; i < TelList.Count; i++)
        {
            TelDataPoolCache[i] = tel = BigDecimal.Parse(TelList[i]);
        }
        for (int i = 0; i < JewList.Count; i++)
        {
            JewDataPoolCache[i] = jew = BigDecimal.Parse(JewList[i]);
        }
        for (int i = 0; i < VehicleList.Count; i++)
        {
            VehicleDataPoolCache[i] = ve = BigDecimal.Parse(VehicleList[i]);
        }
      }


    //广告接口
    public void LoadADcount()
    {
        ADcount = ES3.Load<int>("ADcount", 0);
        // ADtimes defaults to 1 and is written back under the same key by WriteADcount.
        adTimes = ES3.Load<int>("ADtimes", 1);
    }

    public void WriteADcount()
    {
        ES3.Save("ADcount", ADcount);
        ES3.Save("ADtimes", adTimes);
    }

    public void WriteIsToday()
    {
        // A new TimeSpan is zero, so this always stores 0 days under "today".
        TimeSpan zero = new TimeSpan();
        ES3.Save<int>("today", zero.Days);
    }
    
    //老用户启动次数
    public int launch;

    public void Loadlaunch()
    {
        launch = ES3.Load<int>("launch", 0);
    }

    public void WriteLaunch()
    {
        ES3.Save("launch", launch);
    }
    //钻石数量存储加载
    public int gemstone;

    public void LoadGemstone()
    {
        gemstone = ES3.Load<int>("gemstone", 0);
    }

    public void WriteGemstone()
    {
        ES3.Save("gemstone", gemstone);
    }

    public void WriteTempArray(Shop shop,int id)
    {

        // Marks each of the first TeamNum sales slots 1 when a customer is being served and -1
        // when it is empty. Entries past TeamNum keep the values left by the previous shop
        // written.
        for (int i = 0; i < shop.TeamNum; i++)
        {
            if (shop.CurCustomer[i] != null)
            {
                tempCurCustArray[i] = 1;
            }
            else
            {
                tempCurCustArray[i] = -1;
            }
        }


        // Keys carry the shop index, so each shop keeps its own pair of arrays.
        ES3.Save("tempCurCustArray_" + id, tempCurCustArray);

        // Builds a TeamNum by QueueLen grid of 1 and -1 values for the waiting queues. Each queue
        // list must hold at least QueueLen entries.
        for (int i = 0; i < shop.TeamNum; i++)
        {
            List<Customer> queue = shop.SalequeueQueueAll[i];
            tempTeam[i] = new int[shop.QueueLen];
            for (int j = 0; j < shop.QueueLen; j++)
            {
                if (queue[j] != null)
                {
                    tempTeam[i][j] = 1;
                }
                else
                {
                    tempTeam[i][j] = -1;
                }

            }
        }

        ES3.Save("tempTeam_" + id, tempTeam);

    }

    public void LoadTempArray(Shop shop,int id)
    {
        // Replaces both buffers with the arrays saved for shop id.
        tempCurCustArray = ES3.Load<int[]>("tempCurCustArray_" + id);
        tempTeam = ES3.Load<int[][]>("tempTeam_" + id);
    }

    public void LoadMarketManager()
    {
        // All three values share curMarketlv.txt and start at 0.
        CurMarketlv = ES3.Load<int>("curMarketlv", "curMarketlv.txt", 0);
        CurStreetLv = ES3.Load<int>("curStreetLv", "curMarketlv.txt", 0);
        FirstOpenAd = ES3.Load<int>("firstOpenAd", "curMarketlv.txt", 0);
    }

    public void WriteMarketManager()
    {
        ES3.Save("curMarketlv", CurMarketlv, "curMarketlv.txt");
        ES3.Save("curStreetLv", CurStreetLv, "curMarketlv.txt");
        ES3.Save("firstOpenAd", FirstOpenAd, "curMarketlv.txt");
    }

    //存储顾客组件信息
    public void WriteCustomerComponent(ES2Writer writer, Customer customer)
    {
        // The field order here is the read order of LoadCustomerComponent. Any field added,
        // removed or moved must be changed in both methods the same way.
        writer.Write<Vector3>(customer.transform.localPosition);
        writer.Write<Vector3>(customer.transform.localEulerAngles);
        writer.Write<Vector3>(customer.transform.localScale);
        writer.Write<Vector3>(customer.LastPosion);

        // The parking lot is written only for customers with a car, and before HasCar itself. The
        // loader decides by the customer's HasCar as it stands before reading, so that value must
        // match this one for the later fields to line up.
        if (customer.HasCar == 1)
        {
            writer.Write<int>(customer.transform.parent.GetComponent<Family>().ParkingLot);
        }
        writer.Write<int>(customer.PosStatus);
        writer.Write<bool>(customer.IsReturn);
        writer.Write<int>(customer.HasCar);
        // Money is written as a string so that BigInteger values of any size round-trip; the
        // loader parses it back.
        writer.Write<string>(customer.Money.ToString());
        writer.Write<Vector3>(customer.StartPos);
        writer.Write<int>(customer.CashierQueueOrder);
        writer.Write<int>(customer.CashierID);
        writer.Write<int>(customer.QueueID);
        // The length prefix lets the loader read exactly this many entries.
        writer.Write<int>(customer.ShopQueue.Length);
        for (int i = 0; i < customer.ShopQueue.Length; i++)
        {
            writer.Write<int>(customer.ShopQueue[i]);
        }
        writer.Write<float>(customer.AddQueueTimeOffset);
        writer.Write<int>(customer.Status);
        writer.Write<int>(customer.Index);
        writer.Write<int>(customer.NextShopId);
        writer.Write<Vector3>(customer.TargetPos);
        // Progress is taken from getter methods and restored into the ProgressTime and
        // CheckProgressTime fields on load.
        writer.Write<float>(customer.GetSalespersonProgressTime());
        writer.Write<float>(customer.GetCheckProgressTime());

        int count = customer.ShopOrder.Count;
        writer.Write<int>(count);
        for (int i = 0; i < count; i++)
        {
            writer.Write<int>(customer.ShopOrder[i]);
        }

        // A customer without a target first gets a pooled Target transform, so a non-null
        // transform is written.
        if (customer.NextPoint == null)
        {
            Transform target = FamilyManager.Instance.SpawnPool.Spawn("Target");
            customer.NextPoint = target;
        }

        writer.Write<Transform>(customer.NextPoint);

       Shop nextShop = MarketManager.Instance.ShopList[customer.NextShopId].GetComponent<Shop>();
    }

    public void WriteFamilyComponent(ES2Writer _write, GameObject familyObject)
    {
        // Writes one family into its own stream, in the order LoadFamilyComponent reads it. The
        // using block disposes the writer when it finishes.
        Family family = familyObject.GetComponent<Family>();
        using (ES2Writer writer = _write)
        {
            writer.Write<int>(family.aiIndex);
            writer.Write<int>(family.ParkingLot);
            writer.Write<int>(family.RunPosGo.Length);
            for (int i = 0; i < family.RunPosGo.Length; i++)
            {
                writer.Write<Vector3>(family.RunPosGo[i]);
            }

            writer.Write<int>(family.runOutPosGo.Length);
            for (int i = 0; i < family.runOutPosGo.Length; i++)
            {
                writer.Write<Vector3>(family.runOutPosGo[i]);
            }

            writer.Write<int>(family.QueueOrder);
            writer.Write<bool>(family.startMove);
            writer.Write<bool>(family.isMoving);
            writer.Write<bool>(family.isParking);
            writer.Write<bool>(family.isParkingInLeft);
            writer.Write<int>(family.isMoveOutPark);
            writer.Write<float>(family.moveInUnder);
            writer.Write<int>(family.MoveInUndergroundStatus);
            writer.Write<Vector3>(family.transform.localPosition);
            writer.Write<Vector3>(family.transform.localEulerAngles);
            writer.Write<Vector3>(family.transform.localScale);

            writer.Write<int>(family.Customers.Length);
            // Customers are written only for a family whose QueueOrder is -1. They come last in
            // the stream, so the loader can skip them without misreading anything.
            if (family.QueueOrder == -1)
            {
                for (int i = 0; i < family.Customers.Length; i++)
                {
                    Customer customer = family.Customers[i].GetComponent<Customer>();
                    WriteCustomerComponent(_write, customer);
                }
            }

            // Save writes the whole stream, including the customer records WriteCustomerComponent
            // added through the same writer.
            writer.Save(false);
        }
    }

    public void WriteShopManagerInfo()
    {
        // The count is saved first, so a loader knows how many shop_<i> streams exist.
        ES3.Save("shopNum", MarketManager.Instance.ShopNum);

        for (int i = 0; i < MarketManager.Instance.ShopNum; i++)
        {
            // ShopList must hold at least ShopNum entries.
            WriteTempArray(MarketManager.Instance.ShopList[i].GetComponent<Shop>(), i);

            WriteShopInfo(ES2Writer.Create("Shop/shop_" + i), MarketManager.Instance.ShopList[i].GetComponent<Shop>());
        }
    }

    public void LoadShopManagerInfo()
    {
        // With no save, the shop count is one more than the market level.
        MarketManager.Instance.ShopNum = ES3.Load<int>("shopNum", Instance.CurMarketlv + 1);
    }

    public void WriteFamilyQueueList()
    {
        // Each queued family gets a stream named after its index in QueueList.
        ES3.Save("FamilyQueueList", FamilyManager.Instance.QueueList.Count);

        for (int i = 0; i < FamilyManager.Instance.QueueList.Count; i++)
        {
            Instance.WriteFamilyComponent(ES2Writer.Create("FamilyQueueList/Family_" + i), FamilyManager.Instance.QueueList[i].gameObject);
        }
    }

    public void LoadFamilyQueueList()
    {
        // The default is the current queue size, so a missing count reads as many streams as the
        // queue already holds.
        int count = ES3.Load<int>("FamilyQueueList", FamilyManager.Instance.QueueList.Count);
        for (int i = 0; i < count; i++)
        {
            // A fresh family is taken from the pool for each saved stream.
            Transform famTransform = FamilyManager.Instance.SpawnPool.Spawn("Family");
            // The loader puts the family into its QueueList slot.
            Instance.LoadFamilyComponent(ES2Reader.Create("FamilyQueueList/Family_" + i), famTransform.gameObject);
        }
    }

    public void WriteFamilyManagerInfo()
    {
        // Every family is written, active or not; inactive ones are also logged by name.
        ES3.Save("FamilyListCount", FamilyManager.Instance.FamilyList.Count);
        ES3.Save("FamilyQueue", FamilyManager.Instance.Queue);
        for (int i = 0; i < FamilyManager.Instance.FamilyList.Count; i++)
        {
            if (!FamilyManager.Instance.FamilyList[i].activeInHierarchy)
            {
                Debug.Log("FamilyManager.Instance.FamilyList[i]:" + FamilyManager.Instance.FamilyList[i].name);
            }
            Instance.WriteFamilyComponent(ES2Writer.Create("Family/Family_" + i), FamilyManager.Instance.FamilyList[i]);
        }
    }

    public void LoadFamilyManagerInfo()
    {
        // Returns before touching FamilyList when saved families should not be restored.
        if (dontSaveParkingAndCustomer)
        {
            return;
        }
        int count = ES3.Load<int>("FamilyListCount", FamilyManager.Instance.FamilyList.Count);
        FamilyManager.Instance.Queue = ES3.Load<int>("FamilyQueue", 0);
        for (int i = 0; i < count; i++)
        {
            Transform famTransform = FamilyManager.Instance.SpawnPool.Spawn("Family");
            Instance.LoadFamilyComponent(ES2Reader.Create("Family/Family_" + i), famTransform.gameObject);
            // Loaded families are appended, so any families already in FamilyList stay.
            FamilyManager.Instance.FamilyList.Add(famTransform.gameObject);
        }
    }

    public void WriteBusManagerInfo()
    {
        // Writes the count first, then one Bus_<i> stream per customer.
        ES3.Save("BusManagerCustomerList", BusManager.Instance.CustomerList.Count);
        for (int i = 0; i < BusManager.Instance.CustomerList.Count; i++)
        {
            Instance.WriteBusComponent(ES2Writer.Create("Bus/Bus_" + i), BusManager.Instance.CustomerList[i]);
        }
    }

    public void LoadBusManagerInfo()
    {
        if (dontSaveParkingAndCustomer)
        {
            return;
        }
        // Bus customers are spawned from the family pool and activated before their fields are
        // read.
        int count = ES3.Load<int>("BusManagerCustomerList", 0);
        for (int i = 0; i < count; i++)
        {
            Transform customerTransform = FamilyManager.Instance.SpawnPool.Spawn("Customer");
            Instance.LoadBusComponent(ES2Reader.Create("Bus/Bus_" + i), customerTransform.GetComponent<Customer>());
            BusManager.Instance.CustomerList.Add(customerTransform.GetComponent<Customer>());
        }
    }

    public void WriteBusComponent(ES2Writer _write, Customer customer)
    {
        // _write and writer are the same object. The customer fields go into it, then Save writes
        // it before disposal.
        using (ES2Writer writer = _write)
        {
            WriteCustomerComponent(_write, customer);
            writer.Save(false);
        }
    }

    public void LoadBusComponent(ES2Reader _read, Customer customer)
    {
        using (_read)
        {
            customer.gameObject.SetActive(true);
            LoadCustomerComponent(_read, customer);
            customer.Load();
        }
    }

    public void WriteParkingInfo()
    {
        // The free-space counts share currentGrade.txt with the grade; the ad grade has a file of
        // its own.
        ES3.Save("currentGrade", ParkingData.parkingData.currentGrade, "currentGrade.txt");
        ES3.Save("remainNum", ParkingData.parkingData.remainNum, "currentGrade.txt");
        ES3.Save("remainNumShow", ParkingData.parkingData.remainNumShow, "currentGrade.txt");
        ES3.Save("currentAdGrade", ParkingData.parkingData.currentAdGrade, "currentAdGrade.txt");
    }

    public void LoadParkingInfo()
    {
        // Both grades are restored before ShowSpaceNum is called for the free-space values below.
        ParkingData.parkingData.currentGrade = ES3.Load<int>("currentGrade", "currentGrade.txt", 1);
        ParkingData.parkingData.currentAdGrade = ES3.Load<int>("currentAdGrade", "currentAdGrade.txt", 1);
        // With the flag set, no families or customers come back, so free spaces are reset to
        // ShowSpaceNum rather than the saved counts.
        if (dontSaveParkingAndCustomer)
        {
            ParkingData.parkingData.remainNum = ParkingData.parkingData.ShowSpaceNum();
            ParkingData.parkingData.remainNumShow = ParkingData.parkingData.remainNum;
        }
        else
        {
            ParkingData.parkingData.remainNum = ES3.Load<int>("remainNum", "currentGrade.txt", ParkingData.parkingData.ShowSpaceNum());
            ParkingData.parkingData.remainNumShow = ES3.Load<int>("remainNumShow", "currentGrade.txt", ParkingData.parkingData.ShowSpaceNum());
        }

    }

    public void WriteFamilyParkingNum()
    {
        ES3.Save("FamilyParkingNum", FamilyManager.Instance.ParkingNum);
    }

    public void LoadFamilyParkingNum()
    {
        // Lots 1, 2, 3, 7, 8 and 9 form the free list for a save that has none.
        List<int> defaultLots = new List<int>();
        defaultLots.Add(1);
        defaultLots.Add(2);
        defaultLots.Add(3);
        defaultLots.Add(7);
        defaultLots.Add(8);
        defaultLots.Add(9);
        if (dontSaveParkingAndCustomer)
        {
            // Empties the current list, and GetParkingNum builds it again.
            FamilyManager.Instance.ParkingNum.Clear();
            FamilyManager.Instance.GetParkingNum();
        }
        else
        {
            FamilyManager.Instance.ParkingNum = ES3.Load<List<int>>("FamilyParkingNum", defaultLots);
        }
    }

    public void LoadSalesperson(ES2Reader read, Salesperson salesperson)
    {
        // Reads two ints, in the order WriteSalesperson writes them.
        salesperson.ShopOrder = read.Read<int>();
        salesperson.Order = read.Read<int>();
    }

    public void WriteSalesperson(ES2Writer write, Salesperson salesperson)
    {
        write.Write<int>(salesperson.ShopOrder);
        write.Write<int>(salesperson.Order);
    }

    public IEnumerator LoadTeachData()
    {
        // teach.json ships in streaming assets and is copied once to persistent data; after that
        // it is always read from the persistent copy.
        string path = Application.streamingAssetsPath + "/GameData/teach.json";
        string localPath = Application.persistentDataPath + "/GameData";
        if (!File.Exists(localPath + "/teach.json"))
        {
            // WWW reads the bundled file because on some platforms, such as Android, streaming
            // assets sit inside a packed archive that File cannot open.
            using (WWW request = new WWW(path))
            {
                yield return request;
                if (!string.IsNullOrEmpty(request.error))
                {
                    Debug.Log(request.error);
                }
                else
                {
                    if (!Directory.Exists(localPath))
                    {
                        Directory.CreateDirectory(localPath);
                    }
                    File.WriteAllBytes(localPath + "/teach.json", request.bytes);
                }
            }
        }

        // Reads 49 dialog lines and expressions by index, matching the sizes set in Awake.
        for (int i = 0; i < FaceExpression.Length; i++)
        {
            DialogText[i] = ES3.Load<string>("dialogText_" + i,localPath + "/teach.json");
            FaceExpression[i] = ES3.Load<int>("faceExpression_" + i, localPath + "/teach.json");
        }
    }

    public void WriteTeachData()
    {
        string path = Application.streamingAssetsPath + "/GameData/teach.json";
        for (int i = 0; i < FaceExpression.Length; i++)
        {
            // Writes into streaming assets; LoadTeachData reads the persistent copy once it
            // exists.
            ES3.Save("dialogText_" + i, DialogText[i], path);
            ES3.Save("faceExpression_" + i, FaceExpression[i], path);
        }
    }

    public void WriteAreaData()
    {
        string dataPath = Application.streamingAssetsPath + "/GameData/";
        // Writes one identical value for keys 1 to 2000 into each of eleven per-area files under
        // streaming assets.
        for (int i = 1; i < 2001; i++)
        {
            string value = (1.8705874023751e+29).ToString();
            ES3.Save("Agri" + i, value, dataPath + "agriData.json");
            ES3.Save("Fruit" + i, value, dataPath + "fruitData.json");
            ES3.Save("Butch" + i, value, dataPath + "butcherData.json");
            ES3.Save("Sea" + i, value, dataPath + "seafoodData.json");
            ES3.Save("Drink" + i, value, dataPath + "drinkData.json");
            ES3.Save("Cosmer" + i, value, dataPath + "cosmerData.json");
            ES3.Save("Dress" + i, value, dataPath + "dressData.json");
            ES3.Save("Elec" + i, value, dataPath + "elecData.json");
            ES3.Save("Tel" + i, value, dataPath + "telData.json");
            ES3.Save("Jew" + i, value, dataPath + "jewData.json");
            ES3.Save("Vehicle" + i, value, dataPath + "vehicleData.json");
        }
    }

    public void WriteFamilySystemGrade(){
        ES3.Save("FamilySystemGrade",familySystemGrade);
    }

    public void WriteTeachStatus()
    {
        // Copies the step from Teach before saving, so the saved value is the tutorial's current
        // one.
        CurTeachStep = Teach.Instance.CurTeachStatus;
        ES3.Save("CurTeachStep", CurTeachStep);
    }

    public void LoadTeachStatus()
    {
        CurTeachStep = ES3.Load<int>("CurTeachStep", 0);
    }

    public void WriteParkingGradeTask()
    {
        ES3.Save("taskParkingGrade", parkingGrade);
    }

    public void WriteMusicAndSound()
    {
        ES3.Save("MusicOn", IsMusicOn);
        ES3.Save("SoundOn", IsSoundOn);
    }

    public void LoadMusicAndSound()
    {
        // Music and sound both default to on.
        IsMusicOn = ES3.Load<bool>("MusicOn", true);
        IsSoundOn = ES3.Load<bool>("SoundOn", true);
    }

    public void WriteShopInfo(ES2Writer _write, Shop shop)
    {
        using (ES2Writer writer = _write)
        {
            // Writes five ints, then two ints per salesperson, then TeamNum. LoadShop reads in the
            // same order and stops before TeamNum.
            writer.Write<int>(shop.ShopType);
            writer.Write<int>(shop.Lv);
            writer.Write<int>(shop.CustomerForwardID);
            writer.Write<int>(shop.CurSaleID);
            writer.Write<int>(shop.SalespersonNum);

            for (int i = 0; i < shop.SalespersonNum; i++)
            {
                WriteSalesperson(_write, shop.Salesperson[i].GetComponent<Salesperson>());
            }
            writer.Write<int>(shop.TeamNum);
            writer.Save(false);
        }
    }
    /// <summary>
    /// Reads fields in WriteFamilyComponent's order. The family's RunPosGo, runOutPosGo and
    /// Customers arrays must already be at least the stored lengths, because entries are assigned
    /// by index.
    /// </summary>
    public void LoadFamilyComponent(ES2Reader _reader, GameObject familyObject)
    {
        using (ES2Reader reader = _reader)
        {
            Family family = familyObject.GetComponent<Family>();
            family.aiIndex = reader.Read<int>();
            family.ParkingLot = reader.Read<int>();
            int runPosLen = reader.Read<int>();
            for (int i = 0; i < runPosLen; i++)
            {
                family.RunPosGo[i] = reader.Read<Vector3>();
            }

            int runOutPosLen = reader.Read<int>();
            for (int i = 0; i < runOutPosLen; i++)
            {
                family.runOutPosGo[i] = reader.Read<Vector3>();
            }
            //=================================================start
            family.QueueOrder = reader.Read<int>();

            if (family.QueueOrder != -1)
            {
                // QueueOrder is 1-based: order 1 fills slot 0 of QueueList, which must already
                // have that slot.
                FamilyManager.Instance.QueueList[family.QueueOrder - 1] = family.transform;
            }
            family.startMove = reader.Read<bool>();
            family.isMoving = reader.Read<bool>();
            family.isParking = reader.Read<bool>();
            // A family that is not parking has its animation stopped.
            if (!family.isParking)
            {
                family.Anim.Stop();
            }
            family.isParkingInLeft = reader.Read<bool>();
            family.isMoveOutPark = reader.Read<int>();
            family.moveInUnder = reader.Read<float>();
            family.MoveInUndergroundStatus = reader.Read<int>();
            //=================================================end
            family.transform.localPosition = reader.Read<Vector3>();
            family.transform.localEulerAngles = reader.Read<Vector3>();
            family.transform.localScale = reader.Read<Vector3>();

            // A parked family is moved to RunPosGo[5], overriding the position just read, so
            // RunPosGo needs at least six entries.
            if (family.ParkingLot != -1)
            {
                family.updateParkingPos();
                family.transform.localPosition = family.RunPosGo[5];
            }
            int customersLen = reader.Read<int>();
            // Customers are read only when the family is out of the queue and its underground
            // status is not 0. Otherwise the customers are hidden, and their data, last in the
            // stream, is left unread.
            if (family.QueueOrder == -1 && family.MoveInUndergroundStatus != 0)
            {
                for (int i = 0; i < customersLen; i++)
                {
                    Customer customer = family.Customers[i].GetComponent<Customer>();
                    customer.gameObject.SetActive(true);
                    // CursFamily is set before loading because LoadCustomerComponent writes the
                    // parking lot to it for customers with a car.
                    customer.CursFamily = family;
                    LoadCustomerComponent(_reader, customer);
                    customer.transform.parent = family.transform;
                    customer.Load();
                }
            }
            else
            {
                for (int i = 0; i < customersLen; i++)
                {
                    family.Customers[i].SetActive(false);
                }
            }
            // Family.Load runs only after all fields and customers are in place.
            family.Load();
        }
    }

    //加载顾客组件信息
    public void LoadCustomerComponent(ES2Reader reader, Customer customer)
    {
        customer.transform.localPosition = reader.Read<Vector3>();
        customer.transform.localEulerAngles = reader.Read<Vector3>();
        customer.transform.localScale = reader.Read<Vector3>();
        // After the local angles are restored, the world X rotation is zeroed so the customer
        // stands upright.
        Vector3 curentAngle = customer.transform.eulerAngles;
        curentAngle.x = 0;
        customer.transform.eulerAngles = curentAngle;
        customer.LastPosion = reader.Read<Vector3>();
        if (customer.HasCar == 1)
        {
            customer.ParkingLot = reader.Read<int>();
            customer.CursFamily.ParkingLot = customer.ParkingLot;
        }
        customer.PosStatus = reader.Read<int>();
        customer.IsReturn = reader.Read<bool>();
        customer.HasCar = reader.Read<int>();
        customer.Money = BigInteger.Parse(reader.Read<string>());
        customer.StartPos = reader.Read<Vector3>();
        customer.CashierQueueOrder = reader.Read<int>();
        customer.CashierID = reader.Read<int>();
        customer.QueueID = reader.Read<int>();
        int len = reader.Read<int>();
        for (int i = 0; i < len; i++)
        {
            customer.ShopQueue[i] = reader.Read<int>();
        }
        customer.AddQueueTimeOffset = reader.Read<float>();
        customer.Status = reader.Read<int>();
        // SetStatus is applied as soon as Status is read, before Index, NextShopId and the
        // positions are restored.
        customer.SetStatus(customer.Status);
        customer.Index = reader.Read<int>();
        customer.NextShopId = reader.Read<int>();
        // The saved TargetPos goes into LoadPos, not TargetPos.
        customer.LoadPos = reader.Read<Vector3>();
        customer.ProgressTime = reader.Read<float>();
        customer.CheckProgressTime = reader.Read<float>();
        int orderCount = reader.Read<int>();
        customer.ShopOrder = new List<int>();
        for (int i = 0; i < orderCount; i++)
        {
            customer.ShopOrder.Add(reader.Read<int>());
        }
        customer.NextPoint = reader.Read<Transform>();
        // ShopQueue at NextShopId holds the customer's slot in that shop. A value of 0 or more,
        // other than 99, means waiting; -1 means being served; 99 restores no shop slot. Example:
        // value 2 with QueueID 1 puts the customer at SalequeueQueueAll[1][2].
        if (customer.ShopQueue[customer.NextShopId] >= 0 && customer.ShopQueue[customer.NextShopId] != 99)
        {
            List<List<Customer>> queues = MarketManager.Instance.ShopList[customer.NextShopId].GetComponent<Shop>().SalequeueQueueAll;
            customer.Queueing = true;
            customer.transform.position = customer.transform.position;
            queues[customer.QueueID][customer.ShopQueue[customer.NextShopId]] = customer;
        }
        else if (customer.ShopQueue[customer.NextShopId] == -1)
        {
            // A customer being served is put back as CurCustomer for its team, and that team's
            // salesperson resumes its progress bar from ProgressTime.
            Shop shop = MarketManager.Instance.ShopList[customer.NextShopId].GetComponent<Shop>();
            customer.transform.position = customer.transform.position;
            shop.CurCustomer[customer.QueueID] = customer;

            shop.Salesperson[customer.QueueID].GetComponent<Salesperson>().Reception = true;
            shop.Salesperson[customer.QueueID].GetComponent<Salesperson>().ReInitQuadSlide(customer.ProgressTime);
        }
        // A checker queue position from 0 to 98 re-registers the customer with its checker,
        // provided that checker exists.
        if (customer.CashierQueueOrder >= 0 && customer.CashierQueueOrder < 99 && CheckerManager.Instance.Checkers[customer.CashierID] != null)
        {
            CheckerManager.Instance.Checkers[customer.CashierID].GetComponent<Checker>().CashierID = customer.CashierID;
            CheckerManager.Instance.Checkers[customer.CashierID].GetComponent<Checker>().CheckerQueue[customer.CashierQueueOrder] = customer;
        }
        // Order -1 starts the walk out as a coroutine on GameData, so the walk runs only while
        // this object stays active.
        if (customer.CashierQueueOrder == -1)
        {
            StartCoroutine(customer.MoveForwardToLeave());
        }
        // A customer at the front of a checker queue who is already paying has the checker's
        // progress bar resumed from CheckProgressTime.
        if (customer.CashierQueueOrder == 0 && customer.Status == Customer.STATUS_CHECKERACCOUNTS && CheckerManager.Instance.Checkers[customer.CashierID] != null)
        {
            CheckerManager.Instance.Checkers[customer.CashierID].GetComponent<Checker>().ReInitQuadSlide(customer.CheckProgressTime);
        }
    }

    public void LoadShop(ES2Reader _reader, Shop shop)
    {
        using (ES2Reader reader = _reader)
        {
            // The existing model is destroyed before the fields are read and Creator is called.
            Destroy(shop.ShopModel);
            shop.ShopType = reader.Read<int>();
            shop.Lv = reader.Read<int>();
            shop.CustomerForwardID = reader.Read<int>();
            shop.CurSaleID = reader.Read<int>();
            shop.SalespersonNum = reader.Read<int>();

            // Creator runs between reading SalespersonNum and the salesperson loop. The loop
            // indexes shop.Salesperson up to that count, so those entries must exist by then.
            shop.Creator();

            for (int i = 0; i < shop.SalespersonNum; i++)
            {
                LoadSalesperson(reader, shop.Salesperson[i].GetComponent<Salesperson>());
            }
        }
    }

	/// <summary>
	/// Sets CashDecimal[id] (0-based) to BaseCost[id], scaled by BaseDecimal[id] through Pow1 with
	/// itemCurrentLevel[id] - 1. It then applies a discount of 2% per point of epicTimes[20 + id].
	/// Example: area 0 with 5 points gets a factor of 1 - 5 × 0.02 = 0.9.
	/// </summary>
	public void InitBaseCost(int id){
		BigInteger initCost = BigInteger.Parse(BaseCost[id]);
		BigDecimal initDecimal = BigDecimal.Pow1((BigDecimal)instance.BaseDecimal[id], instance.itemCurrentLevel[id]-1);
		Instance.CashDecimal[id]=(BigDecimal)initCost * initDecimal * (BigDecimal)(1-instance.epicTimes[20+id] * 0.02);
	}

    /// <summary>
    /// Returns null when the reward can be claimed. If the last claim was earlier today and
    /// standardtime (hours, minutes, seconds) has not yet passed, it returns the remaining wait as
    /// hours, minutes and seconds.
    /// </summary>
    public static string isCanget(int[] standardtime, string name)
    {
        string hrmin = null;
        int[] lastTime = GetLastTime(name);
        int lastYear = lastTime[0];
        int lastMonth = lastTime[1];
        int lastDay = lastTime[2];
        int lastHour = lastTime[3];
        int lastMinute = lastTime[4];
        int lastSecond = lastTime[5];
        int currentYear = DateTime.Now.Year;
        int currentMonth = DateTime.Now.Month;
        int currentDay = DateTime.Now.Day;
        int currentHour = DateTime.Now.Hour;
        int currentMinute = DateTime.Now.Minute;
        int currentSecond = DateTime.Now.Second;
        // 0 is the value InitCurTime stores. A first use records the current time and leaves hrmin
        // null.
        if (lastYear == 0)
        { // 第一次使用该功能
            SaveCurTime(name);   // 保存当前时间
            //可以领取
        }
        else
        {
            // The conditions reduce to the same year, month and day. On any other day, including a
            // record never set, where GetLastTime returns -1, the result stays null.
            if (lastYear == currentYear && lastMonth >= currentMonth && lastMonth == currentMonth && lastDay >= currentDay && lastDay == currentDay)
            {  // 判断是否在同一天
                #region
                // All three times become seconds since midnight; a standard of {1, 0, 0} is 3600.
                int secondStandord = standardtime[0] * 3600 + standardtime[1] * 60 + standardtime[2];
                int secondCurrentTime = currentHour * 3600 + currentMinute * 60 + currentSecond;
                int secondlastTime = lastHour * 3600 + lastMinute * 60 + lastSecond;
                if (secondCurrentTime - secondlastTime < secondStandord)
                { // 两次间隔小于标准时间
                    #region
                    // Example: standard 3600, last claim at 10:00:00, now 10:20:30. Elapsed is
                    // 1230, so 2370 s remain, giving 0 h, 39 min, 30 s.
                    int secondNeed = secondStandord - (secondCurrentTime - secondlastTime);
                    int hourLeft = secondNeed / 3600;
                    int minuteLeft = (secondNeed / 60) % 60;
                    int secondLeft = secondNeed % 60;
                    string minuteText;
                    string secondText;
                    // Minutes and seconds are padded to two digits; hours are not.
                    if (minuteLeft < 10)
                    {
                        minuteText = "0" + minuteLeft;
                    }
                    else {
                        minuteText = "" + minuteLeft;
                    }
                    if (secondLeft < 10)
                    {
                        secondText = "0" + secondLeft;
                    }
                    else {
                        secondText = "" + secondLeft;
                    }
                    // For the example, this builds 0时39分30秒.
                    hrmin = hourLeft + "时" + minuteText + "分" + secondText + "秒";
                    #endregion
                }
                #endregion
            }

        }
        return hrmin;
    }

    public static void SaveCurTime(string name)
    {
        // Six PlayerPrefs ints per name, read back by GetLastTime.
        PlayerPrefs.SetInt(name + "_Year", DateTime.Now.Year);
        PlayerPrefs.SetInt(name + "_Month", DateTime.Now.Month);
        PlayerPrefs.SetInt(name + "_Day", DateTime.Now.Day);
        PlayerPrefs.SetInt(name + "_Hours", DateTime.Now.Hour);
        PlayerPrefs.SetInt(name + "_Minutes", DateTime.Now.Minute);
        PlayerPrefs.SetInt(name + "_Seconds", DateTime.Now.Second);
    }

    public static int[] GetLastTime(string name)
    {
        // -1 marks a field that was never saved.
        int lastYear = PlayerPrefs.GetInt(name + "_Year", -1);
        int lastMonth = PlayerPrefs.GetInt(name + "_Month", -1);
        int lastDay = PlayerPrefs.GetInt(name + "_Day", -1);
        int lastHour = PlayerPrefs.GetInt(name + "_Hours", -1);
        int lastMinute = PlayerPrefs.GetInt(name + "_Minutes", -1);
        int lastSecond = PlayerPrefs.GetInt(name + "_Seconds", -1);
        int[] dates = new int[6] { lastYear, lastMonth, lastDay, lastHour, lastMinute, lastSecond };
        return dates;
    }
    #region 物件朝向相关
    /// <summary>
    /// One set of rotation state for the whole singleton, so only one object can turn through these
    /// methods at a time. A new Init_LookAtRotate call restarts it.
    /// </summary>
    private Quaternion raw_rotation;
    private Quaternion lookat_rotation;
    private float lerp_speed;
    private float lerp_tm;
    public void Init_LookAtRotate(Transform raw_Transform, Vector3 target_position)
    {
        // LookAt is used only to measure the target rotation. The original rotation is restored
        // right after, so nothing visibly turns yet.
        raw_rotation = raw_Transform.rotation;
        raw_Transform.LookAt(target_position);
        lookat_rotation = raw_Transform.rotation;
        raw_Transform.rotation = raw_rotation;
        float rotate_angle = Quaternion.Angle(raw_rotation, lookat_rotation);
        // The lerp speed is the fraction of the turn covered per second: a 90° turn gives 180 / 90
        // = 2, finishing in 0.5 s. A 0° turn divides to infinity and snaps to the target on the
        // next call.
        lerp_speed = per_second_rotate / rotate_angle;
        lerp_tm = 0;
    }

    public void Rotate_Func(Transform raw_Transform)
    {
        // Call once per frame after Init_LookAtRotate. Once lerp_tm reaches 1, the final rotation
        // is set exactly.
        if (lerp_tm >= 1)
        {
            raw_Transform.rotation = lookat_rotation;
            return;
        }
        else
        {
            // Each step interpolates from the stored start rotation rather than the current one,
            // so the turn keeps an even pace.
            lerp_tm += Time.deltaTime * lerp_speed;
            raw_Transform.rotation = Quaternion.Lerp(raw_rotation, lookat_rotation, lerp_tm);
        }
    }
    #endregion
}
