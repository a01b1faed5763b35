/*
 * Loads the butcher level table from butcher.json and computes this area's profit and upgrade cost
 * for slot 2 of the shared GameData arrays. Start runs Init, which reads and parses the file
 * before its first yield, then TraversalData, which needs that JSON, then GameData's base cost
 * setup for slot 2. Start does not call Profit, and Profit relies on datalist being filled first.
 * Profit writes its whole-number result to both profit and GameData.instance.AreaProfit[2].
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.Numerics;
using CognitioConsulting.Numerics;

public class ButcherData : MonoBehaviour
{
    public BigInteger updateCost;
    public int currentGrade;
    public BigInteger mapTimes = 1;
    public BigInteger times;
    public BigInteger profit;
    public int adTimes;
    public List<Butcher> datalist = new List<Butcher>();
    public JsonData ButcherDataJ;
    public static ButcherData butcherData1;
    /// <summary>
    /// Displayed upgrade cost: two decimals below 100, whole part from 100 up.
    /// </summary>
    public BigDecimal updateShowText;
    public static ButcherData butcherData
    {
        get
        {
            return butcherData1;
        }

        set
        {
            butcherData1 = value;
        }
    }
    void Awake()
    {
        butcherData = this;
    }
    void Start()
    {
        StartCoroutine(Init());
        TraversalData();
        GameData.Instance.InitBaseCost(2);
    }
    IEnumerator Init()
    {
        string path = Application.streamingAssetsPath + "/GameData/butcher.json";
        string str = "";
        WWW www = new WWW(path);
        // Spins until the request completes, so the whole read happens inside the coroutine's
        // first step.
        while (!www.isDone)
        {

        }
        str = www.text;
        ButcherDataJ = JsonMapper.ToObject(str);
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
        for (int i = 0; i < ButcherDataJ.Count; i++)
        {
            datalist.Add(new Butcher((int)ButcherDataJ[i]["id"],
                              (int)ButcherDataJ[i]["grade"],
                              (int)ButcherDataJ[i]["times"],
                              ButcherDataJ[i]["name"].ToString(),
                              ButcherDataJ[i]["description"].ToString()));
        }
    }

    /// <summary>
    /// Reads GameData's cash value for slot 2, keeps the shown form in updateShowText and returns
    /// its BigInteger conversion, which is also cached in updateCost.
    /// </summary>
    public BigInteger UpdateCost()
    {
        BigDecimal wholePrice = GameData.Instance.CashDecimal[2];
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
    /// Picks the base multiplier for the bracket in datalist that holds the slot 2 level, then
    /// multiplies in the level, ad, map and epic factors.
    /// </summary>
    public BigInteger Profit()
    {
        // Each bracket spans datalist[k].GRADE up to but not including datalist[k+1].GRADE, and
        // only a level equal to datalist[17].GRADE matches the top one, so the chain can read up
        // to 18 rows. A level in no bracket leaves times as it was after the previous call, which
        // is zero at first.
        if (GameData.instance.itemCurrentLevel[2] >= datalist[0].GRADE
            && GameData.instance.itemCurrentLevel[2] < datalist[1].GRADE)
        {
            times = 1;
        }
        else if (GameData.instance.itemCurrentLevel[2] >= datalist[1].GRADE && GameData.instance.itemCurrentLevel[2] < datalist[2].GRADE)
        {
            times = 2;
        }
        else if (GameData.instance.itemCurrentLevel[2] >= datalist[2].GRADE && GameData.instance.itemCurrentLevel[2] < datalist[3].GRADE)
        {
            times = 6;
        }
        else if (GameData.instance.itemCurrentLevel[2] >= datalist[3].GRADE && GameData.instance.itemCurrentLevel[2] < datalist[4].GRADE)
        {
            times = 12;
        }
        else if (GameData.instance.itemCurrentLevel[2] >= datalist[4].GRADE && GameData.instance.itemCurrentLevel[2] < datalist[5].GRADE)
        {
            times = 60;
        }
        else if (GameData.instance.itemCurrentLevel[2] >= datalist[5].GRADE && GameData.instance.itemCurrentLevel[2] < datalist[6].GRADE)
        {
            times = 300;
        }
        else if (GameData.instance.itemCurrentLevel[2] >= datalist[6].GRADE && GameData.instance.itemCurrentLevel[2] < datalist[7].GRADE)
        {
            times = 1500;
        }
        else if (GameData.instance.itemCurrentLevel[2] >= datalist[7].GRADE && GameData.instance.itemCurrentLevel[2] < datalist[8].GRADE)
        {
            times = 7500;
        }
        else if (GameData.instance.itemCurrentLevel[2] >= datalist[8].GRADE && GameData.instance.itemCurrentLevel[2] < datalist[9].GRADE)
        {
            times = 75000;
        }
        else if (GameData.instance.itemCurrentLevel[2] >= datalist[9].GRADE && GameData.instance.itemCurrentLevel[2] < datalist[10].GRADE)
        {
            times = 1125000;
        }
        else if (GameData.instance.itemCurrentLevel[2] >= datalist[10].GRADE && GameData.instance.itemCurrentLevel[2] < datalist[11].GRADE)
        {
            times = 33750000;
        }
        else if (GameData.instance.itemCurrentLevel[2] >= datalist[11].GRADE && GameData.instance.itemCurrentLevel[2] < datalist[12].GRADE)
        {
            times = (BigInteger)1518750000;
        }
        else if (GameData.instance.itemCurrentLevel[2] >= datalist[12].GRADE && GameData.instance.itemCurrentLevel[2] < datalist[13].GRADE)
        {
            // 1518750000 × 60 = 91125000000, beyond the int range, so these products are computed
            // as BigInteger.
            times = (BigInteger)1518750000*BigInteger.Parse("60"); 
        }
        else if (GameData.instance.itemCurrentLevel[2] >= datalist[13].GRADE && GameData.instance.itemCurrentLevel[2] < datalist[14].GRADE)
        {
            times = (BigInteger)1518750000 * BigInteger.Parse("60") * BigInteger.Parse("80");
        }
        else if (GameData.instance.itemCurrentLevel[2] >= datalist[14].GRADE && GameData.instance.itemCurrentLevel[2] < datalist[15].GRADE)
        {
            times = (BigInteger)1518750000 * BigInteger.Parse("60") * BigInteger.Parse("80")*BigInteger.Parse("300");
        }
        else if (GameData.instance.itemCurrentLevel[2] >= datalist[15].GRADE && GameData.instance.itemCurrentLevel[2] < datalist[16].GRADE)
        {
            times = (BigInteger)1518750000 * BigInteger.Parse("60") * BigInteger.Parse("80") * BigInteger.Parse("300") * BigInteger.Parse("900");
        }
        else if (GameData.instance.itemCurrentLevel[2] >= datalist[16].GRADE && GameData.instance.itemCurrentLevel[2] < datalist[17].GRADE)
        {
            times = (BigInteger)1518750000 * BigInteger.Parse("60") * BigInteger.Parse("80") * BigInteger.Parse("300") * BigInteger.Parse("900") * BigInteger.Parse("2500");
        }
        else if (GameData.instance.itemCurrentLevel[2] == datalist[17].GRADE)
        {
            times = (BigInteger)1518750000 * BigInteger.Parse("60") * BigInteger.Parse("80") * BigInteger.Parse("300") * BigInteger.Parse("900") * BigInteger.Parse("2500") * BigInteger.Parse("100000");
        }
        BigInteger baseProfit = times;
        // The level multiplier starts at 100 and adds 13 per level in integer arithmetic: level 3
        // gives 100 + 13 × 2 = 126.
        BigDecimal currentProfitMultiplier = (BigDecimal)(100 + 13 * (GameData.instance.itemCurrentLevel[2] - 1));
        BigDecimal currentADmultiplier = (BigDecimal)GameData.instance.adTimes * 1d;
        // Uses the same epic slot 18 as the agricultural products profit, at one percent per
        // point, so 20 points give about 1.2.
        BigDecimal epicAddtion = 1 + (BigDecimal)GameData.instance.epicTimes[18] * 0.01f;
        // CityCounter is 1-based: city 1 reads MapTimes[0].
        BigInteger currentMapmultiplier = GameData.instance.MapTimes[GameData.instance.CityCounter - 1];
        // Worked example: times 6, level 3 (126), adTimes 1, map 1 and epic 1.2 give 6 × 126 × 1 ×
        // 1 × 1.2 = 907.2; an adTimes of 0 zeroes the result.
        BigDecimal PROFIT = baseProfit * currentProfitMultiplier * currentADmultiplier*currentMapmultiplier* epicAddtion;
        // Only the whole part is stored, so 907.2 becomes 907, both in the shared AreaProfit slot
        // 2 and in profit.
        GameData.instance.AreaProfit[2] = PROFIT.GetWholePart();
        profit = PROFIT.GetWholePart();
        return profit;
    }
}
