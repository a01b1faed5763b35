/*
 * Holds the drinks tier table loaded from drinks.json and computes values for GameData slot 4.
 * Awake stores the component in a static field. Start parses the JSON before filling datalist with
 * Drink records and calling GameData.InitBaseCost(4). UpdateCost rounds GameData.CashDecimal[4]
 * for updateShowText and updateCost. Profit multiplies the level's tier multiplier by level, ad,
 * map and epic factors, stores the whole part in GameData.AreaProfit[4] and returns it. Fraction
 * separately splits a decimal into an exact numerator and a power-of-ten denominator.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;
using static GameData;
using CognitioConsulting.Numerics;

public class DrinkData : MonoBehaviour
{
    /// <summary>
    /// Awake writes it, so it points to the most recent instance; drinkData just reads and writes
    /// it.
    /// </summary>
    public static DrinkData drinkDataInstance;
    public static DrinkData drinkData
    {
        get { return drinkDataInstance; }
        set { drinkDataInstance = value; }
    }
    public JsonData DrinkDataJ;
    /// <summary>
    /// Appended by TraversalData in file order; Profit needs entries 0 to 17 to exist.
    /// </summary>
    public List<Drink> datalist = new List<Drink>();
    public BigInteger updateCost;
    public BigInteger mapTimes = 1;
    public int currentGrade;
    public BigInteger times;
    public BigInteger profit;
    public int adTimes;
    public BigDecimal updateShowText;

    private void Awake()
    {
        drinkData = this;
    }
    /// <summary>
    /// Rebuilds the exact value of a decimal from its raw bits. The 96-bit integer becomes the
    /// numerator and 10 to the power of the scale becomes the denominator, so 1.25m gives (125,
    /// 100) and -1.25m gives (-125, 100).
    /// </summary>
    private (BigInteger, BigInteger) Fraction(decimal d)
    {
        int[] bits = decimal.GetBits(d);
        // The sign is bit 31 of bits[3]. Shifting by 30 and masking with 2 yields 2 when negative
        // and 0 otherwise, so this starts as -1 or 1.
        BigInteger numerator = BigInteger.One - (bits[3] >> 30 & 2);
        // bits[2], bits[1] and bits[0] are the high, middle and low 32 bits; each is cast through
        // uint so a set top bit isn't read as negative.
        numerator *= (BigInteger)(uint)bits[2] << 64 | (BigInteger)(uint)bits[1] << 32 | (BigInteger)(uint)bits[0];
        // The scale sits in bits 16 to 23 of bits[3] and ranges from 0 to 28 for a decimal.
        BigInteger denominator = BigInteger.Pow(10, bits[3] >> 16 & 0xFF);
        return (numerator, denominator);
    }

    private void Start()
    {
        // Init runs synchronously up to its first yield, which comes after parsing, so DrinkDataJ
        // is ready for TraversalData.
        StartCoroutine(Init());
        TraversalData();
        GameData.Instance.InitBaseCost(4);
    }

    private IEnumerator Init()
    {
        var path = "";
        var json = "";
     
        path = Application.streamingAssetsPath + "/GameData/drinks.json";
        WWW www = new WWW(path);
        while (!www.isDone)
        {
        }
        json = www.text;
        DrinkDataJ = JsonMapper.ToObject(json);
        yield return 0;

    }

    /// <summary>
    /// 遍历数据
    /// </summary>
    public void TraversalData()
    {
        // Reads DrinkDataJ as an array. A second call would add each row again, since datalist
        // isn't cleared.
        for (int i = 0; i < DrinkDataJ.Count; i++)
        {
            datalist.Add(new Drink((int)DrinkDataJ[i]["id"], (int)DrinkDataJ[i]["grade"], (int)DrinkDataJ[i]["times"], DrinkDataJ[i]["name"].ToString(), 
            DrinkDataJ[i]["description"].ToString())) ;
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
        // Values under 100 pass through double and the "F" format in the invariant culture,
        // keeping two decimals (45.5 becomes 45.50); larger ones keep only their whole part.
        BigDecimal CashSp = GameData.Instance.CashDecimal[4];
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
    public BigInteger Profit()
    {
        // Tier bands run from one row's GRADE up to but not including the next. The final tier
        // needs the level to equal datalist[17].GRADE, and any other unmatched level leaves times
        // as it was.
        if (GameData.instance.itemCurrentLevel[4] >=datalist[0].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[1].GRADE)
        {
            times = 1;
        }
        else if (GameData.instance.itemCurrentLevel[4] >=datalist[1].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[2].GRADE)
        {
            times = 2;
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[2].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[3].GRADE)
        {
            times = 8;
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[3].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[4].GRADE)
        {
            times = 40;
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[4].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[5].GRADE)
        {
            times = 200;
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[5].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[6].GRADE)
        {
            times = 1600;
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[6].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[7].GRADE)
        {
            times = 12800;
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[7].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[8].GRADE)
        {
            times = 128000;
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[8].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[9].GRADE)
        {
            times = 1920000;
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[9].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[10].GRADE)
        {
            times = 28800000;
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[10].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[11].GRADE)
        {
            times = 576000000;
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[11].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[12].GRADE)
        {
            // 576000000 × 75 = 43200000000 exceeds int, hence the BigInteger factors from this
            // tier on.
            times = 576000000 * BigInteger.Parse("75");
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[12].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[13].GRADE)
        {
            times = 576000000 * BigInteger.Parse("75") * BigInteger.Parse("60");
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[13].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[14].GRADE)
        {
            times = 576000000 * BigInteger.Parse("75") * BigInteger.Parse("60") * BigInteger.Parse("125");
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[14].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[15].GRADE)
        {
            times = 576000000 * BigInteger.Parse("75") * BigInteger.Parse("60") * BigInteger.Parse("125") * BigInteger.Parse("450");
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[15].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[16].GRADE)
        {
            times = 576000000 * BigInteger.Parse("75") * BigInteger.Parse("60") * BigInteger.Parse("125") * BigInteger.Parse("450") * BigInteger.Parse("700");
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[16].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[17].GRADE)
        {
            times = 576000000 * BigInteger.Parse("75") * BigInteger.Parse("60") * BigInteger.Parse("125") * BigInteger.Parse("450") * BigInteger.Parse("700") * BigInteger.Parse("1000");
        }
        else if (GameData.instance.itemCurrentLevel[4] == datalist[17].GRADE)
        {
            times = 576000000 * BigInteger.Parse("75") * BigInteger.Parse("60") * BigInteger.Parse("125") * BigInteger.Parse("450") * BigInteger.Parse("700") * BigInteger.Parse("1000") * BigInteger.Parse("40000");
        }


        var DrinkBaseProfit = times;
        // 25000 plus 4000 per level above 1: level 5 gives 25000 + 4 × 4000 = 41000.
        var DrinkLevelPorifity = (BigDecimal)(BigInteger.Parse("25000")+BigInteger.Parse("4000")* (GameData.instance.itemCurrentLevel[4] - 1));
        var SpecialSkillAD = (BigDecimal)((double)GameData.instance.adTimes);
        // Adds epicTimes[18] percent: 20 gives 1.2, and 0 leaves the profit unchanged.
        var SpecialSkillEpic = 1 + ((BigDecimal)GameData.instance.epicTimes[18]) * 0.01f;
        // Indexed by CityCounter - 1, so a CityCounter of 1 maps to MapTimes[0].
        var MapTime = GameData.instance.MapTimes[GameData.instance.CityCounter - 1];
        // Example: if level 5 falls in the tier with multiplier 2, then 2 × 41000 with adTimes 1,
        // map factor 1 and no epic bonus gives 82000. An adTimes of 0 gives 0.
        var profitBigDecimal = DrinkBaseProfit * DrinkLevelPorifity * SpecialSkillAD*MapTime* SpecialSkillEpic;
       GameData.instance.AreaProfit[4] = profitBigDecimal.GetWholePart();
        var DrinkProfit = profitBigDecimal.GetWholePart();
        return profit = DrinkProfit;


    }
}

/// <summary>
/// 饮品数据结构
/// </summary>
public class Drink
{
    public int ID { get; set; }
    public int GRADE { get; set; }
    public int TIMES { get; set; }
    public string NAME { get; set; }
    public string DESCRIPTION { get; set; }

    /// <summary>
    /// Only GRADE is read by Profit; TIMES is stored, but the multipliers are constants there.
    /// </summary>
    public Drink(int _id, int _grade, int _times, string _name, string _description)
    {
        this.ID = _id;
        this.GRADE = _grade;
        this.TIMES = _times;
        this.NAME = _name;
        this.DESCRIPTION = _description;
    }
}
