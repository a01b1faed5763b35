/*
 * Loads the appliance tier table from a JSON file under streamingAssets into a list of
 * ElectricAppliance entries, then derives upgrade cost and profit for the item that uses GameData
 * slot 7. Awake publishes the instance through the static property. Start runs Init, which parses
 * the JSON before its first yield, so TraversalData can read ElectricApplianceDataJ right after
 * it. UpdateCost and Profit read GameData arrays at index 7, write AreaProfit[7], and cache their
 * results in the public fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.Numerics;
using CognitioConsulting.Numerics;

public class ElectricApplianceData : MonoBehaviour
{
    /// <summary>
    /// Backing field for the static electricApplianceData property; it holds the last instance
    /// whose Awake ran.
    /// </summary>
    public static ElectricApplianceData electricApplianceData1;
    public JsonData ElectricApplianceDataJ;
    public List<ElectricAppliance> datalist = new List<ElectricAppliance>();
    public BigInteger mapTimes = new BigInteger(1);
    public static ElectricApplianceData electricApplianceData { get => electricApplianceData1; set => electricApplianceData1 = value; }
    public BigInteger updateCost;
    public int currentGrade;
    /// <summary>
    /// Tier multiplier chosen by Profit; it keeps its previous value when the level falls into no
    /// tier.
    /// </summary>
    public BigInteger times;
    public BigInteger profit;
    public int adTimes;
    /// <summary>
    /// Cost as displayed, set by UpdateCost: two decimals below 100, whole part otherwise.
    /// </summary>
    public BigDecimal updateShowText;

    void Awake()
    {
        electricApplianceData = this;
    }

    void Start()
    {
        // StartCoroutine runs Init synchronously up to its first yield, and Init finishes loading
        // and parsing before it yields, so the data exists when TraversalData runs on the next
        // line.
        StartCoroutine(Init());
        TraversalData();

        // Index 7 is the slot this class uses in every GameData array it touches.
        GameData.Instance.InitBaseCost(7);
    }
    IEnumerator Init()
    {
        string filePath = Application.streamingAssetsPath + "/GameData/electricAppliance.json";
        string jsonStr = "";
        WWW www = new WWW(filePath);
        // Spins until the request completes instead of yielding, which keeps the whole load inside
        // the synchronous part of the coroutine.
        while (!www.isDone)
        {
        }
        jsonStr = www.text;
        ElectricApplianceDataJ = JsonMapper.ToObject(jsonStr);
        yield return 0;

    }
    void Update()
    {
    }

    public void TraversalData()
    {
        for (int i = 0; i < ElectricApplianceDataJ.Count; i++)
        {
            // Each JSON entry needs integer id, grade and times and string name and description.
            // Entries are appended in file order, and Profit's tier ranges assume grades ascend in
            // that order.
            datalist.Add(new ElectricAppliance((int)ElectricApplianceDataJ[i]["id"], (int)ElectricApplianceDataJ[i]["grade"], (int)ElectricApplianceDataJ[i]["times"], ElectricApplianceDataJ[i]["name"].ToString(), ElectricApplianceDataJ[i]["description"].ToString()));
        }
    }

    public BigInteger UpdateCost()
    {
        BigDecimal tempUpdateCost = GameData.Instance.CashDecimal[7];
        // Example: 12.345 formats as "12.35", because F gives two decimals in invariant culture,
        // and is parsed back. 250.7 keeps only 250.
        if (tempUpdateCost < 100)
        {
            updateShowText = BigDecimal.Parse(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F}", double.Parse(tempUpdateCost.ToString(), System.Globalization.CultureInfo.InvariantCulture)));
        }
        else
        {
            updateShowText = tempUpdateCost.GetWholePart();
        }

        // The returned BigInteger comes from converting updateShowText, so a small cost loses its
        // fraction here but keeps it in updateShowText.
        return updateCost = (BigInteger)updateShowText;
    }

    /// <summary>
    /// Finds the tier i where datalist[i].GRADE &lt;= level &lt; datalist[i+1].GRADE, which needs
    /// at least 18 entries. Each tier's value is the previous one times a factor: 1, 2, 6, 24, 144
    /// come from factors 2, 3, 4, 6. Only GRADE is read from the entries; the multipliers are
    /// written in code.
    /// </summary>
    public BigInteger Profit()
    {
        //将现有电器的倍数累乘
        if ((GameData.instance.itemCurrentLevel[7] >= datalist[0].GRADE) && (GameData.instance.itemCurrentLevel[7] < datalist[1].GRADE))
        {
            times = 1;
        }
        else if ((GameData.instance.itemCurrentLevel[7] >= datalist[1].GRADE) && (GameData.instance.itemCurrentLevel[7] < datalist[2].GRADE))
        {
            times = 2;
        }
        else if ((GameData.instance.itemCurrentLevel[7] >= datalist[2].GRADE) && (GameData.instance.itemCurrentLevel[7] < datalist[3].GRADE))
        {
            times = 6;
        }
        else if ((GameData.instance.itemCurrentLevel[7] >= datalist[3].GRADE) && (GameData.instance.itemCurrentLevel[7] < datalist[4].GRADE))
        {
            times = 24;
        }
        else if ((GameData.instance.itemCurrentLevel[7] >= datalist[4].GRADE) && (GameData.instance.itemCurrentLevel[7] < datalist[5].GRADE))
        {
            times = 144;
        }
        else if ((GameData.instance.itemCurrentLevel[7] >= datalist[5].GRADE) && (GameData.instance.itemCurrentLevel[7] < datalist[6].GRADE))
        {
            times = 1152;
        }
        else if ((GameData.instance.itemCurrentLevel[7] >= datalist[6].GRADE) && (GameData.instance.itemCurrentLevel[7] < datalist[7].GRADE))
        {
            times = 11520;
        }
        else if ((GameData.instance.itemCurrentLevel[7] >= datalist[7].GRADE) && (GameData.instance.itemCurrentLevel[7] < datalist[8].GRADE))
        {
            times = 115200;
        }
        else if ((GameData.instance.itemCurrentLevel[7] >= datalist[8].GRADE) && (GameData.instance.itemCurrentLevel[7] < datalist[9].GRADE))
        {
            times = 1382400;
        }
        else if ((GameData.instance.itemCurrentLevel[7] >= datalist[9].GRADE) && (GameData.instance.itemCurrentLevel[7] < datalist[10].GRADE))
        {
            times = 34560000;
        }
        else if ((GameData.instance.itemCurrentLevel[7] >= datalist[10].GRADE) && (GameData.instance.itemCurrentLevel[7] < datalist[11].GRADE))
        {
            times = 1036800000;
        }
        else if ((GameData.instance.itemCurrentLevel[7] >= datalist[11].GRADE) && (GameData.instance.itemCurrentLevel[7] < datalist[12].GRADE))
        {
            // From this tier on, the products pass int range (1036800000 × 45 ≈ 4.7e10), so the
            // first factor is cast to BigInteger before multiplying.
            times = (BigInteger)1036800000 * 45;
        }
        else if ((GameData.instance.itemCurrentLevel[7] >= datalist[12].GRADE) && (GameData.instance.itemCurrentLevel[7] < datalist[13].GRADE))
        {
            times = (BigInteger)1036800000 * 45 * 70;
        }
        else if ((GameData.instance.itemCurrentLevel[7] >= datalist[13].GRADE) && (GameData.instance.itemCurrentLevel[7] < datalist[14].GRADE))
        {
            times = (BigInteger)1036800000 * 45 * 70 * 95;
        }
        else if ((GameData.instance.itemCurrentLevel[7] >= datalist[14].GRADE) && (GameData.instance.itemCurrentLevel[7] < datalist[15].GRADE))
        {
            times = (BigInteger)1036800000 * 45 * 70 * 95 * 150;
        }
        else if ((GameData.instance.itemCurrentLevel[7] >= datalist[15].GRADE) && (GameData.instance.itemCurrentLevel[7] < datalist[16].GRADE))
        {
            times = (BigInteger)1036800000 * 45 * 70 * 95 * 150 * 500;
        }
        else if ((GameData.instance.itemCurrentLevel[7] >= datalist[16].GRADE) && (GameData.instance.itemCurrentLevel[7] < datalist[17].GRADE))
        {
            times = (BigInteger)1036800000 * 45 * 70 * 95 * 150 * 500 * 1500;
        }
        else if ((GameData.instance.itemCurrentLevel[7] == datalist[17].GRADE))
        {
            // Only an exact match reaches the top tier; a higher level leaves times at whatever it
            // held before.
            times = (BigInteger)1036800000 * 45 * 70 * 95 * 150 * 500 * 1500 * 12000;
        }

        BigInteger base_profit = times;
        //扩大位数
        BigDecimal coefficient = 500000000000000 + 200000000000000 * (GameData.instance.itemCurrentLevel[7] - 1);
        // Uses GameData's adTimes, not this class's field; a value of 0 makes the profit 0.
        BigDecimal extraTime = GameData.instance.adTimes * 1.0;
        // epicTimes[18] counts percentage points: 25 gives 1.25.
        BigDecimal epiticTime = 1.0m + GameData.instance.epicTimes[18] * 0.01m;
        // CityCounter must be at least 1, since it is shifted to a zero-based index.
        BigInteger mapTime = GameData.instance.MapTimes[GameData.instance.CityCounter - 1];

        BigDecimal prf = base_profit * coefficient * extraTime * mapTime * epiticTime;
        // Stores the integer part in AreaProfit[7] as well as returning it.
        GameData.instance.AreaProfit[7] = prf.GetWholePart();
        return profit = prf.GetWholePart();
    }
}

public class ElectricAppliance
{
    public int ID { get; set; }
    public int GRADE { get; set; }
    public int TIMES { get; set; }
    public string NAME { get; set; }
    public string DESCRIPTION { get; set; }

    public ElectricAppliance(int _id, int _grade, int _times, string _name, string _description)
    {
        ID = _id;
        GRADE = _grade;
        TIMES = _times;
        NAME = _name;
        DESCRIPTION = _description;
    }
}
