/*
 * Loads the jewelry tier table from jewelry.json under streamingAssets into Jewelry entries, then
 * computes upgrade cost and profit for GameData slot 9. Awake exposes the instance statically.
 * Start depends on Init finishing its parse before the first yield, so TraversalData can fill
 * datalist immediately. Profit multiplies a level-based base built in BigInteger by tier, map, ad
 * and epic factors, stores the integer part in AreaProfit[9], and caches it in profit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.Numerics;
using CognitioConsulting.Numerics;

public class JewelryData : MonoBehaviour
{
    /// <summary>
    /// Backing field for the static jewelryData property, set in Awake.
    /// </summary>
    public static JewelryData jewelryData1;
    public JsonData JewelryDataJ;
    public List<Jewelry> datalist = new List<Jewelry>();
    public BigInteger mapTimes = new BigInteger(1);
    public static JewelryData jewelryData { get => jewelryData1; set => jewelryData1 = value; }
    public BigInteger updateCost;
    public int currentGrade;
    /// <summary>
    /// Multiplier of the current tier; it retains its last value if no branch in Profit matches.
    /// </summary>
    public BigInteger times;
    public BigInteger profit;
    public int adTimes;
    /// <summary>
    /// Displayed upgrade cost: two decimals below 100, whole part otherwise.
    /// </summary>
    public BigDecimal updateShowText;
    void Awake()
    {
        jewelryData = this;
    }

    void Start()
    {
        // The coroutine's body runs synchronously up to its yield, and JewelryDataJ is parsed
        // before that yield, so TraversalData can read it on the next line.
        StartCoroutine(Init());
        TraversalData();
        // Index 9 is this item's slot in GameData's arrays.
        GameData.Instance.InitBaseCost(9);
    }
    IEnumerator Init()
    {
        string filePath = Application.streamingAssetsPath + "/GameData/jewelry.json";
        string jsonStr = "";
        WWW www = new WWW(filePath);
        // Loops without yielding until the file is read, so the load happens inside the
        // StartCoroutine call.
        while (!www.isDone)
        {
        }
        jsonStr = www.text;
        JewelryDataJ = JsonMapper.ToObject(jsonStr);
        yield return 0;

    }

    public void TraversalData()
    {
        for (int i = 0; i < JewelryDataJ.Count; i++)
        {
            // Entries keep file order; Profit reads datalist[0] through datalist[17] and expects
            // ascending grades.
            datalist.Add(new Jewelry((int)JewelryDataJ[i]["id"], (int)JewelryDataJ[i]["grade"], (int)JewelryDataJ[i]["times"], JewelryDataJ[i]["name"].ToString(), JewelryDataJ[i]["description"].ToString()));
        }
    }

    public BigInteger UpdateCost()
    {
        BigDecimal tempUpdateCost = GameData.Instance.CashDecimal[9];
        // Below 100, the cost round-trips through double with two decimals for display, e.g.
        // 3.14159 becomes 3.14.
        if (tempUpdateCost < 100)
        {
            updateShowText = BigDecimal.Parse(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F}", double.Parse(tempUpdateCost.ToString(), System.Globalization.CultureInfo.InvariantCulture)));
        }
        else
        {
            updateShowText = tempUpdateCost.GetWholePart();
        }

        // Unlike the display text, the returned cost comes straight from the whole part of the
        // GameData value, so 3.14 returns 3.
        return updateCost = tempUpdateCost.GetWholePart();
    }

    /// <summary>
    /// Chooses the tier whose grade range holds the slot-9 level. The multipliers are products of
    /// factors 5, 6, 5, 6, 12, 15, 22, 28, then 35, 45, 60, 110, 120, 135, 150, 250, 4000, and only
    /// GRADE is read from the entries.
    /// </summary>
    public BigInteger Profit()
    {
        //将现有珠宝的倍数累乘
        if ((GameData.instance.itemCurrentLevel[9] >= datalist[0].GRADE) && (GameData.instance.itemCurrentLevel[9] < datalist[1].GRADE))
        {
            times = 1;
        }
        else if ((GameData.instance.itemCurrentLevel[9] >= datalist[1].GRADE) && (GameData.instance.itemCurrentLevel[9] < datalist[2].GRADE))
        {
            times = 5;
        }
        else if ((GameData.instance.itemCurrentLevel[9] >= datalist[2].GRADE) && (GameData.instance.itemCurrentLevel[9] < datalist[3].GRADE))
        {
            times = 30;
        }
        else if ((GameData.instance.itemCurrentLevel[9] >= datalist[3].GRADE) && (GameData.instance.itemCurrentLevel[9] < datalist[4].GRADE))
        {
            times = 150;
        }
        else if ((GameData.instance.itemCurrentLevel[9] >= datalist[4].GRADE) && (GameData.instance.itemCurrentLevel[9] < datalist[5].GRADE))
        {
            times = 900;
        }
        else if ((GameData.instance.itemCurrentLevel[9] >= datalist[5].GRADE) && (GameData.instance.itemCurrentLevel[9] < datalist[6].GRADE))
        {
            times = 10800;
        }
        else if ((GameData.instance.itemCurrentLevel[9] >= datalist[6].GRADE) && (GameData.instance.itemCurrentLevel[9] < datalist[7].GRADE))
        {
            times = 162000;
        }
        else if ((GameData.instance.itemCurrentLevel[9] >= datalist[7].GRADE) && (GameData.instance.itemCurrentLevel[9] < datalist[8].GRADE))
        {
            times = 3564000;
        }
        else if ((GameData.instance.itemCurrentLevel[9] >= datalist[8].GRADE) && (GameData.instance.itemCurrentLevel[9] < datalist[9].GRADE))
        {
            times = 99792000;
        }
        else if ((GameData.instance.itemCurrentLevel[9] >= datalist[9].GRADE) && (GameData.instance.itemCurrentLevel[9] < datalist[10].GRADE))
        {
            // 99792000 × 35 ≈ 3.5e9 already passes int range, hence the BigInteger cast on the
            // first operand.
            times = (BigInteger)99792000 * 35;
        }
        else if ((GameData.instance.itemCurrentLevel[9] >= datalist[10].GRADE) && (GameData.instance.itemCurrentLevel[9] < datalist[11].GRADE))
        {
            times = (BigInteger)99792000 * 35 * 45;
        }
        else if ((GameData.instance.itemCurrentLevel[9] >= datalist[11].GRADE) && (GameData.instance.itemCurrentLevel[9] < datalist[12].GRADE))
        {
            times = (BigInteger)99792000 * 35 * 45 * 60;
        }
        else if ((GameData.instance.itemCurrentLevel[9] >= datalist[12].GRADE) && (GameData.instance.itemCurrentLevel[9] < datalist[13].GRADE))
        {
            times = (BigInteger)99792000 * 35 * 45 * 60 * 110;
        }
        else if ((GameData.instance.itemCurrentLevel[9] >= datalist[13].GRADE) && (GameData.instance.itemCurrentLevel[9] < datalist[14].GRADE))
        {
            times = (BigInteger)99792000 * 35 * 45 * 60 * 110 * 120;
        }
        else if ((GameData.instance.itemCurrentLevel[9] >= datalist[14].GRADE) && (GameData.instance.itemCurrentLevel[9] < datalist[15].GRADE))
        {
            times = (BigInteger)99792000 * 35 * 45 * 60 * 110 * 120 * 135;
        }
        else if ((GameData.instance.itemCurrentLevel[9] >= datalist[15].GRADE) && (GameData.instance.itemCurrentLevel[9] < datalist[16].GRADE))
        {
            times = (BigInteger)99792000 * 35 * 45 * 60 * 110 * 120 * 135 * 150;
        }
        else if ((GameData.instance.itemCurrentLevel[9] >= datalist[16].GRADE) && (GameData.instance.itemCurrentLevel[9] < datalist[17].GRADE))
        {
            times = (BigInteger)99792000 * 35 * 45 * 60 * 110 * 120 * 135 * 150 * 250;
        }
        else if ((GameData.instance.itemCurrentLevel[9] == datalist[17].GRADE))
        {
            // Reached only when the level equals the last grade exactly; beyond it, times is not
            // reassigned.
            times = (BigInteger)99792000 * 35 * 45 * 60 * 110 * 120 * 135 * 150 * 250 * 4000;
        }

        //利润=内置基数*系数*广告倍数*地图数*超稀有倍率
        
        //用大十进制装起来
        BigInteger coefficientBase = BigInteger.Parse("8000000000000000000000");
        // Parsed from strings because values near 8e21 exceed the range of long literals.
        BigInteger coefficient = BigInteger.Parse("8800000000000000000000");
        //内置利润
        BigInteger buildProfitBase = coefficientBase + coefficient * (GameData.instance.itemCurrentLevel[9] - 1);
        BigInteger base_profit = times;
        //广告
        BigDecimal extraTime = GameData.instance.adTimes * 1.0;
        //超稀有
        BigDecimal epiticTime = 1.0m + GameData.instance.epicTimes[18] * 0.01m;
        //地图数
        BigInteger mapTime = GameData.instance.MapTimes[GameData.instance.CityCounter - 1];
      
        // The integer factors are multiplied in BigInteger first, then scaled by the ad count and
        // epic rate as BigDecimal. An adTimes of 0 gives 0.
        BigDecimal prf = (buildProfitBase * mapTime * base_profit) * extraTime * epiticTime;
        // The integer part is written to AreaProfit[9] and also returned.
        GameData.instance.AreaProfit[9] = prf.GetWholePart();
        return profit = prf.GetWholePart();
    }
}

public class Jewelry
{
    public int ID { get; set; }
    public int GRADE { get; set; }
    public int TIMES { get; set; }
    public string NAME { get; set; }
    public string DESCRIPTION { get; set; }

    public Jewelry(int _id, int _grade, int _times, string _name, string _description)
    {
        ID = _id;
        GRADE = _grade;
        TIMES = _times;
        NAME = _name;
        DESCRIPTION = _description;
    }
}
