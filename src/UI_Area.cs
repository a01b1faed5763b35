/*
 * Runs one market-area panel: it shows the current area's product tier, upgrade cost, cashier
 * count, wage level and customer rate, and spends cash on product upgrades, new cashiers and wage
 * raises. Per-area state lives in GameData arrays indexed by id - 1, costs and profits come from
 * one data singleton per area, and the tier and staff tables are read from JSON files in
 * StreamingAssets. init relies on objects that Awake finds and must run after id is set. Each
 * purchase changes GameData and then calls ButtonState to refresh which buttons can be used.
 * GoLeft and GoRight reload everything for a neighbouring area, and Back saves pending changes,
 * then destroys the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using System.Numerics;
using System;
using CognitioConsulting.Numerics;
using LitJson;

/// <summary>
/// UI页面类
/// 功能：显示和处理当前页面数据
/// </summary>
public class UI_Area : MonoBehaviour
{
    private static UI_Area ui_area;
    public static UI_Area Ui_area { get => ui_area; set => ui_area = value; }
    // 燃起火焰
    public GameObject fire;
    // UI返回按钮
    public Button bt_Back;
    // 码头名称
    public Text AreaName;
    // 商品名称
    public Text ItemName;
    // 商品种类
    public Text ItemDes;
    // 收银员数量   
    public Text CashierNum;
    // 地板价格
    public Text FloorPrice;
    // 服务时间
    public Text Time;
    /// <summary>
    /// Pending-save flag read by Back. 0 means nothing to write and 1 means write profit, grade,
    /// cash and shop data; 2 does the same and also flashes the map. Purchases only ever raise it,
    /// and Back sets it back to 0 after saving.
    /// </summary>
    private int isUp;
    // 商品等级
    public Text ItemGrade;
    /// <summary>
    /// Progress bar inside the current product tier. ItemNameText sets its range to the gap between
    /// two tier grades, and UpdateCashier reads its fill fraction to place the flash effect.
    /// </summary>
    public Slider ItemSlider;
    // 升级收银员按钮
    public Button bt_UpdateCashier;
    // 升级花费
    public Text updateCost;
    // 雇佣按钮
    public Button bt_EmployCashier;
    // 雇佣花费
    public Text employCost;
    // 加薪器按钮
    public Button bt_SalaryUpdate;
    // 加薪花费
    public Text SalaryUpdateCost;
    // 加薪进度条
    public Slider salarySlider;
    // 百分比数值
    public Text percentNumText;
    //下一品名称
    public Text NextItemGradeText;
    //当前收益
    public Text TotalPriceNum;
    //每分钟接待用户
    public Text ServeredNum;
    //图片
    public Image ItemSprite;
    //收益提升
    public Text AdditionTimesText;
    // 商品类型
    public int count;
    //加薪节点
    public Text SalaryGrade;
    //加薪数组
    public System.Numerics.BigInteger[] salaryCost;
    //雇佣收银员所需花费
    public string employCostNum;
    //按钮图片
    public Image itemUpdateBT;
    public Image employBT;
    public Image salaryUpdateBT;
    //按钮高亮图片
    public Sprite canUpdateSprite;
    /// <summary>
    /// Also used as the disabled look of the raise button, because ButtonState and
    /// updateButtonState give both the upgrade and raise buttons the same up and not-up sprites.
    /// </summary>
    public Sprite canNotUpdate;
    public Sprite canEmploySprite;
    public Sprite canNotEmploy;
    /// <summary>
    /// Arrow sprites that LeftAndRight swaps in, depending on whether a neighbouring area can be
    /// opened.
    /// </summary>
    public Sprite canLeft;
    public Sprite canNotLeft;
    public Sprite canRight;
    public Sprite canNotRight;


    //对应码头表
    private string[] area = { "农副码头", "果蔬码头", "肉品码头", "海鲜码头", "饮品码头", "化妆品码头", "服装码头", "家用电器码头", "通讯码头", "珠宝码头", "车辆码头" };
    /// <summary>
    /// Floor price shown per area, indexed by id - 1. The values are kept as decimal strings
    /// because the later entries exceed the 64-bit range; they are only passed to
    /// NumberFormatChange for display.
    /// </summary>
    private string[] floorCost = { "1000", "100000", "10000000", "1000000000", "100000000000", "20000000000000", "5000000000000000000", "2000000000000000000000", "1000000000000000000000000", "1000000000000000000000000000", "1000000000000000000000000000000" };
    //对应加薪率
    private int[] salaryNum = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
    //对应顾客数量
    private int[] cashierNum = { 1, 2, 3, 4, 5 };
    // Seconds per sale of one salesperson: 60 / constant is each area's base rate a minute, as
    // UI_Office sets it (30 for produce).
    private int[] constant = { 2, 3, 8, 10, 25, 120, 600, 1800, 7200, 14400, 28800 };
    //切换页面按钮
    public Button BTLeft;
    public Button BTRight;
    //码头图片
    public Image areaImage;
    // 当前码头编号
    public int id;

    /// <summary>
    /// One 18-sprite set per area, one sprite for each product tier in the bracket order used by
    /// SetLogoByLevel and ItemNameText. Awake and SetLogo both fill these sets from Resources.
    /// </summary>
    private Sprite[] Agri = new Sprite[18];
    private Sprite[] Fruit = new Sprite[18];
    private Sprite[] Butch = new Sprite[18];
    private Sprite[] Sea = new Sprite[18];
    private Sprite[] Drink = new Sprite[18];
    private Sprite[] Cosmer = new Sprite[18];
    private Sprite[] Dress = new Sprite[18];
    private Sprite[] Elec = new Sprite[18];
    private Sprite[] Tele = new Sprite[18];
    private Sprite[] Jewe = new Sprite[18];
    private Sprite[] Vehi = new Sprite[18];
    /// <summary>
    /// Background picture per area, indexed by id - 1; SetLogo, GoLeft and GoRight assign it to
    /// areaImage.
    /// </summary>
    private Sprite[] areaSprite = new Sprite[11];
    /// <summary>
    /// Points at whichever per-area array matches id. It refers to the same array object, not a
    /// copy. LoadAreaData and SetLogo reassign it, and ItemNameText and SetLogoByLevel index it by
    /// tier.
    /// </summary>
    public Sprite[] CurrretSprite = new Sprite[18];
    //流光
    public GameObject flash;
    //流光初始位置
    private float flashInitX;
    /// <summary>
    /// Highlight children under the upgrade, hire, raise and arrow buttons, found in Awake.
    /// ButtonState and LeftAndRight switch each one on only when its action is currently allowed.
    /// </summary>
    public GameObject itemUpdate;
    public GameObject employ;
    public GameObject salary;
    public GameObject left;
    public GameObject right;

    //码头配置表
    public List<AreaChange> datalist;
    /// <summary>
    /// One StaffUpdate per area, taken from staffUpdate.json. EmployCost indexes it by id - 1, so
    /// the JSON rows must be listed in area order.
    /// </summary>
    public List<StaffUpdate> staffDatalist;

    //UI页面名称和说明更改
    public Text UpdateAreaNameText;
    public Text UpdateAreaDesText;
    public Text salaryDes;

    //加载数据表
    public JsonData StaffUpdateData;

    /// <summary>
    /// Parsed tier table of the current area. Init2 replaces it each time LoadAreaData runs, and
    /// the loop in LoadAreaData copies its rows into datalist.
    /// </summary>
    public JsonData AreaChangeData;
    /// <summary>
    /// File name under StreamingAssets/GameData that LoadAreaData chooses for the current id; it
    /// begins with a slash, and Init2 appends it to the folder path.
    /// </summary>
    private string path;
    /// <summary>
    /// Builds the whole panel for the area in id, which must be 1 to 11. Order matters.
    /// LoadAreaData fills datalist before ItemNameText reads it. The arrow buttons are found before
    /// LeftAndRight uses them. StartCoroutine(Init()) loads the staff JSON before TraversaStaffData
    /// turns it into staffDatalist, and that list must exist before EmployCost indexes it.
    /// </summary>
    public void init()
    {
        // Must run first because it fills datalist, which ItemNameText below reads.
        LoadAreaData();
        // Wage rises in steps of 5 and stops at 500, so this range covers every wage. SalaryGrade
        // shows value / 5, which runs from 0 to 100.
        salarySlider.maxValue = 500;
        // id is 1-based. Every per-area array in this class and in GameData is read with id - 1,
        // except the epicTimes bonus slots, which use their own offsets.
        AreaName.text = area[id - 1];

        areaImage = transform.Find("areaImage").GetComponent<Image>();

        UpdateAreaNameText = transform.Find("UpdateCashier/Text").GetComponent<Text>();
        UpdateAreaDesText = transform.Find("UpdateCashier/Des").GetComponent<Text>();
        itemUpdateBT = transform.Find("UpdateCashier/BT_update").GetComponent<Image>();
        employBT = transform.Find("EmployCashier/BT_update").GetComponent<Image>();
        salaryUpdateBT = transform.Find("SalaryUpdate/BT_update").GetComponent<Image>();
        canUpdateSprite = Resources.Load<Sprite>("Texture/UI/cashier/up1");
        salaryDes = transform.Find("SalaryUpdate/Des").GetComponent<Text>();

        canNotUpdate = Resources.Load<Sprite>("Texture/UI/cashier/up");
        canEmploySprite = Resources.Load<Sprite>("Texture/UI/cashier/employ1");
        canNotEmploy = Resources.Load<Sprite>("Texture/UI/cashier/employ0");
        canLeft = Resources.Load<Sprite>("Texture/UI/area/cs_xcs_bgcs0");
        canNotLeft = Resources.Load<Sprite>("Texture/UI/area/cs_xcs_bgcs");
        canRight = Resources.Load<Sprite>("Texture/UI/area/cs_xcs_bgcs1");
        canNotRight = Resources.Load<Sprite>("Texture/UI/area/cs_xcs_bgc");
        BTLeft = transform.Find("BT_GoLeft").GetComponent<Button>();
        BTRight = transform.Find("BT_GoRight").GetComponent<Button>();
        // Needs BTLeft and BTRight from the two lines above, and the left and right highlight
        // objects found in Awake.
        LeftAndRight();

        UpdateAreaDesText = transform.Find("UpdateCashier/Des").GetComponent<Text>();
        // The three button captions are rebuilt from the area name. GoLeft and GoRight repeat
        // these lines after switching areas.
        UpdateAreaNameText.text = "升级" + AreaName.text;
        UpdateAreaDesText.text = "增加" + AreaName.text + "利润";
        salaryDes.text = "将" + AreaName.text + "员工的生产力提升5%";


        // ItemGrade also serves as the working level: UpdateCashier parses this label back into a
        // number before adding one.
        ItemGrade.text = GameData.instance.itemCurrentLevel[id - 1].ToString();

        FloorPrice.text = FormatChange.instance.NumberFormatChange(floorCost[id - 1]);
        CashierNum.text = GameData.instance.AreaCashierNum[id - 1].ToString();

        // Refreshes name, bonus, description, slider and logo for the saved level. SaveItemName
        // then calls ItemNameText again to store the returned tier name in GameData.ItemName.
        ItemNameText(GameData.instance.itemCurrentLevel[id - 1]);
        SaveItemName();


        // The label starts from GameData.AreaProfit. After an upgrade, UpdateCashier switches it
        // to TotalNum, which is the area singleton's profit.
        TotalPriceNum.text = FormatChange.instance.NumberFormatChange(GameData.instance.AreaProfit[id - 1].ToString());
        // UpdateCost also reruns the area's cost and profit update and writes updateCost itself.
        // The two checks below then replace the label with the display value or the max-level
        // text.
        updateCost.text = FormatChange.instance.NumberFormatChange(UpdateCost(id));

        // Levels run from 0 to 2000, and 2000 is the cap. Below it the label shows updateShowText
        // formatted with two decimals; at the cap it shows the max-level text.
        if (GameData.instance.itemCurrentLevel[id - 1] < 2000)
        {
            updateCost.text = FormatChange.instance.NumberFormatChange(string.Format("{0:F}", UpdateCostShow(id)));
        }
        if (GameData.instance.itemCurrentLevel[id - 1] == 2000)
        {
            updateCost.text = "已满级";
        }

        // Customers per minute = (base rate + wage bonus) × cashiers × (1 + bonus). The base rate
        // is 60 / constant, 30 per cashier for produce. Each wage step of 5 adds 5% of that.
        // Example: wage 50 gives 30 + 30×0.05×10 = 45; with 2 cashiers and a bonus of 0 this is
        // 90. The bonus is read at epicTimes[id + 1], which is epicTimes[2..12] for districts 1..11.
        ServeredNum.text = Math.Round((((60f / constant[id - 1]) + ((60f / constant[id - 1]) * 0.05f * GameData.instance.salaryNum[id - 1] / 5f)) * GameData.instance.AreaCashierNum[id - 1] * (1 + GameData.instance.epicTimes[id + 1])), 2).ToString();

        // Service time in seconds for one customer by one cashier, which is 60 / per-cashier rate.
        // With the numbers above this is 60 / 45 = 1.33.
        Time.text = Math.Round((60f / (((60f / constant[id - 1]) + ((60f / constant[id - 1]) * 0.05f * GameData.instance.salaryNum[id - 1] / 5f)) * (1 + GameData.instance.epicTimes[id + 1]))), 2).ToString();

        // StartCoroutine runs Init up to its first yield straight away, and Init waits in its loop
        // until the file is read. StaffUpdateData is therefore filled when TraversaStaffData runs
        // a few lines later.
        StartCoroutine(Init());

        // The stored wage value replaces this text near the end of the wage block below.
        percentNumText.text = salaryNum[id - 1] + "";

        TraversaStaffData();

        // Sets the hire-cost label and employCostNum for the next cashier. It also redraws the
        // customer-rate and service-time labels for the current count.
        EmployCost(GameData.instance.AreaCashierNum[id - 1]);


        LoadSalary(id);

        salarySlider.value = GameData.instance.salaryNum[id - 1];
        SalaryGrade.text = (salarySlider.value / 5) + "";
        percentNumText.text = salarySlider.value + "";
        // The cost is shown only up to wage 495, the last value that can still take a +5 step. At
        // 500 the max-level text is shown instead. Example: wage 35 gives grade 7, and the cost
        // uses 7 steps.
        if (GameData.instance.salaryNum[id - 1] <= 495)
        {
            SalaryUpdateCost.text = FormatChange.instance.NumberFormatChange(SalaryUpdateCostNum(id).ToString());

        }
        if (GameData.instance.salaryNum[id - 1] == 500)
        {
            SalaryUpdateCost.text = "已满级";
        }
        // Runs after every label has been set, so button and highlight states match the loaded
        // values. SetLogo then picks this area's sprite set and the sprite for the saved level.
        ButtonState();
        SetLogo(id);
    }

    //加载员工配表
    private IEnumerator Init()
    {
        // Reads staffUpdate.json from StreamingAssets through the WWW class. The text is parsed
        // with LitJson into StaffUpdateData.
        var JsonUrl = Application.streamingAssetsPath + "/GameData/" + "staffUpdate.json";
        string _JsonStr = "";
        WWW www = new WWW(JsonUrl);

        // Spins on the calling frame until the request is done, so the parsed data exists as soon
        // as StartCoroutine returns. The yield that follows only ends the coroutine.
        while (!www.isDone)
        {

        }
        _JsonStr = www.text;
        // Expects a JSON array. Each element needs id, name and cost1 to cost5, which
        // TraversaStaffData reads.
        StaffUpdateData = JsonMapper.ToObject(_JsonStr);

        yield return 0;

    }

    //设置logo
    public void SetLogo(int id)
    {
        // Reloads every area's 18 tier sprites and the 11 area pictures on each call; Awake
        // performs the same loads.
        for (int i = 0; i < 18; i++)
        {
            //农副产品
            Agri[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/agri/" + (i + 1));
            Fruit[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/fruit/" + (i + 1));
            Butch[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/butch/" + (i + 1));
            Sea[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/sea/" + (i + 1));
            Drink[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/drink/" + (i + 1));
            Cosmer[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/cosmer/" + (i + 1));
            Dress[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/dress/" + (i + 1));
            Elec[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/elec/" + (i + 1));
            Tele[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/telep/" + (i + 1));
            Jewe[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/jewe/" + (i + 1));
            Vehi[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/vehi/" + (i + 1));
        }
        for (int i = 0; i < 11; i++)
        {
            areaSprite[i] = Resources.Load<Sprite>("Texture/UI/area/AreaImage/" + (i + 1));
        }


        // The parameter id hides the field of the same name. Callers pass the current area id, so
        // both have the same value.
        areaImage.sprite = areaSprite[id - 1];

        // Repeats the set choice made in LoadAreaData. An id outside 1..11 leaves CurrretSprite
        // unchanged.
        switch (id)
        {
            case 1:
                CurrretSprite = Agri;
                break;
            case 2:
                CurrretSprite = Fruit;
                break;
            case 3:
                CurrretSprite = Butch;
                break;
            case 4:
                CurrretSprite = Sea;
                break;
            case 5:
                CurrretSprite = Drink;
                break;
            case 6:
                CurrretSprite = Cosmer;
                break;
            case 7:
                CurrretSprite = Dress;
                break;
            case 8:
                CurrretSprite = Elec;
                break;
            case 9:
                CurrretSprite = Tele;
                break;
            case 10:
                CurrretSprite = Jewe;
                break;
            case 11:
                CurrretSprite = Vehi;
                break;
        }
        SetLogoByLevel(GameData.instance.itemCurrentLevel[id - 1]);
    }
    /// <summary>
    /// Maps a level to one of 18 tier sprites using fixed brackets. The steps are 25 up to 100,
    /// then 50 up to 200, 100 up to 1000, and 250 up to 1500; after that come 1500 to 1999 and
    /// exactly 2000. Example: level 320 falls in 300..399 and shows CurrretSprite[7]. A level below
    /// 0 or above 2000 matches no bracket and leaves the sprite as it was. ItemNameText uses the
    /// same brackets.
    /// </summary>
    public void SetLogoByLevel(int level)
    {
        if (level >= 0 && level < 25)
        {
            ItemSprite.sprite = CurrretSprite[0];
        }
        if (level >= 25 && level < 50)
        {
            ItemSprite.sprite = CurrretSprite[1];
        }
        if (level >= 50 && level < 75)
        {
            ItemSprite.sprite = CurrretSprite[2];
        }
        if (level >= 75 && level < 100)
        {
            ItemSprite.sprite = CurrretSprite[3];
        }
        if (level >= 100 && level < 150)
        {
            ItemSprite.sprite = CurrretSprite[4];
        }
        if (level >= 150 && level < 200)
        {
            ItemSprite.sprite = CurrretSprite[5];
        }
        if (level >= 200 && level < 300)
        {
            ItemSprite.sprite = CurrretSprite[6];
        }
        if (level >= 300 && level < 400)
        {
            ItemSprite.sprite = CurrretSprite[7];
        }
        if (level >= 400 && level < 500)
        {
            ItemSprite.sprite = CurrretSprite[8];
        }
        if (level >= 500 && level < 600)
        {
            ItemSprite.sprite = CurrretSprite[9];
        }
        if (level >= 600 && level < 700)
        {
            ItemSprite.sprite = CurrretSprite[10];
        }
        if (level >= 700 && level < 800)
        {
            ItemSprite.sprite = CurrretSprite[11];
        }
        if (level >= 800 && level < 900)
        {
            ItemSprite.sprite = CurrretSprite[12];
        }
        if (level >= 900 && level < 1000)
        {
            ItemSprite.sprite = CurrretSprite[13];
        }
        if (level >= 1000 && level < 1250)
        {
            ItemSprite.sprite = CurrretSprite[14];
        }
        if (level >= 1250 && level < 1500)
        {
            ItemSprite.sprite = CurrretSprite[15];
        }
        if (level >= 1500 && level < 2000)
        {
            ItemSprite.sprite = CurrretSprite[16];
        }
        // Only the cap level of 2000 gets the last sprite; 1500 to 1999 share a single bracket.
        if (level == 2000)
        {
            ItemSprite.sprite = CurrretSprite[17];
        }
    }

    //商品信息展示
    public BigDecimal UpdateCostShow(int id)
    {
        //农副产品
        if (id - 1 == 0)
        {
            // Takes the 1-based id and returns that area singleton's updateShowText, the cost
            // value shown on the upgrade button. Any id outside 1..11 returns null.
            return AgriculturalProductsData.agriculturalProductsData.updateShowText;
        }
        //水果
        if (id - 1 == 1)
        {
            return FruitData.fruitData.updateShowText;
        }
        //肉类
        if (id - 1 == 2)
        {
            return ButcherData.butcherData.updateShowText;
        }
        //海鲜
        if (id - 1 == 3)
        {
            return SeafoodData.seafoodData.updateShowText;
        }
        //饮品
        if (id - 1 == 4)
        {
            return DrinkData.drinkData.updateShowText;
        }
        //化妆品
        if (id - 1 == 5)
        {
            return CosmeticsData.cosmeticsData.updateShowText;
        }
        //服装
        if (id - 1 == 6)
        {
            return DressData.dressData.updateShowText;
        }
        //电器
        if (id - 1 == 7)
        {
            return ElectricApplianceData.electricApplianceData.updateShowText;
        }
        //手机
        if (id - 1 == 8)
        {
            return TelephoneData.telephoneData.updateShowText;
        }
        //珠宝
        if (id - 1 == 9)
        {
            return JewelryData.jewelryData.updateShowText;
        }
        //汽车
        if (id - 1 == 10)
        {
            return VehicleData.vehicleData.updateShowText;
        }
        return null;
    }

    //按钮状态
    public void ButtonState()
    {
        //升级商品
        itemUpdateBT.sprite = canNotUpdate;
        // Every button starts disabled with its dim sprite. Each check below turns a button back
        // on only when it is under its cap and the current cash covers its cost.
        itemUpdateBT.GetComponent<Button>().enabled = false;
        //雇佣收银员
        employBT.sprite = canNotEmploy;
        employBT.GetComponent<Button>().enabled = false;
        //加薪
        salaryUpdateBT.sprite = canNotUpdate;
        salaryUpdateBT.GetComponent<Button>().enabled = false;

        // The upgrade and hire highlights are cleared here. The raise highlight is not cleared, so
        // both branches of the wage check below set it.
        itemUpdate.SetActive(false);
        employ.SetActive(false);
        // UpdateCost(id) runs here, so each state refresh also reruns the area's cost and profit
        // update and rewrites the updateCost label. Because && short-circuits, none of that runs
        // at level 2000.
        if (GameData.instance.itemCurrentLevel[id - 1] < 2000 && GameData.instance.Cash >= BigInteger.Parse(UpdateCost(id)))
        {
            itemUpdateBT.sprite = canUpdateSprite;
            itemUpdateBT.GetComponent<Button>().enabled = true;
            itemUpdate.SetActive(true);
        }
        // The raise highlight is switched on only if it is not already active in the hierarchy. It
        // is hidden when cash is short or when the wage has reached 500.
        if (GameData.instance.salaryNum[id - 1] < 500)
        {
            if (GameData.instance.Cash >= SalaryUpdateCostNum(id))
            {
                salaryUpdateBT.sprite = canUpdateSprite;
                salaryUpdateBT.GetComponent<Button>().enabled = true;
                if (!salary.activeInHierarchy)
                {
                    salary.SetActive(true);
                }
            }
            else
            {
                salary.SetActive(false);
            }
        }
        else
        {
            salary.SetActive(false);
        }
        // The count check comes first, so BigInteger.Parse never receives the value EmployCost
        // returns at five cashiers. At five cashiers the button stays disabled.
        if (GameData.instance.AreaCashierNum[id - 1] < 5 && GameData.instance.Cash >= BigInteger.Parse(EmployCost(GameData.instance.AreaCashierNum[id - 1])))
        {
            employBT.sprite = canEmploySprite;
            employBT.GetComponent<Button>().enabled = true;
            employ.SetActive(true);
        }
    }

    //商品升级花费
    public BigInteger CostNum(int id)
    {
        // Unlike the other per-area helpers, this one takes a 0-based index, so callers pass id -
        // 1. Area 0 returns UpdateCost1 and the others return updateCost; any other index gives a
        // cost of 0.
        switch (id)
        {
            case 0:
                return AgriculturalProductsData.agriculturalProductsData.UpdateCost1;
            case 1:
                return FruitData.fruitData.updateCost;
            case 2:
                return ButcherData.butcherData.updateCost;
            case 3:
                return SeafoodData.seafoodData.updateCost;
            case 4:
                return DrinkData.drinkData.updateCost;
            case 5:
                return CosmeticsData.cosmeticsData.updateCost;
            case 6:
                return DressData.dressData.updateCost;
            case 7:
                return ElectricApplianceData.electricApplianceData.updateCost;
            case 8:
                return TelephoneData.telephoneData.updateCost;
            case 9:
                return JewelryData.jewelryData.updateCost;
            case 10:
                return VehicleData.vehicleData.updateCost;
            default:
                return 0;
        }
    }

    //商品升级花费
    public string UpdateCost(int id)
    {

        //农副产品
        if (id - 1 == 0)
        {
            // For each area it calls the singleton's UpdateCost and Profit, writes the formatted
            // cost into updateCost, and returns the raw cost as a decimal string ready for
            // BigInteger.Parse. Area 1 puts updateShowText on the label; the other areas put
            // updateCost there. An id outside 1..11 returns null.
            AgriculturalProductsData.agriculturalProductsData.UpdateCost();
            AgriculturalProductsData.agriculturalProductsData.Profit();
            updateCost.text = FormatChange.instance.NumberFormatChange(AgriculturalProductsData.agriculturalProductsData.updateShowText.ToString());
            return AgriculturalProductsData.agriculturalProductsData.UpdateCost1.ToString();

        }
        //水果
        if (id - 1 == 1)
        {
            FruitData.fruitData.UpdateCost();
            updateCost.text = FormatChange.instance.NumberFormatChange(FruitData.fruitData.updateCost.ToString());
            FruitData.fruitData.Profit();
            return FruitData.fruitData.updateCost.ToString();

        }
        //肉类
        if (id - 1 == 2)
        {
            ButcherData.butcherData.UpdateCost();
            updateCost.text = FormatChange.instance.NumberFormatChange(ButcherData.butcherData.updateCost.ToString());
            ButcherData.butcherData.Profit();
            return ButcherData.butcherData.updateCost.ToString();

        }
        //海鲜
        if (id - 1 == 3)
        {
            SeafoodData.seafoodData.UpdateCost();
            updateCost.text = FormatChange.instance.NumberFormatChange(SeafoodData.seafoodData.updateCost.ToString());
            SeafoodData.seafoodData.Profit();
            return SeafoodData.seafoodData.updateCost.ToString();
        }
        //饮品
        if (id - 1 == 4)
        {
            DrinkData.drinkData.UpdateCost();
            updateCost.text = FormatChange.instance.NumberFormatChange(DrinkData.drinkData.updateCost.ToString());
            DrinkData.drinkData.Profit();
            return DrinkData.drinkData.updateCost.ToString();
        }
        //化妆品
        if (id - 1 == 5)
        {
            CosmeticsData.cosmeticsData.UpdateCost();
            updateCost.text = FormatChange.instance.NumberFormatChange(CosmeticsData.cosmeticsData.updateCost.ToString());
            CosmeticsData.cosmeticsData.Profit();
            return CosmeticsData.cosmeticsData.updateCost.ToString();

        }
        //服装
        if (id - 1 == 6)
        {
            DressData.dressData.UpdateCost();
            updateCost.text = FormatChange.instance.NumberFormatChange(DressData.dressData.updateCost.ToString());
            DressData.dressData.Profit();
            
            return DressData.dressData.updateCost.ToString();

        }
        //电器
        if (id - 1 == 7)
        {
            ElectricApplianceData.electricApplianceData.UpdateCost();
            updateCost.text = FormatChange.instance.NumberFormatChange(ElectricApplianceData.electricApplianceData.updateCost.ToString());
            ElectricApplianceData.electricApplianceData.Profit();
            return ElectricApplianceData.electricApplianceData.updateCost.ToString();

        }
        //手机
        if (id - 1 == 8)
        {
            TelephoneData.telephoneData.UpdateCost();
            updateCost.text = FormatChange.instance.NumberFormatChange(TelephoneData.telephoneData.updateCost.ToString());
            TelephoneData.telephoneData.Profit();
            return TelephoneData.telephoneData.updateCost.ToString();

        }
        //珠宝
        if (id - 1 == 9)
        {
            JewelryData.jewelryData.UpdateCost();
            updateCost.text = FormatChange.instance.NumberFormatChange(JewelryData.jewelryData.updateCost.ToString());
            JewelryData.jewelryData.Profit();
            return JewelryData.jewelryData.updateCost.ToString();

        }
        //汽车
        if (id - 1 == 10)
        {
            VehicleData.vehicleData.UpdateCost();
            updateCost.text = FormatChange.instance.NumberFormatChange(VehicleData.vehicleData.updateCost.ToString());
            VehicleData.vehicleData.Profit();
            return VehicleData.vehicleData.updateCost.ToString();
        }
        return null;
    }

    //加薪花费
    public System.Numerics.BigInteger SalaryUpdateCostNum(int id)
    {

        // The raise cost is base × rate^(wage / 5), using integer division, and GetWholePart drops
        // the fraction. Example: area 1 at wage 50 takes 10 steps, giving 100 × 1.8^10, about
        // 35704. The base grows with each area. The rate is 1.8 for areas 1 to 5 and 11, 1.9 for
        // area 6, 2 for areas 7 and 8, and 1.95 for areas 9 and 10.
        if (id - 1 == 0)
        {
            System.Numerics.BigInteger baseCost = new System.Numerics.BigInteger(100);
            BigDecimal growth = BigDecimal.Pow(1.8f, GameData.instance.salaryNum[id - 1] / 5);
            return ((BigDecimal)baseCost * growth).GetWholePart();
        }
        if (id - 1 == 1)
        {
            System.Numerics.BigInteger baseCost = new System.Numerics.BigInteger(1000);
            BigDecimal growth = BigDecimal.Pow(1.8f, GameData.instance.salaryNum[id - 1] / 5);
            return ((BigDecimal)baseCost * growth).GetWholePart();

        }
        if (id - 1 == 2)
        {
            System.Numerics.BigInteger baseCost = new System.Numerics.BigInteger(10000);
            BigDecimal growth = BigDecimal.Pow(1.8f, GameData.instance.salaryNum[id - 1] / 5);
            return ((BigDecimal)baseCost * growth).GetWholePart();

        }
        if (id - 1 == 3)
        {
            System.Numerics.BigInteger baseCost = new System.Numerics.BigInteger(100000);

            BigDecimal growth = BigDecimal.Pow(1.8f, GameData.instance.salaryNum[id - 1] / 5);
            return ((BigDecimal)baseCost * growth).GetWholePart();

        }
        if (id - 1 == 4)
        {
            System.Numerics.BigInteger baseCost = new System.Numerics.BigInteger(1000000);
            BigDecimal growth = BigDecimal.Pow(1.8f, GameData.instance.salaryNum[id - 1] / 5);
            return ((BigDecimal)baseCost * growth).GetWholePart();

        }
        if (id - 1 == 5)
        {
            System.Numerics.BigInteger baseCost = new System.Numerics.BigInteger(10000000);

            BigDecimal growth = BigDecimal.Pow(1.9f, GameData.instance.salaryNum[id - 1] / 5);
            return ((BigDecimal)baseCost * growth).GetWholePart();

        }
        if (id - 1 == 6)
        {
            System.Numerics.BigInteger baseCost = new System.Numerics.BigInteger(800000000);
            BigDecimal growth = BigDecimal.Pow(2f, GameData.instance.salaryNum[id - 1] / 5);
            return ((BigDecimal)baseCost * growth).GetWholePart();


        }
        if (id - 1 == 7)
        {
            System.Numerics.BigInteger baseCost = new System.Numerics.BigInteger(8000000000000000);
            BigDecimal growth = BigDecimal.Pow(2f, GameData.instance.salaryNum[id - 1] / 5);
            return ((BigDecimal)baseCost * growth).GetWholePart();


        }
        if (id - 1 == 8)
        {
            System.Numerics.BigInteger baseCost = new System.Numerics.BigInteger(500000000000000000);
            BigDecimal growth = BigDecimal.Pow(1.95f, GameData.instance.salaryNum[id - 1] / 5);
            return ((BigDecimal)baseCost * growth).GetWholePart();
        }
        if (id - 1 == 9)
        {
            // This base and the next are beyond the 64-bit range, so they are parsed from strings
            // rather than written as literals.
            System.Numerics.BigInteger baseCost = System.Numerics.BigInteger.Parse("500000000000000000000000000000");
            BigDecimal growth = BigDecimal.Pow(1.95f, GameData.instance.salaryNum[id - 1] / 5);
            return ((BigDecimal)baseCost * growth).GetWholePart();


        }
        if (id - 1 == 10)
        {
            System.Numerics.BigInteger baseCost = System.Numerics.BigInteger.Parse("50000000000000000000000000000000000000000");
            BigDecimal growth = BigDecimal.Pow(1.8f, GameData.instance.salaryNum[id - 1] / 5);
            return ((BigDecimal)baseCost * growth).GetWholePart();
        }

        // An id outside 1..11 reaches this line, and BigInteger.Parse(null) throws
        // ArgumentNullException.
        return BigInteger.Parse(null);
    }

    //已赚
    public string TotalNum(int id)
    {
        //农副产品
        if (id - 1 == 0)
        {
            // Returns the 1-based area's singleton profit as a string for NumberFormatChange. An
            // id outside 1..11 returns null.
            return AgriculturalProductsData.agriculturalProductsData.profit.ToString();
        }
        //水果
        if (id - 1 == 1)
        {
            return FruitData.fruitData.profit.ToString();
        }
        //肉类
        if (id - 1 == 2)
        {
            return ButcherData.butcherData.profit.ToString();
        }
        //海鲜
        if (id - 1 == 3)
        {
            return SeafoodData.seafoodData.profit.ToString();
        }
        //饮品
        if (id - 1 == 4)
        {
            return DrinkData.drinkData.profit.ToString();
        }
        //化妆品
        if (id - 1 == 5)
        {
            return CosmeticsData.cosmeticsData.profit.ToString();
        }
        //服装
        if (id - 1 == 6)
        {
            return DressData.dressData.profit.ToString();

        }
        //电器
        if (id - 1 == 7)
        {
            return ElectricApplianceData.electricApplianceData.profit.ToString();

        }
        //手机
        if (id - 1 == 8)
        {
            return TelephoneData.telephoneData.profit.ToString();

        }
        //珠宝
        if (id - 1 == 9)
        {
            return JewelryData.jewelryData.profit.ToString();

        }
        //汽车
        if (id - 1 == 10)
        {
            return VehicleData.vehicleData.profit.ToString();

        }
        return null;
    }

    //员工信息
    public void TraversaStaffData()
    {
        // Appends one StaffUpdate per JSON row and never clears the list, so GoLeft and GoRight
        // assign a new list before calling it. StaffUpdateData must already be loaded by Init.
        for (int i = 0; i < StaffUpdateData.Count; i++)
        {
            staffDatalist.Add(new StaffUpdate((int)StaffUpdateData[i]["id"], StaffUpdateData[i]["name"].ToString(), StaffUpdateData[i]["cost1"].ToString(), StaffUpdateData[i]["cost2"].ToString(), StaffUpdateData[i]["cost3"].ToString(), StaffUpdateData[i]["cost4"].ToString(), StaffUpdateData[i]["cost5"].ToString()));
        }
    }

    //雇佣收银员
    public string EmployCost(int CashierNum)
    {

        // The argument is the current cashier count n, and the label and employCostNum get the
        // cost of the next cashier. For example, one cashier shows COST2 and four show COST5. At
        // five the label reads complete, the button is disabled, and employCostNum keeps its
        // previous value, which is what gets returned.
        switch (CashierNum)
        {
            case 1:
                employCost.text = FormatChange.instance.NumberFormatChange(staffDatalist[id - 1].COST2);
                employCostNum = staffDatalist[id - 1].COST2;

                break;
            case 2:
                employCost.text = FormatChange.instance.NumberFormatChange(staffDatalist[id - 1].COST3);
                employCostNum = staffDatalist[id - 1].COST3;

                break;
            case 3:
                employCost.text = FormatChange.instance.NumberFormatChange(staffDatalist[id - 1].COST4);
                employCostNum = staffDatalist[id - 1].COST4;

                break;
            case 4:
                employCost.text = FormatChange.instance.NumberFormatChange(staffDatalist[id - 1].COST5);
                employCostNum = staffDatalist[id - 1].COST5;


                break;
            case 5:
                employCost.text = "已完成";
                // GameObject.Find only finds active objects by hierarchy path, so this line works
                // only while the panel is active in the scene.
                GameObject.Find("EmployCashier/BT_update").GetComponent<Button>().enabled = false;
                employBT.sprite = canNotEmploy;
                break;

        }

        // Redraws the rate labels for the current cashier count; cashierNum[count - 1] is the
        // count itself.
        ServeredNum.text = Math.Round((((60f / constant[id - 1]) + ((60f / constant[id - 1]) * 0.05f * GameData.instance.salaryNum[id - 1] / 5f)) * cashierNum[GameData.instance.AreaCashierNum[id - 1] - 1] * (1 + GameData.instance.epicTimes[id + 1])), 2).ToString();

        Time.text = Math.Round((60f / (((60f / constant[id - 1]) + ((60f / constant[id - 1]) * 0.05f * GameData.instance.salaryNum[id - 1] / 5f)) * (1 + GameData.instance.epicTimes[id + 1]))), 2).ToString();
        return employCostNum;
    }

    //加载码头数据
    public void Awake()
    {
        // Loads every tier sprite and area picture before init runs. When LoadAreaData points
        // CurrretSprite at a set, that set is already filled for ItemNameText.
        for (int i = 0; i < 18; i++)
        {
            //农副产品
            Agri[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/agri/" + (i + 1));
            Fruit[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/fruit/" + (i + 1));
            Butch[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/butch/" + (i + 1));
            Sea[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/sea/" + (i + 1));
            Drink[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/drink/" + (i + 1));
            Cosmer[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/cosmer/" + (i + 1));
            Dress[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/dress/" + (i + 1));
            Elec[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/elec/" + (i + 1));
            Tele[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/telep/" + (i + 1));
            Jewe[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/jewe/" + (i + 1));
            Vehi[i] = Resources.Load<Sprite>("Texture/UI/AreaLogo/vehi/" + (i + 1));

        }
        for (int i = 0; i < 11; i++)
        {
            areaSprite[i] = Resources.Load<Sprite>("Texture/UI/area/AreaImage/" + (i + 1));
        }
        // flash may already be assigned in the Inspector; if not, it is looked up under the item
        // slider.
        if (flash == null)
        {
            flash = transform.Find("NextItemText/Slider/flash").gameObject;
        }

        // These highlight objects must exist at these paths under the panel. ButtonState and
        // LeftAndRight switch them on and off.
        itemUpdate = transform.Find("UpdateCashier/BT_update/itemUpdate").gameObject;
        employ = transform.Find("EmployCashier/BT_update/employ").gameObject;
        salary = transform.Find("SalaryUpdate/BT_update/salary").gameObject;
        left = transform.Find("BT_GoLeft/left").gameObject;
        right = transform.Find("BT_GoRight/right").gameObject;

        flash.SetActive(false);
        RectTransform rect = flash.GetComponent<RectTransform>();
        // The flash's starting x is the reference that UpdateCashier offsets from and that
        // HideFlash returns to.
        flashInitX = rect.localPosition.x;

        fire.SetActive(false);

        // The first panel to wake creates one shared holder for button flash effects under AddUI's
        // parent, and later panels reuse it. SetAsLastSibling puts it last among its siblings, so
        // it draws above them.
        if (MarketManager.Instance.ButtonFlashAll == null)
        {
            GameObject flashTrans = new GameObject();
            flashTrans.transform.SetParent(AddUI.instance.transform.parent.transform);
            flashTrans.transform.SetAsLastSibling();
            MarketManager.Instance.ButtonFlashAll = flashTrans.transform;
        }

    }
    /// <summary>
    /// Points CurrretSprite at this area's sprite set, picks its tier file, loads it, and appends
    /// its rows to datalist. Rows are appended, not replaced, so GoLeft and GoRight assign a new
    /// datalist first. ItemNameText reads rows 0 to 17 by position, so each file needs at least 18
    /// rows in tier order.
    /// </summary>
    public void LoadAreaData()
    {

        switch (id - 1)
        {
            case 0:
                CurrretSprite = Agri;
                path = "/AgriculturalProducts.json";
                break;
            case 1:
                CurrretSprite = Fruit;
                path = "/fruits.json";
                break;
            case 2:
                CurrretSprite = Butch;
                path = "/butcher.json";
                break;
            case 3:
                CurrretSprite = Sea;
                path = "/seafood.json";
                break;
            case 4:
                CurrretSprite = Drink;
                path = "/drinks.json";
                break;
            case 5:
                CurrretSprite = Cosmer;
                path = "/cosmetics.json";
                break;
            case 6:
                CurrretSprite = Dress;
                path = "/dress.json";
                break;
            case 7:
                CurrretSprite = Elec;
                path = "/electricAppliance.json";
                break;
            case 8:
                CurrretSprite = Tele;
                path = "/telephone.json";
                break;
            case 9:
                CurrretSprite = Jewe;
                path = "/jewelry.json";
                break;
            case 10:
                CurrretSprite = Vehi;
                path = "/vehicle.json";
                break;
        }
        // StartCoroutine runs Init2 up to its first yield, and Init2 finishes its read before
        // yielding. The loop below therefore reads the new file's table, not the previous area's.
        StartCoroutine(Init2());

        //加载窗口数据
        for (int i = 0; i < AreaChangeData.Count; i++)
        {
            // Each row needs id, grade, times, name and description. The three int casts need
            // whole-number JSON values.
            datalist.Add(new AreaChange((int)AreaChangeData[i]["id"], (int)AreaChangeData[i]["grade"], (int)AreaChangeData[i]["times"], AreaChangeData[i]["name"].ToString(), AreaChangeData[i]["description"].ToString()));
        }


    }

    /// <summary>
    /// 加载码头数据
    /// </summary>
    /// <returns></returns>
    private IEnumerator Init2()
    {
        // path already begins with a slash, so this yields StreamingAssets/GameData followed by
        // the area's file name.
        var JsonUrl = Application.streamingAssetsPath + "/GameData" + path;
        string _JsonStr = "";
        WWW www = new WWW(JsonUrl);

        while (!www.isDone)
        {

        }
        _JsonStr = www.text;
        AreaChangeData = JsonMapper.ToObject(_JsonStr);

        yield return 0;

    }

    //下一品名称
    public string ItemNameText(int curLevel)
    {
        // Shows tier k for the level, using the same brackets as SetLogoByLevel. Name, bonus times
        // and description come from datalist[k], and the next-tier grade comes from datalist[k +
        // 1]. The slider spans datalist[k + 1].GRADE - datalist[k].GRADE, and its value is the
        // level minus datalist[k].GRADE. Example: level 120 is tier 4, so the bar runs between
        // datalist[4].GRADE and datalist[5].GRADE. The method also stores the tier sprite in
        // GameData.StastisticsSprite and returns the tier name.
        if (curLevel >= 0 && curLevel < 25)
        {

            ItemSlider.maxValue = datalist[1].GRADE - datalist[0].GRADE;
            // The first tier uses the raw level as the slider value, with no grade subtracted.
            ItemSlider.value = GameData.instance.itemCurrentLevel[id - 1];
            ItemName.text = datalist[0].NAME;
            AdditionTimesText.text = FormatChange.instance.NumberFormatChange(datalist[0].TIMES.ToString());
            ItemDes.text = datalist[0].DESCRIPTION;
            NextItemGradeText.text = datalist[1].GRADE.ToString();
            ItemSprite.sprite = CurrretSprite[0];
            GameData.instance.StastisticsSprite[id - 1] = ItemSprite.sprite;
            return datalist[0].NAME;
        }


        if (curLevel >= 25 && curLevel < 50)
        {
            ItemSlider.maxValue = datalist[2].GRADE - datalist[1].GRADE;
            ItemSlider.value = GameData.instance.itemCurrentLevel[id - 1] - datalist[1].GRADE;
            ItemName.text = datalist[1].NAME;
            AdditionTimesText.text = FormatChange.instance.NumberFormatChange(datalist[1].TIMES.ToString());
            ItemDes.text = datalist[1].DESCRIPTION;
            NextItemGradeText.text = datalist[2].GRADE.ToString();
            ItemSprite.sprite = CurrretSprite[1];
            GameData.instance.StastisticsSprite[id - 1] = ItemSprite.sprite;

            return datalist[1].NAME;
        }
        if (curLevel >= 50 && curLevel < 75)
        {
            ItemName.text = datalist[2].NAME;
            AdditionTimesText.text = FormatChange.instance.NumberFormatChange(datalist[2].TIMES.ToString());
            ItemDes.text = datalist[2].DESCRIPTION;
            NextItemGradeText.text = datalist[3].GRADE.ToString();
            ItemSlider.maxValue = datalist[3].GRADE - datalist[2].GRADE;
            ItemSlider.value = GameData.instance.itemCurrentLevel[id - 1] - datalist[2].GRADE;
            ItemSprite.sprite = CurrretSprite[2];
            GameData.instance.StastisticsSprite[id - 1] = ItemSprite.sprite;
            return datalist[2].NAME;
        }
        if (curLevel >= 75 && curLevel < 100)
        {

            ItemName.text = datalist[3].NAME;
            AdditionTimesText.text = FormatChange.instance.NumberFormatChange(datalist[3].TIMES.ToString());
            ItemDes.text = datalist[3].DESCRIPTION;
            NextItemGradeText.text = datalist[4].GRADE.ToString();
            ItemSlider.maxValue = datalist[4].GRADE - datalist[3].GRADE;
            ItemSlider.value = GameData.instance.itemCurrentLevel[id - 1] - datalist[3].GRADE;
            ItemSprite.sprite = CurrretSprite[3];
            GameData.instance.StastisticsSprite[id - 1] = ItemSprite.sprite;
            return datalist[3].NAME;
        }
        if (curLevel >= 100 && curLevel < 150)
        {
            ItemName.text = datalist[4].NAME;
            AdditionTimesText.text = FormatChange.instance.NumberFormatChange(datalist[4].TIMES.ToString());
            ItemDes.text = datalist[4].DESCRIPTION;
            NextItemGradeText.text = datalist[5].GRADE.ToString();
            ItemSlider.maxValue = datalist[5].GRADE - datalist[4].GRADE;
            ItemSlider.value = GameData.instance.itemCurrentLevel[id - 1] - datalist[4].GRADE;
            ItemSprite.sprite = CurrretSprite[4];
            GameData.instance.StastisticsSprite[id - 1] = ItemSprite.sprite;
            return datalist[4].NAME;
        }
        if (curLevel >= 150 && curLevel < 200)
        {
            ItemName.text = datalist[5].NAME;
            AdditionTimesText.text = FormatChange.instance.NumberFormatChange(datalist[5].TIMES.ToString());
            ItemDes.text = datalist[5].DESCRIPTION;
            NextItemGradeText.text = datalist[6].GRADE.ToString();
            ItemSlider.maxValue = datalist[6].GRADE - datalist[5].GRADE;
            ItemSlider.value = GameData.instance.itemCurrentLevel[id - 1] - datalist[5].GRADE;
            ItemSprite.sprite = CurrretSprite[5];
            GameData.instance.StastisticsSprite[id - 1] = ItemSprite.sprite;
            return datalist[5].NAME;
        }
        if (curLevel >= 200 && curLevel < 300)
        {
            ItemName.text = datalist[6].NAME;
            AdditionTimesText.text = FormatChange.instance.NumberFormatChange(datalist[6].TIMES.ToString());
            ItemDes.text = datalist[6].DESCRIPTION;
            NextItemGradeText.text = datalist[7].GRADE.ToString();
            ItemSlider.maxValue = datalist[7].GRADE - datalist[6].GRADE;
            ItemSlider.value = GameData.instance.itemCurrentLevel[id - 1] - datalist[6].GRADE;
            ItemSprite.sprite = CurrretSprite[6];
            GameData.instance.StastisticsSprite[id - 1] = ItemSprite.sprite;
            return datalist[6].NAME;
        }
        if (curLevel >= 300 && curLevel < 400)
        {
            ItemName.text = datalist[7].NAME;
            AdditionTimesText.text = FormatChange.instance.NumberFormatChange(datalist[7].TIMES.ToString());
            ItemDes.text = datalist[7].DESCRIPTION;
            NextItemGradeText.text = datalist[8].GRADE.ToString();
            ItemSlider.maxValue = datalist[8].GRADE - datalist[7].GRADE;
            ItemSlider.value = GameData.instance.itemCurrentLevel[id - 1] - datalist[7].GRADE;
            ItemSprite.sprite = CurrretSprite[7];
            GameData.instance.StastisticsSprite[id - 1] = ItemSprite.sprite;
            return datalist[7].NAME;
        }
        if (curLevel >= 400 && curLevel < 500)
        {
            ItemName.text = datalist[8].NAME;
            AdditionTimesText.text = FormatChange.instance.NumberFormatChange(datalist[8].TIMES.ToString());
            ItemDes.text = datalist[8].DESCRIPTION;
            NextItemGradeText.text = datalist[9].GRADE.ToString();
            ItemSlider.maxValue = datalist[9].GRADE - datalist[8].GRADE;
            ItemSlider.value = GameData.instance.itemCurrentLevel[id - 1] - datalist[8].GRADE;
            ItemSprite.sprite = CurrretSprite[8];
            GameData.instance.StastisticsSprite[id - 1] = ItemSprite.sprite;
            return datalist[8].NAME;
        }
        if (curLevel >= 500 && curLevel < 600)
        {
            ItemName.text = datalist[9].NAME;
            AdditionTimesText.text = FormatChange.instance.NumberFormatChange(datalist[9].TIMES.ToString());
            ItemDes.text = datalist[9].DESCRIPTION;
            NextItemGradeText.text = datalist[10].GRADE.ToString();
            ItemSlider.maxValue = datalist[10].GRADE - datalist[9].GRADE;
            ItemSlider.value = GameData.instance.itemCurrentLevel[id - 1] - datalist[9].GRADE;
            ItemSprite.sprite = CurrretSprite[9];
            GameData.instance.StastisticsSprite[id - 1] = ItemSprite.sprite;
            return datalist[9].NAME;
        }
        if (curLevel >= 600 && curLevel < 700)
        {
            ItemName.text = datalist[10].NAME;
            AdditionTimesText.text = FormatChange.instance.NumberFormatChange(datalist[10].TIMES.ToString());
            ItemDes.text = datalist[10].DESCRIPTION;
            NextItemGradeText.text = datalist[11].GRADE.ToString();
            ItemSlider.maxValue = datalist[11].GRADE - datalist[10].GRADE;
            ItemSlider.value = GameData.instance.itemCurrentLevel[id - 1] - datalist[10].GRADE;
            ItemSprite.sprite = CurrretSprite[10];
            GameData.instance.StastisticsSprite[id - 1] = ItemSprite.sprite;
            return datalist[10].NAME;
        }
        if (curLevel >= 700 && curLevel < 800)
        {
            ItemName.text = datalist[11].NAME;
            AdditionTimesText.text = FormatChange.instance.NumberFormatChange(datalist[11].TIMES.ToString());
            ItemDes.text = datalist[11].DESCRIPTION;
            NextItemGradeText.text = datalist[12].GRADE.ToString();
            ItemSlider.maxValue = datalist[12].GRADE - datalist[11].GRADE;
            ItemSlider.value = GameData.instance.itemCurrentLevel[id - 1] - datalist[11].GRADE;
            ItemSprite.sprite = CurrretSprite[11];
            GameData.instance.StastisticsSprite[id - 1] = ItemSprite.sprite;
            return datalist[11].NAME;
        }
        if (curLevel >= 800 && curLevel < 900)
        {
            ItemName.text = datalist[12].NAME;
            AdditionTimesText.text = FormatChange.instance.NumberFormatChange(datalist[12].TIMES.ToString());
            ItemDes.text = datalist[12].DESCRIPTION;
            NextItemGradeText.text = datalist[13].GRADE.ToString();
            ItemSlider.maxValue = datalist[13].GRADE - datalist[12].GRADE;
            ItemSlider.value = GameData.instance.itemCurrentLevel[id - 1] - datalist[12].GRADE;
            ItemSprite.sprite = CurrretSprite[12];
            GameData.instance.StastisticsSprite[id - 1] = ItemSprite.sprite;
            return datalist[12].NAME;
        }
        if (curLevel >= 900 && curLevel < 1000)
        {
            ItemName.text = datalist[13].NAME;
            AdditionTimesText.text = FormatChange.instance.NumberFormatChange(datalist[13].TIMES.ToString());
            ItemDes.text = datalist[13].DESCRIPTION;
            NextItemGradeText.text = datalist[14].GRADE.ToString();
            ItemSlider.maxValue = datalist[14].GRADE - datalist[13].GRADE;
            ItemSlider.value = GameData.instance.itemCurrentLevel[id - 1] - datalist[13].GRADE;
            ItemSprite.sprite = CurrretSprite[13];
            GameData.instance.StastisticsSprite[id - 1] = ItemSprite.sprite;
            return datalist[13].NAME;
        }
        if (curLevel >= 1000 && curLevel < 1250)
        {
            ItemName.text = datalist[14].NAME;
            AdditionTimesText.text = FormatChange.instance.NumberFormatChange(datalist[14].TIMES.ToString());
            ItemDes.text = datalist[14].DESCRIPTION;
            NextItemGradeText.text = datalist[15].GRADE.ToString();
            ItemSlider.maxValue = datalist[15].GRADE - datalist[14].GRADE;
            ItemSlider.value = GameData.instance.itemCurrentLevel[id - 1] - datalist[14].GRADE;
            ItemSprite.sprite = CurrretSprite[14];
            GameData.instance.StastisticsSprite[id - 1] = ItemSprite.sprite;
            return datalist[14].NAME;
        }
        if (curLevel >= 1250 && curLevel < 1500)
        {
            ItemName.text = datalist[15].NAME;
            AdditionTimesText.text = FormatChange.instance.NumberFormatChange(datalist[15].TIMES.ToString());
            ItemDes.text = datalist[15].DESCRIPTION;
            NextItemGradeText.text = datalist[16].GRADE.ToString();
            ItemSlider.maxValue = datalist[16].GRADE - datalist[15].GRADE;
            ItemSlider.value = GameData.instance.itemCurrentLevel[id - 1] - datalist[15].GRADE;
            ItemSprite.sprite = CurrretSprite[15];
            GameData.instance.StastisticsSprite[id - 1] = ItemSprite.sprite;
            return datalist[15].NAME;
        }
        if (curLevel >= 1500 && curLevel < 2000)
        {

            ItemName.text = datalist[16].NAME;
            AdditionTimesText.text = FormatChange.instance.NumberFormatChange(datalist[16].TIMES.ToString());
            ItemDes.text = datalist[16].DESCRIPTION;
            NextItemGradeText.text = datalist[17].GRADE.ToString();
            ItemSlider.maxValue = datalist[17].GRADE - datalist[16].GRADE;
            ItemSlider.value = GameData.instance.itemCurrentLevel[id - 1] - datalist[16].GRADE;
            ItemSprite.sprite = CurrretSprite[16];
            GameData.instance.StastisticsSprite[id - 1] = ItemSprite.sprite;
            return datalist[16].NAME;
        }
        // At the cap there is no next tier. The next-grade text repeats datalist[17], and the
        // slider keeps the gap between the last two rows.
        if (curLevel == 2000)
        {

            ItemName.text = datalist[17].NAME;
            AdditionTimesText.text = FormatChange.instance.NumberFormatChange(datalist[17].TIMES.ToString());
            ItemDes.text = datalist[17].DESCRIPTION;
            NextItemGradeText.text = datalist[17].GRADE.ToString();
            ItemSlider.maxValue = datalist[17].GRADE - datalist[16].GRADE;
            ItemSlider.value = GameData.instance.itemCurrentLevel[id - 1] - datalist[16].GRADE;
            ItemSprite.sprite = CurrretSprite[17];
            GameData.instance.StastisticsSprite[id - 1] = ItemSprite.sprite;
            return datalist[17].NAME;
        }
        else
        {
            // A level below 0 or above 2000 leaves every label untouched and returns null, which
            // SaveItemName then stores as the name.
            return null;
        }



    }

    //加载商品等级
    public int LoadItemGrade(int id)
    {
        return GameData.instance.itemCurrentLevel[id - 1];
    }

    public void ShowTime(DateTime pauseT, DateTime resumeT, TimeSpan ts1, TimeSpan ts2, TimeSpan tsSub, int id)
    {

    }

    //升级商品
    public void UpdateCashier()
    {

        // Tutorial gate: before step 9, and during step 11, upgrades are refused and the upgrade
        // highlight is hidden.
        if (Teach.Instance.CurTeachStatus < 9 || Teach.Instance.CurTeachStatus == 11)
        {
            itemUpdate.SetActive(false);
            return;
        }

        ItemGrade.text = GameData.instance.itemCurrentLevel[id - 1].ToString();

        // During tutorial step 9 the upgrades stop at level 10. The tutorial panel closes and
        // moves to step 10, and no cash is spent.
        if (int.Parse(ItemGrade.text) == 10 && Teach.Instance.CurTeachStatus == 9)
        {
            UI_Teach.Instance.Close();
            Teach.Instance.SetStatus(10, 1);
            return;
        }


        if (int.Parse(ItemGrade.text) < 2000)
        {
            // CostNum takes the 0-based index, hence id - 1. ButtonState checks against
            // UpdateCost(id) for the same area.
            if (GameData.instance.Cash >= CostNum(id - 1))
            {
                Sound.Instance.PlayAudioByName("8");
                // Marks the panel for saving on Back without lowering a pending value of 2.
                if (isUp == 0)
                {
                    isUp = 1;
                }

                GameData.instance.Addcash1(-CostNum(id - 1));
                // Adding one to the parsed label and writing it straight back keeps the label and
                // itemCurrentLevel equal.
                ItemGrade.text = (int.Parse(ItemGrade.text) + 1).ToString();
                GameData.instance.itemCurrentLevel[id - 1] = int.Parse(ItemGrade.text);

                // itemCurrentLevel1 keeps the highest level the area has ever reached; it only
                // grows.
                if (GameData.instance.itemCurrentLevel1[id - 1] < GameData.instance.itemCurrentLevel[id - 1])
                {
                    GameData.instance.itemCurrentLevel1[id - 1] = GameData.instance.itemCurrentLevel[id - 1];
                }
                ButtonState();
                LoadItemGrade(id);
                //播放闪光
                flash.SetActive(true);

                // The slider still holds the values from the last ItemNameText call, so the flash
                // lands where the bar stood before this upgrade's refresh. Example: value 10 out
                // of 25 on a slider 300 wide puts the flash 120 units right of its start.
                float fillAmount = ItemSlider.value/ItemSlider.maxValue;
                float sliderWidth = ItemSlider.GetComponent<RectTransform>().sizeDelta.x;
                RectTransform rect = flash.GetComponent<RectTransform>();
                UnityEngine.Vector3 newPos = rect.localPosition;
                newPos.x = flashInitX + sliderWidth * fillAmount;
                rect.localPosition = newPos;
                // CancelInvoke drops any HideFlash still pending from an earlier click, so the 0.1
                // s timer restarts on every upgrade.
                CancelInvoke();
                Invoke("HideFlash", 0.1f);
                // UpdateCostNew runs first with the 0-based index and advances the stored cost for
                // the new level. UpdateCost then refreshes the area singleton and the cost label.
                UpdateCostNew(id - 1);
                UpdateCost(id);
                TotalNum(id);
                TotalPriceNum.text = FormatChange.instance.NumberFormatChange(TotalNum(id));

                // The new level decides the cost label: below 2000 it shows updateShowText, and at
                // 2000 it shows the max-level text.
                if (GameData.instance.itemCurrentLevel[id - 1] < 2000)
                {
                    updateCost.text = FormatChange.instance.NumberFormatChange(UpdateCostShow(id).ToString());
                }
                else
                {
                    updateCost.text = "已满级";
                }

                ItemNameText(GameData.instance.itemCurrentLevel[id - 1]);
                // The first level of each tier, plus 1750, counts as a shop milestone. isUp
                // becomes 2, so Back saves and flashes the map, and MarketManager.updateShopLv
                // receives the 0-based index.
                if (GameData.instance.itemCurrentLevel[id - 1] == 25 || GameData.instance.itemCurrentLevel[id - 1] == 50 || GameData.instance.itemCurrentLevel[id - 1] == 75 || GameData.instance.itemCurrentLevel[id - 1] == 100 || GameData.instance.itemCurrentLevel[id - 1] == 150 || GameData.instance.itemCurrentLevel[id - 1] == 200 || GameData.instance.itemCurrentLevel[id - 1] == 300 || GameData.instance.itemCurrentLevel[id - 1] == 400 || GameData.instance.itemCurrentLevel[id - 1] == 500 || GameData.instance.itemCurrentLevel[id - 1] == 600 || GameData.instance.itemCurrentLevel[id - 1] == 700 || GameData.instance.itemCurrentLevel[id - 1] == 800 || GameData.instance.itemCurrentLevel[id - 1] == 900 || GameData.instance.itemCurrentLevel[id - 1] == 1000 || GameData.instance.itemCurrentLevel[id - 1] == 1250 || GameData.instance.itemCurrentLevel[id - 1] == 1500 || GameData.instance.itemCurrentLevel[id - 1] == 1750 || GameData.instance.itemCurrentLevel[id - 1] == 2000)
                {
                    isUp = 2;
                    MarketManager.Instance.updateShopLv(id - 1);

                }
                // Stores the new tier name in GameData.ItemName; this calls ItemNameText again.
                SaveItemName();
            }
            else
            {
                // When cash is short the upgrade button is disabled until ButtonState or
                // updateButtonState turns it back on.
                GameObject.Find("UpdateCashier/BT_update").GetComponent<Button>().enabled = false;
            }
        }



    }

    /// <summary>
    /// Invoked 0.1 s after an upgrade; it moves the flash back to its starting x and hides it.
    /// </summary>
    public void HideFlash()
    {

        RectTransform rect = flash.GetComponent<RectTransform>();
        UnityEngine.Vector3 newPos = rect.localPosition;
        newPos.x = flashInitX;
        rect.localPosition = newPos;
        flash.SetActive(false);
    }

    //识别按钮
    public void updateButtonState()
    {
        //升级商品
        itemUpdateBT.sprite = canNotUpdate;
        // A lighter refresh than ButtonState. It touches only the upgrade and raise buttons and no
        // highlights, and it uses CostNum rather than UpdateCost, so the area's cost update is not
        // rerun.
        itemUpdateBT.GetComponent<Button>().enabled = false;
        //加薪
        salaryUpdateBT.sprite = canNotUpdate;
        salaryUpdateBT.GetComponent<Button>().enabled = false;

        if (GameData.instance.itemCurrentLevel[id - 1] < 2000 && GameData.instance.Cash >= CostNum(id - 1))
        {
            itemUpdateBT.sprite = canUpdateSprite;
            itemUpdateBT.GetComponent<Button>().enabled = true;
        }
        // wage / 5 < 100 holds for every wage up to 499, and the cash must be strictly above the
        // raise cost.
        if (GameData.instance.salaryNum[id - 1] / 5 < 100 && GameData.instance.Cash > SalaryUpdateCostNum(id))
        {
            salaryUpdateBT.sprite = canUpdateSprite;
            salaryUpdateBT.GetComponent<Button>().enabled = true;
        }
    }

    /// <summary>
    /// Advances GameData.CashDecimal for a 0-based index, using the level that UpdateCashier has
    /// already raised. Below the cap it multiplies by BaseDecimal and cuts the result to four
    /// decimals: 2.12345 becomes 21234.5, then 21234, then 2.1234. On every level divisible by 200,
    /// the running value is replaced by base × rate^(level - 1) × (1 - 0.02 × epicTimes[20 +
    /// index]), so truncation from the earlier steps does not carry past that level.
    /// </summary>
    public void UpdateCostNew(int id)
    {
        if (GameData.instance.itemCurrentLevel[id] < 2000)
        {
            GameData.Instance.CashDecimal[id] *= (BigDecimal)GameData.Instance.BaseDecimal[id];
            GameData.Instance.CashDecimal[id] = ((BigDecimal)(GameData.Instance.CashDecimal[id] * (BigDecimal)10000).GetWholePart()) / (BigDecimal)10000;

            // Each epic point lowers the reset cost by 2%, so epicTimes 5 gives a factor of 0.9.
            // Example: area 0 at level 200 with no epic points resets to 2 × 1.06^199.
            if (GameData.instance.itemCurrentLevel[id] % 200 == 0)
            {
                switch (id)
                {
                    case 0:
                        GameData.Instance.CashDecimal[id] = (BigDecimal)2.0f * (BigDecimal.Pow(1.06f, GameData.instance.itemCurrentLevel[0] - 1)) * (1.0f - GameData.instance.epicTimes[20] * 0.02f);
                        break;
                    case 1:
                        GameData.Instance.CashDecimal[id] = (BigDecimal)100.0f * (BigDecimal.Pow(1.0635f, GameData.instance.itemCurrentLevel[1] - 1)) * (1.0f - GameData.instance.epicTimes[21] * 0.02f);
                        break;
                    case 2:
                        GameData.Instance.CashDecimal[id] = (BigDecimal)500.0f * (BigDecimal.Pow(1.067f, GameData.instance.itemCurrentLevel[2] - 1)) * (1.0f - GameData.instance.epicTimes[22] * 0.02f);
                        break;
                    case 3:
                        GameData.Instance.CashDecimal[id] = (BigDecimal)10000.0f * (BigDecimal.Pow(1.0675f, GameData.instance.itemCurrentLevel[3] - 1)) * (1.0f - GameData.instance.epicTimes[23] * 0.02f);
                        break;

                    case 4:
                        GameData.Instance.CashDecimal[id] = (BigDecimal)100000.0f * (BigDecimal.Pow(1.075f, GameData.instance.itemCurrentLevel[4] - 1)) * (1.0f - GameData.instance.epicTimes[24] * 0.02f);
                        break;

                    case 5:
                        GameData.Instance.CashDecimal[id] = (BigDecimal)20000000.0f * (BigDecimal.Pow(1.075f, GameData.instance.itemCurrentLevel[5] - 1)) * (1.0f - GameData.instance.epicTimes[25] * 0.02f);
                        break;
                    case 6:
                        GameData.Instance.CashDecimal[id] = (BigDecimal)5000000000 * (BigDecimal.Pow(1.075f, GameData.instance.itemCurrentLevel[6] - 1)) * (1.0f - GameData.instance.epicTimes[26] * 0.02f);
                        break;
                    case 7:
                        GameData.Instance.CashDecimal[id] = (BigDecimal)4000000000000000000 * (BigDecimal.Pow(1.08f, GameData.instance.itemCurrentLevel[7] - 1)) * (1.0f - GameData.instance.epicTimes[27] * 0.02f);
                        break;
                    case 8:
                        GameData.Instance.CashDecimal[id] = (BigDecimal.Parse("5000000000000000000000000")) * (BigDecimal.Pow(1.081f, GameData.instance.itemCurrentLevel[8] - 1)) * (1.0f - GameData.instance.epicTimes[28] * 0.02f);
                        break;
                    case 9:
                        GameData.Instance.CashDecimal[id] = (BigDecimal.Parse("50000000000000000000000000000")) * (BigDecimal.Pow(1.082f, GameData.instance.itemCurrentLevel[9] - 1)) * (1.0f - GameData.instance.epicTimes[29] * 0.02f);
                        break;
                    case 10:
                        GameData.Instance.CashDecimal[id] = (BigDecimal.Parse("500000000000000000000000000000000000000000")) * (BigDecimal.Pow(1.085f, GameData.instance.itemCurrentLevel[10] - 1)) * (1.0f - GameData.instance.epicTimes[30] * 0.02f);
                        break;


                }
            }
        }
    }

    //雇佣收银员
    public void EmployCashier()
    {
        // Hiring stays locked until tutorial step 12.
        if (Teach.Instance.CurTeachStatus < 12)
        {
            return;
        }
        //调用收银员数量

        if (GameData.instance.AreaCashierNum[id - 1] <= 4)
        {

            // EmployCost runs twice here, once for the check and once for the charge. Each run
            // parses the next cashier's cost from the staff table and also redraws the rate
            // labels.
            if (GameData.instance.Cash >= BigInteger.Parse(EmployCost(GameData.instance.AreaCashierNum[id - 1])))
            {
                GameData.instance.AddCash(-BigInteger.Parse(EmployCost(GameData.instance.AreaCashierNum[id - 1])));
                Sound.Instance.PlayAudioByName("8");
                GameData.instance.AreaCashierNum[id - 1]++;
                CashierNum.text = GameData.instance.AreaCashierNum[id - 1].ToString();
                MarketManager.Instance.addShopSalesperson(id - 1);
                // Back saves the new rate stored below.
                isUp = Math.Max(isUp, 1);
                //雇佣后数据增加
                ButtonState();
            }
            else
            {
                GameObject.Find("EmployCashier/BT_update").GetComponent<Button>().enabled = false;
            }
        }
        else
        {
            return;
        }

        // Copies the label back into GameData. When cash was short the label was not changed, so
        // the stored count stays the same.
        GameData.instance.AreaCashierNum[id - 1] = int.Parse(CashierNum.text);
        EmployCost(GameData.instance.AreaCashierNum[id - 1]);
        // Saves the cashier counts immediately, separately from the saves Back performs.
        GameData.instance.WriteAreaCashierNum();
        ServeredNum.text = Math.Round((((60f / constant[id - 1]) + ((60f / constant[id - 1]) * 0.05f * GameData.instance.salaryNum[id - 1] / 5f)) * GameData.instance.AreaCashierNum[id - 1] * (1 + GameData.instance.epicTimes[id + 1])), 2).ToString();
        GameData.instance.CustomerCapacity[id - 1] = HandleTime(id - 1);

        Time.text = Math.Round((60f / (((60f / constant[id - 1]) + ((60f / constant[id - 1]) * 0.05f * GameData.instance.salaryNum[id - 1] / 5f)) * (1 + GameData.instance.epicTimes[id + 1]))), 2).ToString();

        // With five cashiers (cashierNum[4] is 5), the cost text is hidden and the hire button is
        // disabled.
        if (cashierNum[GameData.instance.AreaCashierNum[id - 1] - 1] > 4)
        {
            GameObject.Find("EmployCashier/BT_update/CostText").SetActive(false);
            GameObject.Find("EmployCashier/BT_update").GetComponent<Button>().enabled = false;
        }

    }

    //加载员工工资
    public int LoadSalary(int id)
    {
        return GameData.instance.salaryNum[id - 1];
    }
    /// <summary>
    /// Polled every frame. When a new-city tutorial starts, the panel closes through Back, which
    /// returns early while the tutorial status is below 10. The fire effect follows
    /// GameData.adTimes: shown at 2, hidden at 1, and left as it is for any other value.
    /// </summary>
    public void Update()
    {
        if (MarketManager.Instance.IsStartNewCityTeach == 1)
        {
            Back();
        }

        if (!fire.activeInHierarchy)
        {
            if (GameData.Instance.adTimes == 2)
            {
                fire.SetActive(true);
            }
        }

        if (fire.activeInHierarchy)
        {
            if (GameData.Instance.adTimes == 1)
            {
                fire.SetActive(false);
            }
        }
    }



    //加薪
    public void SalaryUpdate()
    {
        // Raises stay locked until tutorial step 12, and the raise highlight is hidden.
        if (Teach.Instance.CurTeachStatus < 12)
        {
            salary.SetActive(false);
            return;
        }

        SalaryUpdateCostNum(id);

        // 495 is the last wage that can take a +5 step, so the stored wage tops out at 500.
        if (GameData.instance.salaryNum[id - 1] <= 495)
        {
            if (GameData.instance.Cash >= SalaryUpdateCostNum(id))
            {
                Sound.Instance.PlayAudioByName("8");
                GameData.instance.Addcash1(-SalaryUpdateCostNum(id));
                // 2 makes Back save and also flash the map.
                isUp = 2;
                GameData.instance.salaryNum[id - 1] += 5;

                SalaryGrade.text = (salarySlider.value / 5) + "";

                ButtonState();
            }
            else
            {
                GameObject.Find("SalaryUpdate/BT_update").GetComponent<Button>().enabled = false;
            }
        }

        // The slider and labels are refreshed on both paths, so they always show the stored wage
        // and the cost of the next step, or the max-level text.
        salarySlider.value = GameData.instance.salaryNum[id - 1];

        SalaryGrade.text = (salarySlider.value / 5) + "";
        percentNumText.text = salarySlider.value + "";
        if (GameData.instance.salaryNum[id - 1] <= 495)
        {
            SalaryUpdateCost.text = FormatChange.instance.NumberFormatChange(SalaryUpdateCostNum(id).ToString());
        }
        else
        {
            SalaryUpdateCost.text = "已满级";
        }
        ServeredNum.text = Math.Round((((60f / constant[id - 1]) + ((60f / constant[id - 1]) * 0.05f * GameData.instance.salaryNum[id - 1] / 5f)) * cashierNum[GameData.instance.AreaCashierNum[id - 1] - 1] * (1 + GameData.instance.epicTimes[id + 1])), 2).ToString();

        // The stored capacity is the label's rate before rounding, so areas 10 and 11 keep theirs.
        GameData.instance.CustomerCapacity[id - 1] = HandleTime(id - 1);
        Time.text = Math.Round((60f / (((60f / constant[id - 1]) + ((60f / constant[id - 1]) * 0.05f * GameData.instance.salaryNum[id - 1] / 5f)) * (1 + GameData.instance.epicTimes[id + 1]))), 2).ToString();


    }

    /// <summary>
    /// Each time the panel is enabled, the full-screen mask is shown with two fixed colours; Back
    /// hides it.
    /// </summary>
    public void OnEnable()
    {
        FullScreenMaskManager.Instance.Show(new Color(3f / 255f, 173f / 255f, 156f / 255f, 1f), new Color(247f / 255f, 249f / 255f, 251f / 255f, 1f));
    }

    /// <summary>
    /// 返回主页面
    /// </summary>
    public void Back()
    {
        // Leaving is locked before tutorial step 10. At step 11 the tutorial panel is closed
        // first.
        if (Teach.Instance.CurTeachStatus < 10)
        {
            return;
        }

        if (Teach.Instance.CurTeachStatus == 11)
        {
            UI_Teach.Instance.Close();
        }
        MarketManager.Instance.ClearButtonFlush();
        Sound.Instance.PlayAudioByName("10");
        UICalledManager.Instance.OpenUIID = -1;
        // Touch control is switched on, then off again unless the tutorial is at step 34, 40 or
        // 49, so at any other step the panel closes with touch control off.
        AndroidTouch.Instance.IsCanControol = true;

        FullScreenMaskManager.Instance.Hide();

        if (Teach.Instance.CurTeachStatus != 49 && Teach.Instance.CurTeachStatus != 34 && Teach.Instance.CurTeachStatus!=40)
        {
            AndroidTouch.Instance.IsCanControol = false;
        }
        // Records the area's GetDic count in cacheNum before closing, the same step GoLeft and
        // GoRight take when switching areas.
        GameData.instance.cacheNum[id - 1] = GameData.instance.GetDic(id).Count;

        // Saves only when a purchase has set isUp. A raise or a tier milestone (value 2) also
        // flashes the map.
        if (isUp > 0)
        {
            GameData.instance.WriteAreaProfit();
            GameData.instance.WriteItemGradeTask();
            GameData.instance.WriteCashAndDaimond();
            GameData.Instance.WriteShopManagerInfo();
            if (isUp == 2)
            {
                MarketManager.Instance.FlashMap();
            }
            isUp = 0;
        }

        UI_MainMenu.Instance.Task1();
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Switches to area id + 1 only while GameData.CounterNum is above id. For example, CounterNum
    /// 3 lets area 2 move to 3 but not area 3 to 4. It rebuilds the staff and tier lists and then
    /// rewrites every label for the new id. LeftAndRight and SetLogo run even when no switch
    /// happens.
    /// </summary>
    public void GoRight()
    {
        if (Teach.Instance.CurTeachStatus < 10)
        {
            return;
        }
        // Area 11 is the last one, so the right arrow does nothing there.
        if (id - 1 >= 10)
        {
            return;
        }
        if (GameData.instance.CounterNum > id)
        {
            GameData.instance.cacheNum[id - 1] = GameData.instance.GetDic(id).Count;
            Sound.Instance.PlayAudioByName("8");
            id++;
            // New lists are needed because TraversaStaffData and LoadAreaData only append rows.
            datalist = new List<AreaChange>();
            staffDatalist = new List<StaffUpdate>();
            TraversaStaffData();
            LoadAreaData();

            percentNumText.text = LoadSalary(id) + "";
            salarySlider.value = GameData.instance.salaryNum[id - 1];

            SalaryGrade.text = (salarySlider.value / 5) + "";
            percentNumText.text = salarySlider.value + "";
            SalaryUpdateCost.text = FormatChange.instance.NumberFormatChange(SalaryUpdateCostNum(id).ToString());
            TotalPriceNum.text = FormatChange.instance.NumberFormatChange(TotalNum(id)) + "";
            UpdateCost(id);
            updateCost.text = FormatChange.instance.NumberFormatChange(UpdateCost(id));
            TotalNum(id);
            TotalPriceNum.text = FormatChange.instance.NumberFormatChange(TotalNum(id));
            ItemGrade.text = LoadItemGrade(id) + "";
            ItemGrade.text = GameData.instance.itemCurrentLevel[id - 1].ToString();
            ItemNameText(GameData.instance.itemCurrentLevel[id - 1]);
            SaveItemName();
            // cashierNum[n - 1] is n, so this asks for the next cashier's cost, just like
            // EmployCost(count).
            EmployCost(cashierNum[GameData.instance.AreaCashierNum[id - 1] - 1]);
            CashierNum.text = GameData.instance.AreaCashierNum[id - 1] + "";
            ServeredNum.text = Math.Round((((60f / constant[id - 1]) + ((60f / constant[id - 1]) * 0.05f * GameData.instance.salaryNum[id - 1] / 5f)) * cashierNum[GameData.instance.AreaCashierNum[id - 1] - 1] * (1 + GameData.instance.epicTimes[id + 1])), 2).ToString();

            Time.text = Math.Round((60f / (((60f / constant[id - 1]) + ((60f / constant[id - 1]) * 0.05f * GameData.instance.salaryNum[id - 1] / 5f)) * (1 + GameData.instance.epicTimes[id + 1]))), 2).ToString();

            // Counts 1 to 4 show the hire cost and enable the button; a count of 5 hides the cost
            // and disables the button.
            if (cashierNum[GameData.instance.AreaCashierNum[id - 1] - 1] < 5)
            {
                GameObject.Find("EmployCashier/BT_update/CostText").SetActive(true);
                GameObject.Find("EmployCashier/BT_update").GetComponent<Button>().enabled = true;

                EmployCost(cashierNum[GameData.instance.AreaCashierNum[id - 1] - 1]);

            }
            else if (cashierNum[GameData.instance.AreaCashierNum[id - 1] - 1] > 4)
            {
                GameObject.Find("EmployCashier/BT_update/CostText").SetActive(false);
                GameObject.Find("EmployCashier/BT_update").GetComponent<Button>().enabled = false;
            }
            AreaName.text = area[id - 1];
            UpdateAreaNameText.text = "升级" + AreaName.text;
            UpdateAreaDesText.text = "增加" + AreaName.text + "利润";
            salaryDes.text = "将" + AreaName.text + "员工的生产力提升5%";

            FloorPrice.text = FormatChange.instance.NumberFormatChange(floorCost[id - 1]);


            areaImage.sprite = areaSprite[id - 1];
            ButtonState();
        }
        LeftAndRight();
        SetLogo(id);

    }
    /// <summary>
    /// Same steps as GoRight, toward area id - 1, with no CounterNum check. Unlike GoRight, it
    /// returns before LeftAndRight and SetLogo when already on area 1.
    /// </summary>
    public void GoLeft()
    {
        if (Teach.Instance.CurTeachStatus < 10)
        {
            return;
        }
        if (id - 1 <= 0)
        {
            return;
        }
        GameData.instance.cacheNum[id - 1] = GameData.instance.GetDic(id).Count;
        Sound.Instance.PlayAudioByName("8");
        id--;
        datalist = new List<AreaChange>();
        staffDatalist = new List<StaffUpdate>();
        TraversaStaffData();
        LoadAreaData();
        ItemGrade.text = LoadItemGrade(id) + "";
        ItemGrade.text = GameData.instance.itemCurrentLevel[id - 1].ToString();
        ItemNameText(GameData.instance.itemCurrentLevel[id - 1]);
        SaveItemName();
        EmployCost(GameData.instance.AreaCashierNum[id - 1]);
        percentNumText.text = LoadSalary(id) + "";
        salarySlider.value = GameData.instance.salaryNum[id - 1];

        SalaryGrade.text = (salarySlider.value / 5) + "";
        percentNumText.text = salarySlider.value + "";
        SalaryUpdateCost.text = FormatChange.instance.NumberFormatChange(SalaryUpdateCostNum(id).ToString());
        updateCost.text = FormatChange.instance.NumberFormatChange(UpdateCost(id));
        TotalNum(id);
        TotalPriceNum.text = FormatChange.instance.NumberFormatChange(TotalNum(id));
        CashierNum.text = GameData.instance.AreaCashierNum[id - 1] + "";
        ServeredNum.text = Math.Round((((60f / constant[id - 1]) + ((60f / constant[id - 1]) * 0.05f * GameData.instance.salaryNum[id - 1] / 5f)) * cashierNum[GameData.instance.AreaCashierNum[id - 1] - 1] * (1 + GameData.instance.epicTimes[id + 1])), 2).ToString();
        Time.text = Math.Round((60f / (((60f / constant[id - 1]) + ((60f / constant[id - 1]) * 0.05f * GameData.instance.salaryNum[id - 1] / 5f)) * (1 + GameData.instance.epicTimes[id + 1]))), 2).ToString();
        if (cashierNum[GameData.instance.AreaCashierNum[id - 1] - 1] < 5)
        {
            GameObject.Find("EmployCashier/BT_update/CostText").SetActive(true);
            GameObject.Find("EmployCashier/BT_update").GetComponent<Button>().enabled = true;

            EmployCost(cashierNum[GameData.instance.AreaCashierNum[id - 1] - 1]);

        }
        else if (cashierNum[GameData.instance.AreaCashierNum[id - 1] - 1] > 4)
        {
            GameObject.Find("EmployCashier/BT_update/CostText").SetActive(false);
            GameObject.Find("EmployCashier/BT_update").GetComponent<Button>().enabled = false;
        }
        AreaName.text = area[id - 1];
        UpdateAreaNameText.text = "升级" + AreaName.text;
        UpdateAreaDesText.text = "增加" + AreaName.text + "利润";
        salaryDes.text = "将" + AreaName.text + "员工的生产力提升5%";
        FloorPrice.text = FormatChange.instance.NumberFormatChange(floorCost[id - 1]);
        ButtonState();
        LeftAndRight();
        areaImage.sprite = areaSprite[id - 1];
        SetLogo(id);
    }

    //保存商品名称
    public void SaveItemName()
    {
        // Stores the tier name at GameData.ItemName[id - 1] for ids 1 to 11. Each branch calls
        // ItemNameText, so it also refreshes the tier labels, slider and logo.
        if (id == 1)
        {
            GameData.instance.ItemName[0] = ItemNameText(GameData.instance.itemCurrentLevel[id - 1]);
        }
        if (id == 2)
        {
            GameData.instance.ItemName[1] = ItemNameText(GameData.instance.itemCurrentLevel[id - 1]);
        }
        if (id == 3)
        {
            GameData.instance.ItemName[2] = ItemNameText(GameData.instance.itemCurrentLevel[id - 1]);
        }
        if (id == 4)
        {
            GameData.instance.ItemName[3] = ItemNameText(GameData.instance.itemCurrentLevel[id - 1]);
        }
        if (id == 5)
        {
            GameData.instance.ItemName[4] = ItemNameText(GameData.instance.itemCurrentLevel[id - 1]);
        }
        if (id == 6)
        {
            GameData.instance.ItemName[5] = ItemNameText(GameData.instance.itemCurrentLevel[id - 1]);
        }
        if (id == 7)
        {
            GameData.instance.ItemName[6] = ItemNameText(GameData.instance.itemCurrentLevel[id - 1]);
        }
        if (id == 8)
        {
            GameData.instance.ItemName[7] = ItemNameText(GameData.instance.itemCurrentLevel[id - 1]);
        }
        if (id == 9)
        {
            GameData.instance.ItemName[8] = ItemNameText(GameData.instance.itemCurrentLevel[id - 1]);
        }
        if (id == 10)
        {
            GameData.instance.ItemName[9] = ItemNameText(GameData.instance.itemCurrentLevel[id - 1]);
        }
        if (id == 11)
        {
            GameData.instance.ItemName[10] = ItemNameText(GameData.instance.itemCurrentLevel[id - 1]);
        }
    }

    //切换地区
    public void LeftAndRight()
    {
        // Both arrows start disabled. Left opens above area 1, and right opens while id is below
        // GameData.CounterNum, the same test GoRight uses. Example: CounterNum 4 with id 4 leaves
        // only the left arrow.
        BTLeft.enabled = false;
        BTRight.enabled = false;
        BTLeft.GetComponent<Image>().sprite = canNotLeft;
        BTRight.GetComponent<Image>().sprite = canNotRight;
        left.SetActive(false);
        right.SetActive(false);

        if (id - 1 > 0)
        {
            BTLeft.enabled = true;
            BTLeft.GetComponent<Image>().sprite = canLeft;
            left.SetActive(true);
        }
        if (id < GameData.instance.CounterNum)
        {
            BTRight.enabled = true;
            BTRight.GetComponent<Image>().sprite = canRight;
            right.SetActive(true);
        }
    }

    //保存顾客数据
    public void SaveCustomerCapacity()
    {
        Debug.Log("保存顾客容量");
    }

    //加载顾客数据
    public float HandleTime(int id)
    {
        // Takes a 0-based index, so epicTimes[id + 2] here is the same slot the labels read with
        // the 1-based id. Example: area index 1 has constant 3, which gives a base rate of 20. At
        // wage 100 the rate is 20 + 20 × 0.05 × 20 = 40; with 3 cashiers and a bonus of 0.5, the
        // result is 40 × 3 × 1.5 = 180.
        return ((60f / this.constant[id]) + ((60f / this.constant[id]) * 0.05f * GameData.instance.salaryNum[id] / 5f)) * GameData.instance.AreaCashierNum[id] * (1 + GameData.instance.epicTimes[id + 2]);
    }
}
