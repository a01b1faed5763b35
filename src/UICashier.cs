/*
 * Drives the cashier panel. On start it builds one row per hired cashier from a prefab. It then
 * fills in each row's upgrade price, per-minute rate and queue length, and sums them into the
 * panel totals. All state lives in GameData.instance (CashierNum, CashierGrade, Cash, epicTimes),
 * and CheckerManager supplies the queue lengths. Rows are found again by scene path and by their
 * generated names employGrid0 to employGrid7, so LoadItem must run before Refresh,
 * UpdateButtonState or UpdateGrade. Clicks reach AddItem and UpdateCashier, which charge a price,
 * change GameData, redraw through Refresh and save through WriteCashiers, with Teach tutorial
 * status gating each step.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Timers;
using Random = UnityEngine.Random;
using BigInteger = System.Numerics.BigInteger;
using BigDecimal = CognitioConsulting.Numerics.BigDecimal;

/// <summary>
/// 收银界面
/// </summary>
public class UICashier : MonoBehaviour
{
    /// <summary>
    /// Static storage behind the UIcashier property. The property's getter and setter read and
    /// write this same field, so both names reach one shared reference.
    /// </summary>
    public static UICashier UIcashier1;
    public static UICashier UIcashier
    {
        get { return UIcashier1; }
        set { UIcashier1 = value; }
    }
    /// <summary>
    /// 已服务人数
    /// </summary>
    public int serverdNum { get => GameData.instance.serverdNum; set => GameData.instance.serverdNum = value; }

    /// <summary>
    /// Wraps the private curCashierNum, which starts at 1. The hire, unlock and upgrade logic below
    /// reads the hired count from GameData.instance.CashierNum instead.
    /// </summary>
    public int CurCashierNum { get => curCashierNum; set => curCashierNum = value; }

    /// <summary>
    /// Exposes cashierNumMax, which Start fills from the cashier table. When CashierNum reaches it,
    /// the hire row is deactivated, both in Start and at the end of AddItem.
    /// </summary>
    public int CashierNumMax { get => cashierNumMax; set => cashierNumMax = value; }

    /// <summary>
    /// cashierPreb must contain the children this class looks up by path: cashierEmploy/grade,
    /// cashierEmploy/serialNumber, perMinText, waitNum, and bt_update with an Image, a ChangAn
    /// component, a costText child and a GameObject child used as the upgrade marker.
    /// </summary>
    [Header("物体")]
    /// <summary>
    /// 预制件
    /// </summary>
    public GameObject cashierPreb;
    /// <summary>
    /// 新收银员
    /// </summary>
    public GameObject addItem;
    /// <summary>
    /// //字槽内容
    /// </summary>
    public RectTransform contentRectTransform;

    private int curCashierNum = 1;
    private int cashierNumMax;

    /// <summary>
    /// Of these slots, CashierNumText, EmployCostText and WaitNumText are written here. The rate
    /// total and all per-row values go to objects found by path under Cashier_bg.
    /// </summary>
    [Header("Text")]
    public Text ServerdNumText;
    public Text PerMinText;
    public Text WaitNumText;
    public Text UpdateCostText;
    public Text EmployCostText;
    public Text CashierNumText;
    /// <summary>
    /// 收银员收银速率
    /// </summary>
    public float perMinText;
    /// <summary>
    /// 等待人数
    /// </summary>
    public float waitedNum;
    /// <summary>
    /// 升级费用
    /// </summary>
    public System.Numerics.BigInteger UpdateCost;
    /// <summary>
    /// 聘用费用
    /// </summary>
    public System.Numerics.BigInteger EmployCost;
    /// <summary>
    /// 能否升级
    /// </summary>
    public bool canClick = false;
    /// <summary>
    /// 聘用按钮
    /// </summary>
    public Image employ;
    /// <summary>
    /// 升级按钮
    /// </summary>
    public Image update;
    /// <summary>
    /// 聘用按钮能点和不能点图片
    /// </summary>
    public Sprite canEmploySprite, canNotEmploySprite;
    /// <summary>
    /// 升级按钮能点和不能点图片
    /// </summary>
    public Sprite canUpdateSprite, canNotSprite;

    /// <summary>
    /// 升级按钮数组
    /// </summary>
    public GameObject[] updateObj = new GameObject[8];

    /// <summary>
    /// Marker child under the hire button, found by path in Start. EmployButton hides it first, and
    /// JudgmentCashier shows it again only when the next hire is allowed.
    /// </summary>
    public GameObject addobj;
    /// <summary>
    /// Order matters here. addobj is looked up while the hire row is still active, because
    /// GameObject.Find returns only active objects and the hire row may be deactivated a few lines
    /// later. The rows are built by LoadItem before the button-state methods search for them by
    /// name.
    /// </summary>
    private void Start()
    {
        // Shows the saved hired count at once. Refresh, reached through LoadItem, writes the same
        // text again after the rows exist.
        CashierNumText.text = GameData.instance.CashierNum.ToString();
        addobj = GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ/GameObject").gameObject;
        // Content container that LoadItem and AddItem parent new rows to. It is resolved through
        // this object's own children with transform.Find, unlike the scene-wide GameObject.Find
        // lookups elsewhere, so destroying this object also removes the generated rows.
        contentRectTransform = transform.Find("Cashier_bg").Find("Scroll View").Find("Viewport").Find("content").GetComponent<RectTransform>();
        //搬入表格中的数据
        cashierNumMax = CashierData.cashierData.datalist[7].ID;
        //加载收银员数量
        LoadItem(GameData.instance.CashierNum);
        // Moves the hire row behind every generated cashier row. An index past the child count
        // places it last, so the new-hire entry stays at the bottom of the list.
        addItem.transform.SetSiblingIndex(9999);

        // Below the cap, shows the price of the next hire, chosen by the current count: with 3
        // cashiers, UpdateCostNum(3) gives 250000, which FormatChange formats for display. At the
        // cap, the whole hire row is hidden instead.
        if (GameData.instance.CashierNum != cashierNumMax)
        {
            EmployCostText.text = FormatChange.instance.NumberFormatChange(UpdateCostNum(GameData.instance.CashierNum).ToString());
        }
        else
        {
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid").SetActive(false);
        }
        //设置收银员数据
        JudgmentCashier();
        //聘用按钮状态
        EmployButton();
        // Sets every hired row's upgrade button from its grade and the current Cash. This needs
        // the employGrid rows that LoadItem created above.
        UpdateButtonState();
    }

    /// <summary>
    /// Shows the full-screen mask with two fixed colours only when MarketManager reports
    /// full-screen mode 2. In any other mode the panel opens without touching the mask, and Close
    /// hides it either way.
    /// </summary>
    public void OnEnable()
    {
        if (MarketManager.Instance.IsFullScreen != 2)
        {
            return;
        }
        FullScreenMaskManager.Instance.Show(new Color(0.011764706f, 0.6784314f, 0.6117647f, 1f), new Color(0.96862745f, 0.9764706f, 0.9843137f, 1f));
    }

    /// <summary>
    /// Polls every frame. Once MarketManager flags the new-city tutorial with value 1, it calls
    /// Close, which still returns without closing while the tutorial status is below 25.
    /// </summary>
    public void Update()
    {
        if (MarketManager.Instance.IsStartNewCityTeach == 1)
        {
            Close();
        }
    }
    /// <summary>
    /// Closes the panel. It clears the open-UI id, hides the mask, sets touch control, notifies the
    /// main menu task, plays the close sound and destroys this object. Tutorial statuses below 25
    /// make it do nothing.
    /// </summary>
    public void Close()
    {
        if (Teach.Instance.CurTeachStatus < 25)
        {
            return;
        }
        // Status 25 is the first status Close accepts. At that status the tutorial overlay is
        // closed together with the panel.
        if (Teach.Instance.CurTeachStatus == 25)
        {
            UI_Teach.Instance.Close();
        }
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        // IsCanControol is first set true and then reset to false unless the status is 49, 34 or
        // 40. For example, at status 30 touch control ends up off after the panel closes.
        if (Teach.Instance.CurTeachStatus != 49 && Teach.Instance.CurTeachStatus != 34 && Teach.Instance.CurTeachStatus != 40)
        {
            AndroidTouch.Instance.IsCanControol = false;
        }

        UI_MainMenu.Instance.Task1();
        Sound.Instance.PlayAudioByName("10");
        Destroy(gameObject);
    }

    /// <summary>
    /// Returns the price of hiring the next cashier, keyed by how many are already hired rather
    /// than by the new one's number: 1 hired gives 100, 2 gives 1000, 3 gives 250000, and so on up
    /// to 7. Parsing from strings keeps the large prices exact as BigInteger values.
    /// </summary>
    public System.Numerics.BigInteger UpdateCostNum(int curCashierNum)
    {
        if (curCashierNum == 1)
        {
            return System.Numerics.BigInteger.Parse("100");
        }
        else if (curCashierNum == 2)
        {
            return System.Numerics.BigInteger.Parse("1000");
        }
        else if (curCashierNum == 3)
        {
            return System.Numerics.BigInteger.Parse("250000");
        }
        else if (curCashierNum == 4)
        {
            return System.Numerics.BigInteger.Parse("100000000000");
        }
        else if (curCashierNum == 5)
        {
            return System.Numerics.BigInteger.Parse("10000000000000");
        }
        else if (curCashierNum == 6)
        {
            return System.Numerics.BigInteger.Parse("1000000000000000");
        }
        else if (curCashierNum == 7)
        {
            return System.Numerics.BigInteger.Parse("100000000000000000");
        }
        else
        {
            // Any other count, including 8, gives a price of 0. Start and AddItem hide the hire
            // row once the count reaches cashierNumMax.
            return System.Numerics.BigInteger.Parse("0");
        }
    }

    //聘用按钮状态
    public void EmployButton()
    {

        // The marker is hidden up front so that only JudgmentCashier can show it again. When cash
        // is short, it stays hidden.
        addobj.SetActive(false);
        // Cash is compared with the price for the current count, the same value AddItem charges.
        // For example, with 2 hired and Cash 999, 999 < 1000, so the hire button is disabled and
        // shows canNotEmploySprite.
        if (GameData.instance.Cash < UpdateCostNum(GameData.instance.CashierNum))
        {
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Button>().enabled = false;
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Image>().sprite = canNotEmploySprite;
            addobj.SetActive(false);
        }
        else
        {
            // With enough cash, the decision passes to JudgmentCashier, which also checks that the
            // required store section exists.
            JudgmentCashier();
        }
    }
    //判断收银员的解锁条件
    public void JudgmentCashier()
    {
        // Chooses the hire button's look from the hired count and GameData.instance.CounterNum.
        // With one cashier, the second is always offered. For counts 2 to 6, the next hire needs
        // CounterNum of at least 2, 3, 6, 7 and 8 respectively. When the requirement fails, the
        // button is disabled, a red message names the section to build, and the marker is hidden.
        if (GameData.instance.CashierNum == 1)
        {
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Button>().enabled = true;
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Image>().sprite = canEmploySprite;
            addobj.SetActive(true);
        }
        else if (GameData.instance.CashierNum == 2)
        {
            // Count 2 is the only branch that also checks Cash here. It blocks either on
            // CounterNum below 2 or on a hire price above Cash.
            if (GameData.instance.CounterNum < 2 || GameData.instance.Cash < UpdateCostNum(GameData.instance.CashierNum))
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Button>().enabled = false;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Image>().sprite = canNotEmploySprite;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/description").gameObject.GetComponent<Text>().text = "你需要先建造：水果专区";
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/description").gameObject.GetComponent<Text>().color = new Color32(205, 38, 38, 255);
                addobj.SetActive(false);
            }
            else
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Image>().sprite = canEmploySprite;
                addobj.SetActive(true);
            }
        }
        else if (GameData.instance.CashierNum == 3)
        {
            // Example: with 3 cashiers and CounterNum 2, 2 < 3, so the fourth hire is blocked with
            // the butcher-section message.
            if (GameData.instance.CounterNum < 3)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Button>().enabled = false;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Image>().sprite = canNotEmploySprite;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/description").gameObject.GetComponent<Text>().text = "你需要先建造：肉铺专区";
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/description").gameObject.GetComponent<Text>().color = new Color32(205, 38, 38, 255);
                addobj.SetActive(false);
            }
            else
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Image>().sprite = canEmploySprite;
                addobj.SetActive(true);
            }
        }
        else if (GameData.instance.CashierNum == 4)
        {
            // The threshold jumps from 3 to 6 here. Hiring the fifth cashier needs CounterNum of
            // at least 6, and the message names the cosmetics section.
            if (GameData.instance.CounterNum < 6)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Button>().enabled = false;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Image>().sprite = canNotEmploySprite;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/description").gameObject.GetComponent<Text>().text = "你需要先建造：化妆品专区";
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/description").gameObject.GetComponent<Text>().color = new Color32(205, 38, 38, 255);
                addobj.SetActive(false);
            }
            else
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Image>().sprite = canEmploySprite;
                addobj.SetActive(true);
            }
        }
        else if (GameData.instance.CashierNum == 5)
        {
            if (GameData.instance.CounterNum < 7)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Button>().enabled = false;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Image>().sprite = canNotEmploySprite;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/description").gameObject.GetComponent<Text>().text = "你需要先建造：服饰专区";
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/description").gameObject.GetComponent<Text>().color = new Color32(205, 38, 38, 255);
                addobj.SetActive(false);
            }
            else
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Image>().sprite = canEmploySprite;
                addobj.SetActive(true);
            }
        }
        else if (GameData.instance.CashierNum == 6)
        {
            // This is the last step with a section requirement. With 6 hired, a seventh needs
            // CounterNum of at least 8, and the message names the electronics section.
            if (GameData.instance.CounterNum < 8)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Button>().enabled = false;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Image>().sprite = canNotEmploySprite;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/description").gameObject.GetComponent<Text>().text = "你需要先建造：电子设备专区";
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/description").gameObject.GetComponent<Text>().color = new Color32(205, 38, 38, 255);
                addobj.SetActive(false);
            }
            else
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Image>().sprite = canEmploySprite;
                addobj.SetActive(true);
            }
        }
        else if (GameData.instance.CashierNum == 7)
        {
            // At 7 hired there is no section requirement: the button is enabled and the marker
            // shown, while the cash check stays with EmployButton and AddItem. Counts of 8 or more
            // match no branch, so the button keeps its current state.
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Button>().enabled = true;
            addobj.SetActive(true);
        }
    }

    public void SetAddItemLayer()
    {
    }

    /// <summary>
    /// Returns the upgrade price of the cashier whose row holds the selected button. The slot comes
    /// from the last character of that button's parent name, so it must be called during a click on
    /// a button directly inside an employGrid row. For example, parent employGrid3 gives '3', so
    /// num is 4 and case 3 is used. Only one character is read, which covers slots 0 to 7.
    /// </summary>
    public BigInteger UpdateCashierFormula(int curCashierNum)
    {
        int num = int.Parse(EventSystem.current.currentSelectedGameObject.transform.parent.name.Substring(EventSystem.current.currentSelectedGameObject.transform.parent.name.Length - 1, 1)) + int.Parse("1");
        // num is the slot plus 1, and the switch subtracts 1 again, so each case label equals the
        // slot index and reads that slot's CashierGrade entry.
        switch (num - 1)
        {
            case 0:
                // Shared discount factor: each count in epicTimes[16] cuts the base by 2%. A value
                // of 3, for example, gives 5 × 0.94 = 4.7 for slots 0 and 1.
                BigDecimal basePrice0 = 5f * (1 - GameData.instance.epicTimes[16] * 0.02f);
                // The price grows geometrically from grade 1. Grade 1 uses 1.6^0 = 1, so the cost
                // is just the base; grade 3 gives 5 × 2.56 = 12.8.
                BigDecimal growth0 = BigDecimal.Pow(1.6f, GameData.instance.CashierGrade[0] - 1);
                // GetWholePart keeps the integer part, so 12.8 is charged and shown as 12. The
                // bases are float literals converted to BigDecimal, so large exponents carry float
                // rounding into the result.
                return (basePrice0 * growth0).GetWholePart();
            case 1:
                BigDecimal basePrice1 = 5f * (1 - GameData.instance.epicTimes[16] * 0.02f);
                BigDecimal growth1 = BigDecimal.Pow(1.6f, GameData.instance.CashierGrade[1] - 1);
                return (basePrice1 * growth1).GetWholePart();
            case 2:
                BigDecimal basePrice2 = 15f * (1 - GameData.instance.epicTimes[16] * 0.02f);
                BigDecimal growth2 = BigDecimal.Pow(1.9f, (GameData.instance.CashierGrade[2] - 1));
                return (basePrice2 * growth2).GetWholePart();

            // Slot 3 uses an integer base of 2, so its price doubles each grade: with no discount
            // it is 250 at grade 1, 500 at grade 2 and 1000 at grade 3.
            case 3:
                BigDecimal basePrice3 = 250f * (1 - GameData.instance.epicTimes[16] * 0.02f);
                BigDecimal growth3 = BigDecimal.Pow(2, (GameData.instance.CashierGrade[3] - 1));
                return (basePrice3 * growth3).GetWholePart();

            case 4:
                BigDecimal basePrice4 = 1200f * (1 - GameData.instance.epicTimes[16] * 0.02f);
                BigDecimal growth4 = BigDecimal.Pow(2.1f, (GameData.instance.CashierGrade[4] - 1));
                return (basePrice4 * growth4).GetWholePart();

            case 5:
                BigDecimal basePrice5 = 2500f * (1 - GameData.instance.epicTimes[16] * 0.02f);
                BigDecimal growth5 = BigDecimal.Pow(2.15f, (GameData.instance.CashierGrade[5] - 1));
                return (basePrice5 * growth5).GetWholePart();
            case 6:
                BigDecimal basePrice6 = 10000f * (1 - GameData.instance.epicTimes[16] * 0.02f);
                BigDecimal growth6 = BigDecimal.Pow(2.2f, (GameData.instance.CashierGrade[6] - 1));
                return (basePrice6 * growth6).GetWholePart();
            // Slot 7 reuses slot 6's base of 10000 and growth of 2.2, so the last two cashiers
            // cost the same at equal grades.
            case 7:
                BigDecimal basePrice7 = 10000f * (1 - GameData.instance.epicTimes[16] * 0.02f);
                BigDecimal growth7 = BigDecimal.Pow(2.2f, (GameData.instance.CashierGrade[7] - 1));
                return (basePrice7 * growth7).GetWholePart();
            default:
                return BigInteger.Parse("test");
        }
    }

    /// <summary>
    /// Uses the same price table as UpdateCashierFormula, but takes the slot from the argument
    /// (slot + 1) instead of the selected UI object, so it also works outside a click.
    /// UpdateButtonState passes 1 + i for each row. Example: updateCostShow(3) with CashierGrade[2]
    /// = 2 and no discount gives 15 × 1.9 = 28.5, which becomes 28.
    /// </summary>
    public BigInteger updateCostShow(int cashierNum)
    {
        switch (cashierNum - 1)
        {
            case 0:
                BigDecimal basePrice0 = 5f * (1 - GameData.instance.epicTimes[16] * 0.02f);
                BigDecimal growth0 = BigDecimal.Pow(1.6f, GameData.instance.CashierGrade[0] - 1);
                return (basePrice0 * growth0).GetWholePart();
            case 1:
                BigDecimal basePrice1 = 5f * (1 - GameData.instance.epicTimes[16] * 0.02f);
                BigDecimal growth1 = BigDecimal.Pow(1.6f, GameData.instance.CashierGrade[1] - 1);
                return (basePrice1 * growth1).GetWholePart();
            case 2:
                BigDecimal basePrice2 = 15f * (1 - GameData.instance.epicTimes[16] * 0.02f);
                BigDecimal growth2 = BigDecimal.Pow(1.9f, (GameData.instance.CashierGrade[2] - 1));
                return (basePrice2 * growth2).GetWholePart();

            case 3:
                BigDecimal basePrice3 = 250f * (1 - GameData.instance.epicTimes[16] * 0.02f);
                BigDecimal growth3 = BigDecimal.Pow(2, (GameData.instance.CashierGrade[3] - 1));
                return (basePrice3 * growth3).GetWholePart();

            case 4:
                BigDecimal basePrice4 = 1200f * (1 - GameData.instance.epicTimes[16] * 0.02f);
                BigDecimal growth4 = BigDecimal.Pow(2.1f, (GameData.instance.CashierGrade[4] - 1));
                return (basePrice4 * growth4).GetWholePart();

            case 5:
                BigDecimal basePrice5 = 2500f * (1 - GameData.instance.epicTimes[16] * 0.02f);
                BigDecimal growth5 = BigDecimal.Pow(2.15f, (GameData.instance.CashierGrade[5] - 1));
                return (basePrice5 * growth5).GetWholePart();
            case 6:
                BigDecimal basePrice6 = 10000f * (1 - GameData.instance.epicTimes[16] * 0.02f);
                BigDecimal growth6 = BigDecimal.Pow(2.2f, (GameData.instance.CashierGrade[6] - 1));
                return (basePrice6 * growth6).GetWholePart();
            case 7:
                BigDecimal basePrice7 = 10000f * (1 - GameData.instance.epicTimes[16] * 0.02f);
                BigDecimal growth7 = BigDecimal.Pow(2.2f, (GameData.instance.CashierGrade[7] - 1));
                return (basePrice7 * growth7).GetWholePart();
            default:
                return BigInteger.Parse("test");
        }
    }

    /// <summary>
    /// 升级按钮状态
    /// </summary>
    public void UpdateButtonState()
    {
        // Each hired row is first reset to the disabled look, then re-enabled only if its grade is
        // below 50 and Cash covers updateCostShow for that row. This way a row never keeps an
        // enabled state from an earlier pass. Rows are found by the employGrid names that LoadItem
        // and AddItem assign.
        for (int i = 0; i < GameData.instance.CashierNum; i++)
        {
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid" + i + "/bt_update").GetComponent<Image>().sprite = canNotSprite;
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid" + i + "/bt_update").GetComponent<ChangAn>().enabled = false;
            // Caches each row's marker child in updateObj by slot. The array has 8 entries,
            // matching the most rows this loop visits.
            updateObj[i] = GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid" + i + "/bt_update/GameObject").gameObject;
            updateObj[i].SetActive(false);
            // Example: CashierGrade[0] = 3 with no discount gives a price of 12. Cash 12 passes
            // because the test is >=, while Cash 11 leaves the button disabled. Grade 50 is never
            // enabled, whatever the Cash.
            if (GameData.instance.CashierGrade[i] < 50 && GameData.instance.Cash >= updateCostShow(1 + i))
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid" + i + "/bt_update").GetComponent<Image>().sprite = canUpdateSprite;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid" + i + "/bt_update").GetComponent<ChangAn>().enabled = true;
                updateObj[i].SetActive(true);
            }

        }

    }

    //升级收银员
    public void UpdateCashier(int curCashierNum)
    {
        // Click handler for an upgrade button; tutorial statuses below 26 ignore it. The row to
        // upgrade is identified from the selected object's parent name.
        if (Teach.Instance.CurTeachStatus < 26)
        {
            return;
        }
        // Nothing happens when no UI object is selected or when the selection sits in the hire
        // row. Only clicks inside an employGrid row reach UpdateGrade.
        if (EventSystem.current.currentSelectedGameObject != null &&
            EventSystem.current.currentSelectedGameObject.transform.parent.name != "addEmployGrid")
        {
            // Finds the row again by that parent name under content and passes its bt_update
            // child. UpdateGrade then switches on that child's parent name.
            UpdateGrade(GameObject.Find("Cashier_bg/Scroll View/Viewport/content/" + EventSystem.current.currentSelectedGameObject.transform.parent.name).transform.Find("bt_update").gameObject);
        }
    }

    /// <summary>
    /// Writes the new price and grade into row i right after an upgrade. Both values are read
    /// through the selected button's parent name, so this must run inside the same click. The price
    /// is written unformatted here; Refresh, called at the end of UpdateGrade, replaces it with the
    /// formatted text or 已满级.
    /// </summary>
    public void DataChange(int i)
    {
        GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid" + i).transform.Find("bt_update/costText").GetComponent<Text>().text = UpdateCashierFormula(int.Parse(EventSystem.current.currentSelectedGameObject.transform.parent.name.Substring(EventSystem.current.currentSelectedGameObject.transform.parent.name.Length - 1, 1)) + int.Parse("1")).ToString();
        // Uses the same last-character step to index CashierGrade. For example, parent employGrid2
        // reads CashierGrade[2], which UpdateGrade has just raised.
        GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid" + i).transform.Find("cashierEmploy/grade").GetComponent<Text>().text = GameData.instance.CashierGrade[int.Parse(EventSystem.current.currentSelectedGameObject.transform.parent.name.Substring(EventSystem.current.currentSelectedGameObject.transform.parent.name.Length - 1, 1))].ToString();
    }
    /// <summary>
    /// Upgrades one cashier, chosen by the name of obj's parent (employGrid0 to employGrid7). For a
    /// slot below grade 50 with enough Cash, it passes the price to AddCash, plays the sound,
    /// raises the grade, updates the row through DataChange and sends CheckerManager the slot and
    /// new grade. The row's per-minute text is rewritten whether or not the purchase happened.
    /// Afterwards all buttons and texts are redrawn and the cashier state is written.
    /// </summary>
    public void UpdateGrade(GameObject obj)
    {
        switch (obj.transform.parent.name)
        {
            case "employGrid0":
                if (GameData.instance.CashierGrade[0] < 50)
                {
                    // The price is computed once for the check and again for the charge. Both
                    // calls read the same selection and the same grade, so they give the same
                    // value.
                    if (GameData.instance.Cash >= UpdateCashierFormula(1))
                    {
                        GameData.instance.AddCash(-UpdateCashierFormula(1));
                        Sound.Instance.PlayAudioByName("8");
                        // The grade rises after the charge, so the charge uses the old grade's
                        // price. Slot 0 at grade 1 costs 5 and then becomes grade 2, whose next
                        // price is 8.
                        GameData.instance.CashierGrade[0]++;
                        DataChange(0);
                        CheckerManager.Instance.UpdateChecker(0, GameData.instance.CashierGrade[0]);
                    }

                    // Per-minute rate for slots 0 and 1: 5 at grade 1, plus 0.1 per extra grade,
                    // with that increase scaled by 1 + 5% per count in epicTimes[13]. For example,
                    // grade 11 with epicTimes[13] = 2 gives 5 + 0.1 × 10 × 1.1 = 6.1. Float
                    // arithmetic can print extra digits.
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/perMinText").GetComponent<Text>().text = (5 + 0.1f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
                    // Only slot 0 switches its price text to 已满级 in the same click that its grade
                    // reaches 50. For the other slots, Refresh below writes it.
                    if (GameData.instance.CashierGrade[0] == 50)
                    {
                        GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = "已满级";
                    }

                }
                else if (GameData.instance.CashierGrade[0] >= 50)
                {
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = "已满级";

                }
                break;
            case "employGrid1":
                if (GameData.instance.CashierGrade[1] < 50)
                {
                    if (GameData.instance.Cash >= UpdateCashierFormula(2))
                    {
                        GameData.instance.AddCash(-UpdateCashierFormula(2));
                        Sound.Instance.PlayAudioByName("8");
                        GameData.instance.CashierGrade[1]++;
                        DataChange(1);
                        CheckerManager.Instance.UpdateChecker(1, GameData.instance.CashierGrade[1]);
                    }

                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/perMinText").GetComponent<Text>().text = (5 + 0.1f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();

                }
                else
                {
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = "已满级";
                }
                break;
            case "employGrid2":
                if (GameData.instance.CashierGrade[2] < 50)
                {
                    if (GameData.instance.Cash >= UpdateCashierFormula(3))
                    {
                        GameData.instance.AddCash(-UpdateCashierFormula(3));
                        Sound.Instance.PlayAudioByName("8");
                        GameData.instance.CashierGrade[2]++;
                        DataChange(2);
                        CheckerManager.Instance.UpdateChecker(2, GameData.instance.CashierGrade[2]);
                    }
                    // Slot 2 starts at 7 per minute and gains 0.14 per grade. In every slot the
                    // step is 2% of the base: 0.1/5, 0.14/7, 0.16/8, 0.2/10, 0.24/12 and 0.28/14.
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/perMinText").GetComponent<Text>().text = (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();

                }
                else
                {
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = "已满级";
                }
                break;
            case "employGrid3":
                if (GameData.instance.CashierGrade[3] < 50)
                {

                    canClick = true;
                    if (GameData.instance.Cash >= UpdateCashierFormula(4))
                    {
                        GameData.instance.AddCash(-UpdateCashierFormula(4));
                        Sound.Instance.PlayAudioByName("8");
                        GameData.instance.CashierGrade[3]++;
                        DataChange(3);
                        CheckerManager.Instance.UpdateChecker(3, GameData.instance.CashierGrade[3]);
                    }

                    // Slot 3 example: grade 26 with no bonus gives 8 + 0.16 × 25 = 12 per minute.
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/perMinText").GetComponent<Text>().text = (8 + 0.16f * (GameData.instance.CashierGrade[3] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
                }
                else
                {
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/bt_update/costText").GetComponent<Text>().text = "已满级";
                }
                break;
            case "employGrid4":
                if (GameData.instance.CashierGrade[4] < 50)
                {
                    if (GameData.instance.Cash >= UpdateCashierFormula(5))
                    {
                        GameData.instance.AddCash(-UpdateCashierFormula(5));
                        Sound.Instance.PlayAudioByName("8");
                        GameData.instance.CashierGrade[4]++;
                        DataChange(4);
                        CheckerManager.Instance.UpdateChecker(4, GameData.instance.CashierGrade[4]);
                    }
                    // Slot 4 example: grade 11 with no bonus gives 10 + 0.2 × 10 = 12 per minute.
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/perMinText").GetComponent<Text>().text = (10 + 0.2f * (GameData.instance.CashierGrade[4] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();

                }
                else
                {
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/bt_update/costText").GetComponent<Text>().text = "已满级";
                }
                break;
            case "employGrid5":
                if (GameData.instance.CashierGrade[5] < 50)
                {
                    if (GameData.instance.Cash >= UpdateCashierFormula(6))
                    {
                        GameData.instance.AddCash(-UpdateCashierFormula(6));
                        Sound.Instance.PlayAudioByName("8");
                        GameData.instance.CashierGrade[5]++;
                        DataChange(5);
                        CheckerManager.Instance.UpdateChecker(5, GameData.instance.CashierGrade[5]);
                    }
                    // Slot 5 example: grade 6 with no bonus gives 12 + 0.24 × 5 = 13.2 per minute.
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/perMinText").GetComponent<Text>().text = (12 + 0.24f * (GameData.instance.CashierGrade[5] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();

                }
                else
                {
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/bt_update/costText").GetComponent<Text>().text = "已满级";
                }
                break;
            case "employGrid6":
                if (GameData.instance.CashierGrade[6] < 50)
                {
                    if (GameData.instance.Cash >= UpdateCashierFormula(7))
                    {
                        GameData.instance.AddCash(-UpdateCashierFormula(7));
                        Sound.Instance.PlayAudioByName("8");
                        GameData.instance.CashierGrade[6]++;
                        DataChange(6);
                        CheckerManager.Instance.UpdateChecker(6, GameData.instance.CashierGrade[6]);
                    }
                    // Slot 6 uses base 14 and step 0.28, the same constants slot 7 uses below.
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid6/perMinText").GetComponent<Text>().text = (14 + 0.28f * (GameData.instance.CashierGrade[6] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();

                }
                else
                {
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid6/bt_update/costText").GetComponent<Text>().text = "已满级";
                }
                break;
            // Slot 7 is the only branch that also rewrites its row's queue length during an
            // upgrade.
            case "employGrid7":
                if (GameData.instance.CashierGrade[7] < 50)
                {
                    if (GameData.instance.Cash >= UpdateCashierFormula(8))
                    {
                        GameData.instance.AddCash(-UpdateCashierFormula(8));
                        Sound.Instance.PlayAudioByName("8");
                        GameData.instance.CashierGrade[7]++;
                        DataChange(7);
                        CheckerManager.Instance.UpdateChecker(7, GameData.instance.CashierGrade[7]);
                    }
                    else
                    {
                        GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid7/bt_update/costText").GetComponent<Text>().text = "已满级";
                    }
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid7/perMinText").GetComponent<Text>().text = (14 + 0.28f * (GameData.instance.CashierGrade[7] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid7/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(7).ToString();

                }
                else
                {
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid7/bt_update/costText").GetComponent<Text>().text = "已满级";
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid7/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(7).ToString();
                }
                break;
        }
        // The closing steps run in order: UpdateButtonState re-evaluates every upgrade button
        // against the current Cash, Refresh redraws prices, rates and totals, and WriteCashiers
        // stores the grades. Refresh also calls UpdateButtonState and WriteCashiers itself, so
        // each runs twice per click.
        UpdateButtonState();
        Refresh();
        GameData.instance.WriteCashiers();
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    public void Refresh()
    {
        // Redraws everything that depends on grades. For each hired slot it writes the formatted
        // upgrade price (or 已满级 at grade 50), the per-minute rate and CheckerManager's queue
        // length, plus the summed rate in Cashier_bg/Serverd. Each branch repeats the price
        // formulas of UpdateCashierFormula and the rate formulas of UpdateGrade for slots 0 to
        // CashierNum − 1, so a change to any formula must be made in all of these places.
        if (GameData.instance.CashierNum == 1)
        {
            // This price matches case 0 of UpdateCashierFormula. It is formatted with
            // FormatChange, unlike the unformatted text DataChange writes.
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, GameData.instance.CashierGrade[0] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[0] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/perMinText").GetComponent<Text>().text = (5 + 0.1f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            // With one cashier, the total in Serverd equals that cashier's rate, for example 5 at
            // grade 1.
            GameObject.Find("Cashier_bg/Serverd").GetComponent<Text>().text = (5 + 0.1f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            // The queue length comes from CheckerManager as an integer string. The waiting total
            // at the end of this method parses these texts back.
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(0).ToString();
        }
        else if (GameData.instance.CashierNum == 2)
        {
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, GameData.instance.CashierGrade[0] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[0] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, GameData.instance.CashierGrade[1] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[1] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/perMinText").GetComponent<Text>().text = (5 + 0.1f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/perMinText").GetComponent<Text>().text = (5 + 0.1f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            // The total is the sum of the per-slot rates. For example, grades 1 and 11 with no
            // bonus give 5 + 6 = 11.
            GameObject.Find("Cashier_bg/Serverd").GetComponent<Text>().text = ((5 + 0.1f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (5 + 0.1f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f))).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(0).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(1).ToString();
        }
        else if (GameData.instance.CashierNum == 3)
        {
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, GameData.instance.CashierGrade[0] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[0] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, GameData.instance.CashierGrade[1] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[1] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((15 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.9f, GameData.instance.CashierGrade[2] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[2] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/perMinText").GetComponent<Text>().text = (5 + 0.1f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/perMinText").GetComponent<Text>().text = (5 + 0.1f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/perMinText").GetComponent<Text>().text = (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Serverd").GetComponent<Text>().text = ((5 + 0.1f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (5 + 0.1f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f))).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(0).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(1).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(2).ToString();
        }
        else if (GameData.instance.CashierNum == 4)
        {
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, GameData.instance.CashierGrade[0] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[0] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, GameData.instance.CashierGrade[1] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[1] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((15 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.9f, GameData.instance.CashierGrade[2] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[2] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((250 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2, GameData.instance.CashierGrade[3] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[3] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/perMinText").GetComponent<Text>().text = (5 + 0.1f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/perMinText").GetComponent<Text>().text = (5 + 0.1f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/perMinText").GetComponent<Text>().text = (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/perMinText").GetComponent<Text>().text = (8 + 0.16f * (GameData.instance.CashierGrade[3] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Serverd").GetComponent<Text>().text = ((5 + 0.1f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (5 + 0.1f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (8 + 0.16f * (GameData.instance.CashierGrade[3] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f))).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(0).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(1).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(2).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(3).ToString();
        }
        else if (GameData.instance.CashierNum == 5)
        {
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, GameData.instance.CashierGrade[0] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[0] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, GameData.instance.CashierGrade[1] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[1] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((15 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.9f, GameData.instance.CashierGrade[2] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[2] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((250 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2, GameData.instance.CashierGrade[3] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[3] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((1200 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.1f, GameData.instance.CashierGrade[4] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[4] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/perMinText").GetComponent<Text>().text = (5 + 0.1f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/perMinText").GetComponent<Text>().text = (5 + 0.1f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/perMinText").GetComponent<Text>().text = (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/perMinText").GetComponent<Text>().text = (8 + 0.16f * (GameData.instance.CashierGrade[3] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/perMinText").GetComponent<Text>().text = (10 + 0.2f * (GameData.instance.CashierGrade[4] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Serverd").GetComponent<Text>().text = ((5 + 0.1f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (5 + 0.1f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (8 + 0.16f * (GameData.instance.CashierGrade[3] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (10 + 0.2f * (GameData.instance.CashierGrade[4] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f))).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(0).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(1).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(2).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(3).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(4).ToString();
        }
        else if (GameData.instance.CashierNum == 6)
        {
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, GameData.instance.CashierGrade[0] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[0] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, GameData.instance.CashierGrade[1] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[1] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((15 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.9f, GameData.instance.CashierGrade[2] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[2] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((250 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2, GameData.instance.CashierGrade[3] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[3] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((1200 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.1f, GameData.instance.CashierGrade[4] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[4] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((2500 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.15f, GameData.instance.CashierGrade[5] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[5] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/perMinText").GetComponent<Text>().text = (5 + 0.1f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/perMinText").GetComponent<Text>().text = (5 + 0.1f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/perMinText").GetComponent<Text>().text = (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/perMinText").GetComponent<Text>().text = (8 + 0.16f * (GameData.instance.CashierGrade[3] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/perMinText").GetComponent<Text>().text = (10 + 0.2f * (GameData.instance.CashierGrade[4] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/perMinText").GetComponent<Text>().text = (12 + 0.24f * (GameData.instance.CashierGrade[5] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Serverd").GetComponent<Text>().text = ((5 + 0.1f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (5 + 0.1f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (8 + 0.16f * (GameData.instance.CashierGrade[3] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (10 + 0.2f * (GameData.instance.CashierGrade[4] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (12 + 0.24f * (GameData.instance.CashierGrade[5] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f))).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(0).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(1).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(2).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(3).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(4).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(5).ToString();

        }
        else if (GameData.instance.CashierNum == 7)
        {
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, GameData.instance.CashierGrade[0] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[0] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, GameData.instance.CashierGrade[1] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[1] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((15 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.9f, GameData.instance.CashierGrade[2] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[2] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((250 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2, GameData.instance.CashierGrade[3] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[3] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((1200 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.1f, GameData.instance.CashierGrade[4] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[4] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((2500 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.15f, GameData.instance.CashierGrade[5] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[5] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid6/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((10000 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.2f, GameData.instance.CashierGrade[6] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[6] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid6/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/perMinText").GetComponent<Text>().text = (5 + 0.1f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/perMinText").GetComponent<Text>().text = (5 + 0.1f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/perMinText").GetComponent<Text>().text = (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/perMinText").GetComponent<Text>().text = (8 + 0.16f * (GameData.instance.CashierGrade[3] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/perMinText").GetComponent<Text>().text = (10 + 0.2f * (GameData.instance.CashierGrade[4] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/perMinText").GetComponent<Text>().text = (12 + 0.24f * (GameData.instance.CashierGrade[5] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid6/perMinText").GetComponent<Text>().text = (14 + 0.28f * (GameData.instance.CashierGrade[6] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Serverd").GetComponent<Text>().text = ((5 + 0.1f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (5 + 0.1f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (8 + 0.16f * (GameData.instance.CashierGrade[3] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (10 + 0.2f * (GameData.instance.CashierGrade[4] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (12 + 0.24f * (GameData.instance.CashierGrade[5] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (14 + 0.28f * (GameData.instance.CashierGrade[6] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f))).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(0).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(1).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(2).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(3).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(4).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(5).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid6/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(6).ToString();
        }
        else if (GameData.instance.CashierNum == 8)
        {
            // With eight cashiers every slot is drawn, and slot 7 uses the same price and rate
            // constants as slot 6.
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, GameData.instance.CashierGrade[0] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[0] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, GameData.instance.CashierGrade[1] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[1] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((15 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.9f, GameData.instance.CashierGrade[2] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[2] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((250 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2, GameData.instance.CashierGrade[3] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[3] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((1200 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.1f, GameData.instance.CashierGrade[4] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[4] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((2500 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.15f, GameData.instance.CashierGrade[5] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[5] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid6/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((10000 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.2f, GameData.instance.CashierGrade[6] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[6] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid6/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid7/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((10000 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.2f, GameData.instance.CashierGrade[7] - 1)).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[7] == 50)
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid7/bt_update/costText").GetComponent<Text>().text = "已满级";
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/perMinText").GetComponent<Text>().text = (5 + 0.1f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/perMinText").GetComponent<Text>().text = (5 + 0.1f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/perMinText").GetComponent<Text>().text = (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/perMinText").GetComponent<Text>().text = (8 + 0.16f * (GameData.instance.CashierGrade[3] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/perMinText").GetComponent<Text>().text = (10 + 0.2f * (GameData.instance.CashierGrade[4] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/perMinText").GetComponent<Text>().text = (12 + 0.24f * (GameData.instance.CashierGrade[5] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid6/perMinText").GetComponent<Text>().text = (14 + 0.28f * (GameData.instance.CashierGrade[6] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid7/perMinText").GetComponent<Text>().text = (14 + 0.28f * (GameData.instance.CashierGrade[7] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            // Full eight-slot total: at grade 1 everywhere with no bonus, 5 + 5 + 7 + 8 + 10 + 12
            // + 14 + 14 = 75 per minute.
            GameObject.Find("Cashier_bg/Serverd").GetComponent<Text>().text = ((5 + 0.1f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (5 + 0.1f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (8 + 0.16f * (GameData.instance.CashierGrade[3] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (10 + 0.2f * (GameData.instance.CashierGrade[4] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (12 + 0.24f * (GameData.instance.CashierGrade[5] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (14 + 0.28f * (GameData.instance.CashierGrade[6] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (14 + 0.28f * (GameData.instance.CashierGrade[7] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f))).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(0).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(1).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(2).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(3).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(4).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(5).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid6/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(6).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid7/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(7).ToString();
        }

        // A count outside 1 to 8 skips every branch above, so only this count text, the buttons
        // and the waiting total are updated.
        CashierNumText.text = GameData.instance.CashierNum.ToString();
        UpdateButtonState();

        //循环计算等待队列
        waitedNum = 0;
        // The waiting total is rebuilt from zero on each call by parsing the waitNum texts just
        // written, so those texts must hold plain integers. For example, queues of 2, 0 and 3 give
        // 5.
        for (int i = 0; i < GameData.instance.CashierNum; i++)
        {
            waitedNum = waitedNum + int.Parse(GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid" + i + "/waitNum").GetComponent<Text>().text);
            // WaitNumText is written inside the loop, so with no hired cashiers it keeps its
            // previous text.
            WaitNumText.text = waitedNum.ToString();
        }

        // Saves the cashier state on every redraw, including the one LoadItem triggers while the
        // panel opens.
        GameData.instance.WriteCashiers();
    }




    /// <summary>
    /// 生成解锁收银员
    /// </summary>
    public void LoadItem(int curCashierNum)
    {
        // Builds one row per hired cashier from cashierPreb, taking the count from
        // GameData.instance.CashierNum. Each row's name, employGrid followed by its slot, is the
        // key that every later GameObject.Find and parent-name switch relies on. Refresh runs at
        // the end, so the new rows get prices, rates and queues at once.
        for (int i = 0; i < GameData.instance.CashierNum; i++)
        {
            Transform trans = Instantiate(cashierPreb).transform;
            // SetParent keeps the world transform by default, so position, rotation and scale are
            // reset afterwards to place the row correctly under the layout content.
            trans.SetParent(contentRectTransform);
            trans.localPosition = Vector3.zero;
            trans.localRotation = Quaternion.identity;
            trans.localScale = Vector3.one;
            trans.name = "employGrid" + i;
            //初始化收银员数据
            trans.Find("cashierEmploy/grade").GetComponent<Text>().text = GameData.instance.CashierGrade[i].ToString();
            // The serial number shown is one-based: slot 0 displays 1 and slot 7 displays 8.
            trans.Find("cashierEmploy/serialNumber").GetComponent<Text>().text = (i + 1).ToString();
            // Rows go after the first two children of content, in slot order: slot 0 at index 2,
            // slot 1 at index 3, and so on.
            trans.SetSiblingIndex(2 + i);
        }
        Refresh();
    }

    /// <summary>
    /// Returns a per-minute rate chosen by GameData.instance.CashierNum: with N hired, it gives the
    /// rate of slot N − 1, the most recently hired cashier, using the same constants as Refresh.
    /// For example, with 3 hired and CashierGrade[2] = 1 it returns 7. A count outside 1 to 8 gives
    /// 0.
    /// </summary>
    public float ServerdNum(int curCashieNum)
    {
        switch (GameData.instance.CashierNum)
        {
            case 1:
                return (5 + 0.1f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f));

            case 2:
                return (5 + 0.1f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f));

            case 3:
                return (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f));

            case 4:
                return (8 + 0.16f * (GameData.instance.CashierGrade[3] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f));

            case 5:
                return (10 + 0.2f * (GameData.instance.CashierGrade[4] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f));

            case 6:
                return (12 + 0.24f * (GameData.instance.CashierGrade[5] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f));

            case 7:
                return (14 + 0.28f * (GameData.instance.CashierGrade[6] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f));

            case 8:
                return (14 + 0.28f * (GameData.instance.CashierGrade[7] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f));

            default:
                return 0;
        }
    }

    /// <summary>
    /// Hire click handler. It refreshes the hire button state, applies the tutorial gates, stops at
    /// the store-level cap, charges the hire price and raises CashierNum. It then creates the new
    /// row, adds a checker in CheckerManager, redraws and saves. If Cash is short, it only disables
    /// the hire button.
    /// </summary>
    public void AddItem()
    {
        EmployButton();
        JudgmentCashier();

        // Tutorial gate: status 24 closes the tutorial overlay and continues, other statuses below
        // 26 return, 27 and 28 also return, and 26 or 29 and above proceed.
        if (Teach.Instance.CurTeachStatus == 24)
        {
            UI_Teach.Instance.Close();
        }
        else if (Teach.Instance.CurTeachStatus < 26)
        {
            return;
        }
        if (Teach.Instance.CurTeachStatus == 28 || Teach.Instance.CurTeachStatus == 27)
        {
            return;
        }

        // Store-level cap: hiring stops when CashierNum equals CurMarketlv + 2. For example, at
        // market level 1 no more than 3 cashiers can be hired.
        if (GameData.instance.CashierNum == GameData.Instance.CurMarketlv + 2)
        {
            return;
        }
        // The price is looked up by the count before the increment, matching the hire price shown:
        // with 1 hired, the second costs 100.
        if (GameData.instance.Cash >= UpdateCostNum(GameData.instance.CashierNum))
        {
            Sound.Instance.PlayAudioByName("8");
            GameData.instance.AddCash(-UpdateCostNum(GameData.instance.CashierNum));
            // The count is raised before the row is built, so the code below uses the new count N:
            // the row is named employGrid(N − 1) and numbered N.
            GameData.instance.CashierNum++;
            // Re-evaluates the hire button against the next price now that CashierNum has changed.
            EmployButton();

        }
        else
        {
            // When cash is short, the hire button's Button component is disabled and the method
            // ends without creating a row.
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Button>().enabled = false;
            return;
        }

        // Row creation repeats LoadItem's steps for the single new slot, including resetting the
        // local transform after SetParent.
        Transform trans = Instantiate(cashierPreb).transform;
        trans.SetParent(contentRectTransform);
        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.identity;
        trans.localScale = Vector3.one;
        trans.name = "employGrid" + (GameData.instance.CashierNum - 1);
        trans.Find("cashierEmploy/serialNumber").GetComponent<Text>().text = GameData.instance.CashierNum.ToString();
        // The sibling index is 2 plus the new count. The hire row is moved behind it again a few
        // lines below.
        trans.SetSiblingIndex(2 + GameData.instance.CashierNum);
        // One checker is added to CheckerManager per hire. Refresh below then reads the new slot's
        // queue with CheckerQueueNum.
        CheckerManager.Instance.AddChecker();
        CashierNumText.text = GameData.instance.CashierNum.ToString();
        // Called while the hire button is still selected. Its parent is addEmployGrid, so
        // UpdateCashier's parent-name check keeps this call from upgrading any row.
        UpdateCashier(GameData.instance.CashierNum);
        // Refresh now includes the new row, so its price, rate and queue appear at once and the
        // totals grow by its rate.
        Refresh();


        // Shows the price of the following hire. For example, after going from 2 to 3 cashiers it
        // shows 250000.
        EmployCostText.text = FormatChange.instance.NumberFormatChange(UpdateCostNum(GameData.instance.CashierNum).ToString());
        addItem.transform.SetSiblingIndex(9999);
        // The unlock check and the upgrade buttons run again with the new count and Cash, so the
        // hire row shows the next section requirement, and then the cash check, as in Start.
        JudgmentCashier();
        EmployButton();
        UpdateButtonState();
        GameData.instance.WriteCashiers();
        // Once the new count reaches cashierNumMax, the hire row is deactivated, as Start does
        // when the panel opens at the cap.
        if (GameData.instance.CashierNum == cashierNumMax)
        {
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid").SetActive(false);
        }

    }

}
