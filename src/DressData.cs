/*
 * Reads dress.json from StreamingAssets into a list of Dress tiers and derives two values from
 * GameData slot 6. After Awake stores the instance in a static field, Start loads the JSON, fills
 * datalist and calls GameData.InitBaseCost(6). UpdateCost turns GameData.CashDecimal[6] into a
 * display value and a BigInteger. Profit scales a tier multiplier by the level, ad, map and epic
 * factors, saving the whole part in GameData.AreaProfit[6] before returning it. Profit indexes
 * datalist, so Start has to have run first.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;
using static GameData;
using CognitioConsulting.Numerics;

public class DressData : MonoBehaviour
{
    /// <summary>
    /// Set by Awake; the dressData property is a plain wrapper over this field.
    /// </summary>
    public static DressData dressDataInstance;
    public static DressData dressData
    {
        get { return dressDataInstance; }
        set { dressDataInstance = value; }
    }
    public JsonData DressDataJ;
    public List<Dress> datalist = new List<Dress>();
    public BigInteger updateCost;
    public BigInteger mapTimes = 1;
    public int currentGrade;
    /// <summary>
    /// Kept across calls, so a level that fits no tier in Profit reuses the earlier multiplier.
    /// </summary>
    public BigInteger times;
    public BigInteger profit;
    public int adTimes;
    public BigDecimal updateShowText;
    private void Awake()
    {
        dressData = this;
    }

    private void Start()
    {
        // Must come before TraversalData. Init reads and parses dress.json before its first yield,
        // and StartCoroutine runs it that far immediately.
        StartCoroutine(Init());
        TraversalData();
        GameData.Instance.InitBaseCost(6);
    }

    private IEnumerator Init()
    {
        var path = "";
        var json = "";

        path = Application.streamingAssetsPath + "/GameData/dress.json";
        WWW www = new WWW(path);
        while (!www.isDone)
        {
        }
        json = www.text;
        DressDataJ = JsonMapper.ToObject(json);
        yield return 0;

    }

    private void Update()
    {
    }

    /// <summary>
    /// 遍历数据
    /// </summary>
    public void TraversalData()
    {
        for (int i = 0; i < DressDataJ.Count; i++)
        {
            // LitJson's int cast requires id, grade and times to be stored as JSON integers; name
            // and description are taken through ToString.
            datalist.Add(new Dress((int)DressDataJ[i]["id"], (int)DressDataJ[i]["grade"], (int)DressDataJ[i]["times"], DressDataJ[i]["name"].ToString(),
            DressDataJ[i]["description"].ToString())) ;
        }
    }
    public BigInteger UpdateCost()
    {
        // Slot 6 holds this item's cash value. Under 100 it is printed with the invariant "F"
        // format (two decimals) and parsed back, so 3.7 becomes 3.70. At 100 or more it keeps only
        // its whole part.
        BigDecimal CashSp=GameData.Instance.CashDecimal[6];
        if (CashSp < 100)
        {
            updateShowText = BigDecimal.Parse(System.FormattableString.Invariant($"{double.Parse(CashSp.ToString(), System.Globalization.CultureInfo.InvariantCulture):F}"));
        }
        else
        {
            updateShowText = CashSp.GetWholePart();
        }
        // A BigInteger cannot carry the two decimals, so only updateShowText keeps them.
        return updateCost = (BigInteger)updateShowText;
     
    }
    public BigInteger Profit()
    {
        // Each branch tests one half-open band from datalist[k].GRADE up to datalist[k+1].GRADE.
        // The last branch needs the level to equal datalist[17].GRADE exactly, and at least 18
        // entries must be loaded.
        if (GameData.instance.itemCurrentLevel[6] >=datalist[0].GRADE && GameData.instance.itemCurrentLevel[6]<datalist[ 1].GRADE)
        {
            times = 1;
        }
        else if (GameData.instance.itemCurrentLevel[6] >=datalist[1].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[2].GRADE)
        {
            times = 2;
        }
        else if (GameData.instance.itemCurrentLevel[6] >=datalist[2].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[3].GRADE)
        {
            times = 6;
        }
        else if (GameData.instance.itemCurrentLevel[6] >=datalist[3].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[4].GRADE)
        {
            times = 24;
        }
        else if (GameData.instance.itemCurrentLevel[6] >=datalist[4].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[5].GRADE)
        {
            times = 120;
        }
        else if (GameData.instance.itemCurrentLevel[6] >=datalist[5].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[6].GRADE)
        {
            times = 960;
        }
        else if (GameData.instance.itemCurrentLevel[6] >=datalist[6].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[7].GRADE)
        {
            times = 7680;
        }
        else if (GameData.instance.itemCurrentLevel[6] >=datalist[7].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[8].GRADE)
        {
            times = 76800;
        }
        else if (GameData.instance.itemCurrentLevel[6] >=datalist[8].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[9].GRADE)
        {
            times = 1536000;
        }
        else if (GameData.instance.itemCurrentLevel[6] >=datalist[9].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[10].GRADE)
        {
            times = 53760000;
        }
        else if (GameData.instance.itemCurrentLevel[6] >=datalist[10].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[11].GRADE)
        {
            times = 1881600000;
        }
        else if (GameData.instance.itemCurrentLevel[6] >=datalist[11].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[12].GRADE)
        {
            // 1881600000 fits in int, but times 50 it gives 94080000000, so the BigInteger factor
            // keeps the product from overflowing.
            times = 1881600000 * BigInteger.Parse("50");
        }
        else if (GameData.instance.itemCurrentLevel[6] >=datalist[12].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[13].GRADE)
        {
            times = 1881600000 * BigInteger.Parse("50") * BigInteger.Parse("75");
        }
        else if (GameData.instance.itemCurrentLevel[6] >=datalist[13].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[14].GRADE)
        {
            times = 1881600000 * BigInteger.Parse("50") * BigInteger.Parse("75") * BigInteger.Parse("120");
        }
        else if (GameData.instance.itemCurrentLevel[6] >=datalist[14].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[15].GRADE)
        {
            times = 1881600000 * BigInteger.Parse("50") * BigInteger.Parse("75") * BigInteger.Parse("120") * BigInteger.Parse("240");
        }
        else if (GameData.instance.itemCurrentLevel[6] >=datalist[15].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[16].GRADE)
        {
            times = 1881600000 * BigInteger.Parse("50") * BigInteger.Parse("75") * BigInteger.Parse("120") * BigInteger.Parse("240") * BigInteger.Parse("600");
        }
        else if (GameData.instance.itemCurrentLevel[6] >=datalist[16].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[17].GRADE)
        {
            times = 1881600000 * BigInteger.Parse("50") * BigInteger.Parse("75") * BigInteger.Parse("120") * BigInteger.Parse("240") * BigInteger.Parse("600") * BigInteger.Parse("850");
        }
        else if (GameData.instance.itemCurrentLevel[6] == datalist[17].GRADE)
        {
            times = 1881600000 * BigInteger.Parse("50") * BigInteger.Parse("75") * BigInteger.Parse("120") * BigInteger.Parse("240") * BigInteger.Parse("600") * BigInteger.Parse("850") * BigInteger.Parse("25000");
        }


        var DressBaseProfit = times;
        // 900000000 plus 270000000 for each level after the first: level 2 gives 1170000000.
        var DressLevelPorifity = (BigDecimal)(BigInteger.Parse("900000000")+BigInteger.Parse("270000000")* (GameData.instance.itemCurrentLevel[6] - 1));
        // Taken from GameData.adTimes rather than this class's adTimes field; a value of 0 zeroes
        // the profit.
        var SpecialSkillAD = (BigDecimal)((double)GameData.instance.adTimes);
        var SpecialSkillEpic = 1 + ((BigDecimal)GameData.instance.epicTimes[18]) * 0.01f;
        // The index is CityCounter - 1, so a CityCounter of 1 reads MapTimes[0].
        var MapTime = GameData.instance.MapTimes[GameData.instance.CityCounter - 1];
        var profitBigDecimal = DressBaseProfit *DressLevelPorifity*SpecialSkillAD* MapTime * SpecialSkillEpic;
        // Stored in GameData's slot 6 and also returned, so both hold the same whole-number
        // profit.
        GameData.instance.AreaProfit[6] = profitBigDecimal.GetWholePart();
        var DressProfit = profitBigDecimal.GetWholePart();
        return profit = DressProfit;


    }

}

/// <summary>
/// 服装数据结构
/// </summary>
public class Dress
{
    public int ID { get; set; }
    public int GRADE { get; set; }
    public int TIMES { get; set; }
    public string NAME { get; set; }
    public string DESCRIPTION { get; set; }

    /// <summary>
    /// Profit uses only GRADE; its multipliers are constants in Profit, not TIMES.
    /// </summary>
    public Dress(int _id, int _grade, int _times, string _name, string _description)
    {
        this.ID = _id;
        this.GRADE = _grade;
        this.TIMES = _times;
        this.NAME = _name;
        this.DESCRIPTION = _description;
    }
}
