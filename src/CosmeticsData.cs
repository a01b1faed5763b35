/*
 * Loads the cosmetics tier table from StreamingAssets and computes this item's figures from
 * GameData slot 5. Awake publishes the component through a static field. Start parses
 * cosmetics.json into CosmeticsDataJ, copies each row into datalist as a Cosmetics record, and
 * then calls GameData.InitBaseCost(5). UpdateCost rounds GameData.CashDecimal[5] into
 * updateShowText and updateCost. Profit picks a multiplier from the tier the current level falls
 * in, multiplies it by level, ad, map and epic factors, and writes the whole part to
 * GameData.AreaProfit[5]; it reads datalist, so it must run after Start.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.UI.Button;
using static GameData;
using CognitioConsulting.Numerics;

public class CosmeticsData : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it holds the latest instance to wake; the cosmeticsData property reads
    /// and writes this same field.
    /// </summary>
    public static CosmeticsData cosmeticsDataInstance;
    public static CosmeticsData cosmeticsData
    {
        get { return cosmeticsDataInstance; }
        set { cosmeticsDataInstance = value; }
    }
    /// <summary>
    /// Parsed cosmetics.json. TraversalData indexes it as an array, so each row needs id, grade,
    /// times, name and description.
    /// </summary>
    public JsonData CosmeticsDataJ;
    /// <summary>
    /// Filled in file order. Profit reads entries 0 to 17 by position, so it needs at least 18 rows
    /// with grades in ascending order.
    /// </summary>
    public List<Cosmetics> datalist = new List<Cosmetics>();
    public BigInteger updateCost;
    public BigInteger mapTimes = 1;
    public int currentGrade;
    /// <summary>
    /// A field, not a local: when Profit finds no matching tier, the value from its previous call
    /// is reused.
    /// </summary>
    public BigInteger times;
    public BigInteger profit;
    public int adTimes;
    public BigDecimal updateShowText;
    private void Awake()
    {
        cosmeticsData = this;
    }

    private void Start()
    {
        // StartCoroutine runs Init at once up to its first yield, and Init parses the JSON before
        // yielding, so CosmeticsDataJ is set before TraversalData runs on the next line.
        StartCoroutine(Init());
        TraversalData();
        GameData.Instance.InitBaseCost(5);
    }

    private IEnumerator Init()
    {
        var path = "";
        var json = "";

        path = Application.streamingAssetsPath + "/GameData/cosmetics.json";
        WWW www = new WWW(path);
        while (!www.isDone)
        {
        }
        json = www.text;
        CosmeticsDataJ = JsonMapper.ToObject(json);
        yield return 0;

    }

    /// <summary>
    /// 遍历数据
    /// </summary>
    public void TraversalData()
    {
        // Appends without clearing datalist, so a second call adds every row again.
        for (int i = 0; i < CosmeticsDataJ.Count; i++)
        {
            datalist.Add(new Cosmetics((int)CosmeticsDataJ[i]["id"], (int)CosmeticsDataJ[i]["grade"], (int)CosmeticsDataJ[i]["times"], CosmeticsDataJ[i]["name"].ToString(),
            CosmeticsDataJ[i]["description"].ToString()));

           
        }
    }

    private void Update()
    {
    }

    /// <summary>
    /// 更新代币消耗
    /// </summary>
    /// <returns></returns>
    public BigInteger UpdateCost()
    {
        // Below 100 the value goes through double and the invariant "F" format, which keeps two
        // decimals (12.5 becomes 12.50). From 100 up only the whole part is kept (250.75 becomes
        // 250). updateCost is the BigInteger of that result.
        BigDecimal CashSp=GameData.Instance.CashDecimal[5];
        if (CashSp < 100)
        {
            updateShowText = BigDecimal.Parse(System.FormattableString.Invariant($"{double.Parse(CashSp.ToString(), System.Globalization.CultureInfo.InvariantCulture):F}"));
        }
        else
        {
            updateShowText = CashSp.GetWholePart();
        }
        return updateCost = (BigInteger)updateShowText;
     
    }
    /// <summary>
    /// Tier k covers levels from datalist[k].GRADE up to but not including datalist[k+1].GRADE, and
    /// the top tier matches only a level equal to datalist[17].GRADE. A level below the first grade
    /// or above the last matches nothing, and times keeps its old value.
    /// </summary>
    public BigInteger Profit()
    {
        if (GameData.instance.itemCurrentLevel[5] >=datalist[0].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[1].GRADE)
        {
            times = 1;
        }
        else if (GameData.instance.itemCurrentLevel[5] >=datalist[1].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[2].GRADE)
        {
            times = 2;
        }
        else if (GameData.instance.itemCurrentLevel[5] >=datalist[2].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[3].GRADE)
        {
            times = 6;
        }
        else if (GameData.instance.itemCurrentLevel[5] >=datalist[3].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[4].GRADE)
        {
            times = 30;
        }
        else if (GameData.instance.itemCurrentLevel[5] >=datalist[4].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[5].GRADE)
        {
            times = 120;
        }
        else if (GameData.instance.itemCurrentLevel[5] >=datalist[5].GRADE&& GameData.instance.itemCurrentLevel[5] < datalist[6].GRADE)
        {
            times = 240;
        }
        else if (GameData.instance.itemCurrentLevel[5] >=datalist[6].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[7].GRADE)
        {
            times = 2400;
        }
        else if (GameData.instance.itemCurrentLevel[5] >= datalist[7].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[8].GRADE)
        {
            times = 28800;
        }
        else if (GameData.instance.itemCurrentLevel[5] >=datalist[8].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[9].GRADE)
        {
            times = 460800;
        }
        else if (GameData.instance.itemCurrentLevel[5] >=datalist[9].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[10].GRADE)
        {
            times = 10137600;
        }
        else if (GameData.instance.itemCurrentLevel[5] >=datalist[10].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[11].GRADE)
        {
            times = 243302400;
        }
        else if (GameData.instance.itemCurrentLevel[5] >=datalist[11].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[12].GRADE)
        {
            // These products pass int range, so each factor is a BigInteger to keep the math in
            // BigInteger: 243302400 × 26 = 6325862400.
            times = 243302400 * BigInteger.Parse("26");
        }
        else if (GameData.instance.itemCurrentLevel[5] >=datalist[12].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[13].GRADE)
        {
            times = 243302400 * BigInteger.Parse("26") * BigInteger.Parse("40");
        }
        else if (GameData.instance.itemCurrentLevel[5] >=datalist[13].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[14].GRADE)
        {
            times = 243302400 * BigInteger.Parse("26") * BigInteger.Parse("40") * BigInteger.Parse("70");
        }
        else if (GameData.instance.itemCurrentLevel[5] >=datalist[14].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[15].GRADE)
        {
            times = 243302400 * BigInteger.Parse("26") * BigInteger.Parse("40") * BigInteger.Parse("70") * BigInteger.Parse("150");
        }
        else if (GameData.instance.itemCurrentLevel[5] >=datalist[15].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[16].GRADE)
        {
            times = 243302400 * BigInteger.Parse("26") * BigInteger.Parse("40") * BigInteger.Parse("70") * BigInteger.Parse("150") *BigInteger.Parse("425");
        }
        else if (GameData.instance.itemCurrentLevel[5] >=datalist[16].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[17].GRADE)
        {
            times = 243302400 * BigInteger.Parse("26") * BigInteger.Parse("40") * BigInteger.Parse("70") * BigInteger.Parse("150") * BigInteger.Parse("425") * BigInteger.Parse("700");
        }
        else if (GameData.instance.itemCurrentLevel[5] == datalist[17].GRADE)
        {
            times = 243302400 * BigInteger.Parse("26") * BigInteger.Parse("40") * BigInteger.Parse("70") * BigInteger.Parse("150") * BigInteger.Parse("425") * BigInteger.Parse("700") * BigInteger.Parse("18000");
        }
      

        var CosmeticsBaseProfit = times;
        // 500000 plus 110000 per level above 1: level 3 gives 500000 + 2 × 110000 = 720000.
        var CosmeticsLevelPorifity =(BigDecimal)(BigInteger.Parse("500000")+BigInteger.Parse("110000")* (GameData.instance.itemCurrentLevel[5] - 1));
        var SpecialSkillAD = (BigDecimal)((double)GameData.instance.adTimes);
        // epicTimes[18] acts as a percentage: 50 gives 1 + 50 × 0.01 = 1.5.
        var SpecialSkillEpic = 1 + ((BigDecimal)GameData.instance.epicTimes[18]) * 0.01f;
        var MapTime = GameData.instance.MapTimes[GameData.instance.CityCounter - 1];
        // Example: if level 1 is in the first tier, times 1, a level factor of 500000,
        // GameData.adTimes 2, map factor 1 and epic 0 give 1000000. An adTimes of 0 makes the
        // profit 0.
        var profitBigDecimal = CosmeticsBaseProfit * CosmeticsLevelPorifity * SpecialSkillAD *MapTime* SpecialSkillEpic;
     GameData.instance.AreaProfit[5] = profitBigDecimal.GetWholePart();
        var CosmeticsProfit = profitBigDecimal.GetWholePart();
        return profit = CosmeticsProfit;
      
      
    }
   


}

/// <summary>
/// 化妆品数据结构
/// </summary>
public class Cosmetics
{
    public int ID { get; set; }
    public int GRADE { get; set; }
    public int TIMES { get; set; }
    public string NAME { get; set; }
    public string DESCRIPTION { get; set; }

    public Cosmetics(int _id, int _grade, int _times, string _name, string _description)
    {
        this.ID = _id;
        this.GRADE = _grade;
        this.TIMES = _times;
        this.NAME = _name;
        this.DESCRIPTION = _description;
    }
}
