/*
 * Loads the agricultural products level table from JSON and computes this area's profit and
 * upgrade cost for slot 0 of the shared GameData arrays. Start runs Init, which reads and parses
 * the file before its first yield, then TraversalData to build datalist from that JSON, then
 * Profit, which needs the filled list, and finally GameData's base cost setup for slot 0. Profit
 * writes its whole-number result to both profit and GameData.instance.AreaProfit[0], while
 * UpdateCost turns GameData's cash value for slot 0 into a shown value and an integer cost.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.Numerics;
using CognitioConsulting.Numerics;

public class AgriculturalProductsData : MonoBehaviour {
    BigInteger updateCost;
    public BigInteger mapTimes = 1;
    public BigInteger times; 
    public BigInteger profit;
    public int adTimes;
    public static AgriculturalProductsData agriculturalProductsData1;
    public List<AgriculturalData> datalist = new List<AgriculturalData>();
    public JsonData AgriculturalProductsDataJ;
    /// <summary>
    /// Displayed upgrade cost: two decimals below 100, whole part from 100 up.
    /// </summary>
    public BigDecimal updateShowText;
    public static AgriculturalProductsData agriculturalProductsData
    {
        get
        {
            return agriculturalProductsData1;
        }

        set
        {
            agriculturalProductsData1 = value;
        }
    }

    public BigInteger UpdateCost1
    {
        get
        {
            return updateCost;
        }

        set
        {
            updateCost = value;
        }
    }

    void Awake()
    {
        agriculturalProductsData = this;
    }
    void Start()
    {
        // StartCoroutine runs Init at once up to its first yield, and Init yields only after
        // parsing, so the JSON is ready for TraversalData; Profit then needs the filled datalist.
        StartCoroutine(Init());
        TraversalData();
        Profit();
        GameData.Instance.InitBaseCost(0);
    }
    IEnumerator Init()
    {
        string path = Application.streamingAssetsPath + "/GameData/AgriculturalProducts.json";
        string str = "";
        WWW www = new WWW(path);
        // Spins until the request completes, so the read finishes inside the coroutine's first
        // step.
        while (!www.isDone)
        {

        }
        str = www.text;
        AgriculturalProductsDataJ = JsonMapper.ToObject(str);
        yield return 0;
    }

    // Update is called once per frame
    void Update()
    {
    }
    public void TraversalData()
    {
        // Appends every JSON entry to datalist; the list is not cleared first, so a second call
        // doubles it.
        for (int i = 0; i < AgriculturalProductsDataJ.Count; i++)
        {
            datalist.Add(new AgriculturalData((int)AgriculturalProductsDataJ[i]["id"],
                              (int)AgriculturalProductsDataJ[i]["grade"],
                              (int)AgriculturalProductsDataJ[i]["times"],
                              AgriculturalProductsDataJ[i]["name"].ToString(),
                              AgriculturalProductsDataJ[i]["description"].ToString()));
        }
    }
   
    /// <summary>
    /// Reads GameData's cash value for slot 0, keeps the shown form in updateShowText and returns
    /// its BigInteger conversion, which is also cached in updateCost.
    /// </summary>
    public BigInteger UpdateCost()
    {
        BigDecimal wholePrice = GameData.Instance.CashDecimal[0];
        // Below 100 the invariant F format keeps two decimals, so 7.5 is shown as 7.50; from 100
        // up only the whole part is kept.
        if (wholePrice < 100)
        {
            updateShowText = BigDecimal.Parse(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F}", double.Parse(wholePrice.ToString(), System.Globalization.CultureInfo.InvariantCulture)));
        }
        else
        {
            updateShowText = wholePrice.GetWholePart();
        }
        return updateCost = (BigInteger)updateShowText;
    }
    /// <summary>
    /// Picks the base multiplier for the bracket in datalist that holds the slot 0 level, then
    /// multiplies in the level, ad, map and epic factors.
    /// </summary>
    public BigInteger Profit()
    {
        // Each bracket spans datalist[k].GRADE up to but not including datalist[k+1].GRADE, and
        // only a level equal to datalist[17].GRADE matches the top one, so the chain can read up
        // to 18 rows. A level in no bracket leaves times as it was after the previous call, which
        // is zero at first.
        if (GameData.instance.itemCurrentLevel[0] >= datalist[0].GRADE
            && GameData.instance.itemCurrentLevel[0] < datalist[1].GRADE)
        {
            times = 1;
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[1].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[2].GRADE)
        {
            times = 2;
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[2].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[3].GRADE)
        {
            times = 6;
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[3].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[4].GRADE)
        {
            times = 24;
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[4].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[5].GRADE)
        {
            times = 120;
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[5].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[6].GRADE)
        {
            times = 480;
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[6].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[7].GRADE)
        {
            times = 2400;
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[7].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[8].GRADE)
        {
            times = 14400;
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[8].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[9].GRADE)
        {
            times = 115200;
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[9].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[10].GRADE)
        {
            times = 1152000;
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[10].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[11].GRADE)
        {
            times = 23040000;
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[11].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[12].GRADE)
        {
            times = 691200000;
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[12].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[13].GRADE)
        {
            // 691200000 × 50 = 34560000000, beyond the int range, so from here on the products are
            // computed as BigInteger.
            times =  691200000 * BigInteger.Parse("50");
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[13].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[14].GRADE)
        {
            times =  691200000 * BigInteger.Parse("50") * BigInteger.Parse("200");
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[14].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[15].GRADE)
        {
            times = 691200000 * BigInteger.Parse("50") * BigInteger.Parse("200") * BigInteger.Parse("300");
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[15].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[16].GRADE)
        {
            times =  691200000 * BigInteger.Parse("50") * BigInteger.Parse("200") * BigInteger.Parse("300") * BigInteger.Parse("1250");
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[16].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[17].GRADE)
        {
            times =  691200000 * BigInteger.Parse("50") * BigInteger.Parse("200") * BigInteger.Parse("300") * BigInteger.Parse("1250") * BigInteger.Parse("3800");
        }
        else if (GameData.instance.itemCurrentLevel[0] == datalist[17].GRADE)
        {
            times =  691200000 * BigInteger.Parse("50") * BigInteger.Parse("200") * BigInteger.Parse("300") * BigInteger.Parse("1250") * BigInteger.Parse("3800") * BigInteger.Parse("150000");
        }
        BigInteger baseProfit = times;
        // The level multiplier starts at 2 and adds 0.2 per level, computed in float: level 6
        // gives 2 + 0.2 × 5 = 3.
        BigDecimal currentProfitMultiplier = 2 + 0.2f * (GameData.instance.itemCurrentLevel[0] - 1);
        BigDecimal currentADmultiplier = GameData.instance.adTimes * 1d;
        // CityCounter is 1-based: city 1 reads MapTimes[0].
        BigInteger currentMapmultiplier = GameData.instance.MapTimes[GameData.instance.CityCounter - 1];
        // The epic bonus adds one percent per point of epicTimes[18]: 50 points give about 1.5.
        BigDecimal epicAddtion = 1 + (BigDecimal)GameData.instance.epicTimes[18] * 0.01f;
        // Worked example: times 2, level 6 (3), adTimes 2, map 1 and epic 1.5 give 2 × 3 × 2 × 1 ×
        // 1.5 = 18; an adTimes of 0 zeroes the result.
        BigDecimal PROFIT = baseProfit * currentProfitMultiplier * currentADmultiplier * currentMapmultiplier * epicAddtion;
        // Only the whole part is stored, both in the shared AreaProfit slot 0 and in profit.
        GameData.instance.AreaProfit[0] = PROFIT.GetWholePart();
        profit = PROFIT.GetWholePart();
        return profit;
    }
}
