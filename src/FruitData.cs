/*
 * Loads the fruit tier table from fruits.json under streamingAssets into a list of Fruit entries
 * and computes upgrade cost and profit for GameData slot 1. Awake publishes the instance
 * statically. Start relies on Init parsing the file before its first yield, so TraversalData can
 * fill datalist at once. UpdateCost and Profit read GameData arrays at index 1, store results in
 * this object's public fields, and Profit also writes AreaProfit[1].
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using CognitioConsulting.Numerics;
using System.Numerics;

public class FruitData : MonoBehaviour {
    /// <summary>
    /// Backing field for the static fruitData property, assigned in Awake.
    /// </summary>
    public static FruitData fruitData1;
    public JsonData FruitDataJ;
    public List<Fruit> datalist = new List<Fruit>();
    public BigInteger mapTimes = 1;
    public static FruitData fruitData { get => fruitData1; set => fruitData1 = value; }
   
    //升级所需
    public BigInteger updateCost;
    public int currentGrade;
    /// <summary>
    /// Tier multiplier picked by Profit; it is left unchanged when no tier matches the level.
    /// </summary>
    public BigInteger times;
    public BigInteger profit;
    public int adTimes;
    /// <summary>
    /// Displayed cost from UpdateCost: rounded to two decimals below 100, whole part from 100 up.
    /// </summary>
    public BigDecimal updateShowText;

    void Awake()
    {
        fruitData = this;
    }

    void Start () {
        // Init runs synchronously until its first yield, and it parses the JSON before that, so
        // TraversalData below sees FruitDataJ already set.
        StartCoroutine(Init());

        TraversalData();
        // Slot 1 is this item's index into every GameData array used here.
        GameData.Instance.InitBaseCost(1);
    }
    IEnumerator Init()
    {
        string filePath = Application.streamingAssetsPath + "/GameData/fruits.json";
        string jsonStr = "";
        WWW www = new WWW(filePath);
        // Busy-waits for the request rather than yielding, keeping loading in the synchronous part
        // of the coroutine.
        while (!www.isDone)
        {
        }
        jsonStr = www.text;
        FruitDataJ = JsonMapper.ToObject(jsonStr);
        yield return 0;

    }
    void Update()
    {
    }

    public void TraversalData()
    {
        for(int i = 0;i < FruitDataJ.Count; i++)
        {
            // Appends entries in file order; Profit indexes datalist 0 through 17 and expects
            // grades to ascend.
            datalist.Add(new Fruit((int)FruitDataJ[i]["id"], (int)FruitDataJ[i]["grade"], (int)FruitDataJ[i]["times"], FruitDataJ[i]["name"].ToString(), FruitDataJ[i]["description"].ToString()));
        }
        
    }

    public BigInteger UpdateCost()
    {
        BigDecimal tempUpdateCost = GameData.Instance.CashDecimal[1];
        // Example: 7.456 becomes "7.46" via the invariant F format and is parsed back; 1500.9
        // becomes 1500.
        if (tempUpdateCost < 100)
        {
            updateShowText = BigDecimal.Parse(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F}", double.Parse(tempUpdateCost.ToString(), System.Globalization.CultureInfo.InvariantCulture)));
        }
        else
        {
            updateShowText = tempUpdateCost.GetWholePart();
        }

        // The returned BigInteger cannot hold updateShowText's fraction, so a cost such as 7.46
        // loses its decimals here.
        return updateCost = (BigInteger)updateShowText;
    }

    /// <summary>
    /// Picks the tier whose GRADE range holds the slot-1 level, comparing each entry with the next
    /// one. Values grow by factors 3, 2, 3, 5, 5, 5, 7, 8, 10, 10, 25, then 60, 150, 250, 1000,
    /// 3000, 125000.
    /// </summary>
    public BigInteger Profit()
    {
        //将现有水果的倍数累乘
        if ((GameData.instance.itemCurrentLevel[1] >= datalist[0].GRADE) && GameData.instance.itemCurrentLevel[1] < datalist[1].GRADE)
        {
            times = 1;
        }
        else if ((GameData.instance.itemCurrentLevel[1] >= datalist[1].GRADE) && GameData.instance.itemCurrentLevel[1] < datalist[2].GRADE)
        {
            times = 3;
        }
        else if ((GameData.instance.itemCurrentLevel[1] >= datalist[2].GRADE) && GameData.instance.itemCurrentLevel[1] < datalist[3].GRADE)
        {
            times = 6;
        }
        else if ((GameData.instance.itemCurrentLevel[1] >= datalist[3].GRADE) && GameData.instance.itemCurrentLevel[1] < datalist[4].GRADE)
        {
            times = 18;
        }
        else if ((GameData.instance.itemCurrentLevel[1] >= datalist[4].GRADE) && GameData.instance.itemCurrentLevel[1] < datalist[5].GRADE)
        {
            times = 90;
        }
        else if ((GameData.instance.itemCurrentLevel[1] >= datalist[5].GRADE) && GameData.instance.itemCurrentLevel[1] < datalist[6].GRADE)
        {
            times = 450;
        }
        else if ((GameData.instance.itemCurrentLevel[1] >= datalist[6].GRADE) && GameData.instance.itemCurrentLevel[1] < datalist[7].GRADE)
        {
            times = 2250;
        }
        else if ((GameData.instance.itemCurrentLevel[1] >= datalist[7].GRADE) && GameData.instance.itemCurrentLevel[1] < datalist[8].GRADE)
        {
            times = 15750;
        }
        else if ((GameData.instance.itemCurrentLevel[1] >= datalist[8].GRADE) && GameData.instance.itemCurrentLevel[1] < datalist[9].GRADE)
        {
            times = 126000;
        }
        else if ((GameData.instance.itemCurrentLevel[1] >= datalist[9].GRADE) && GameData.instance.itemCurrentLevel[1] < datalist[10].GRADE)
        {
            times = 1260000;
        }
        else if ((GameData.instance.itemCurrentLevel[1] >= datalist[10].GRADE) && GameData.instance.itemCurrentLevel[1] < datalist[11].GRADE)
        {
            times = 12600000;
        }
        else if ((GameData.instance.itemCurrentLevel[1] >= datalist[11].GRADE) && GameData.instance.itemCurrentLevel[1] < datalist[12].GRADE)
        {
            times = 315000000;
        }
        else if ((GameData.instance.itemCurrentLevel[1] >= datalist[12].GRADE) && GameData.instance.itemCurrentLevel[1] < datalist[13].GRADE)
        {
            // 315000000 × 60 passes int range, so the BigInteger cast on the first operand keeps
            // the product exact.
            times = (BigInteger)315000000 * 60;
        }
        else if ((GameData.instance.itemCurrentLevel[1] >= datalist[13].GRADE) && GameData.instance.itemCurrentLevel[1] < datalist[14].GRADE)
        {
            times = (BigInteger)315000000 * 60 * 150;
        }
        else if ((GameData.instance.itemCurrentLevel[1] >= datalist[14].GRADE) && GameData.instance.itemCurrentLevel[1] < datalist[15].GRADE)
        {
            times = (BigInteger)315000000 * 60 * 150 * 250;
        }
        else if ((GameData.instance.itemCurrentLevel[1] >= datalist[15].GRADE) && GameData.instance.itemCurrentLevel[1] < datalist[16].GRADE)
        {
            times = (BigInteger)315000000 * 60 * 150 * 250 * 1000;
        }
        else if ((GameData.instance.itemCurrentLevel[1] >= datalist[16].GRADE) && GameData.instance.itemCurrentLevel[1] < datalist[17].GRADE)
        {
            times = (BigInteger)315000000 * 60 * 150 * 250 * 1000 * 3000;
        }
        else if (GameData.instance.itemCurrentLevel[1] == datalist[17].GRADE)
        {
            // Needs an exact match with the last grade; a level above it keeps the previous times.
            times = (BigInteger)315000000 * 60 * 150 * 250 * 1000 * 3000 * 125000;
        }

        BigInteger base_profit = times;
        //扩大位数
        BigDecimal coefficient = 15 + 1.8F * (GameData.instance.itemCurrentLevel[1] - 1);
        // Reads GameData's adTimes, not this class's field; zero yields zero profit.
        BigDecimal extraTime = GameData.instance.adTimes * 1.0;
        BigDecimal epiticTime = 1.0m + GameData.instance.epicTimes[18] * 0.01m;
        // Requires CityCounter >= 1 for a valid zero-based index.
        BigInteger mapTime = GameData.instance.MapTimes[GameData.instance.CityCounter - 1];

        BigDecimal prf = base_profit * coefficient * extraTime * mapTime * epiticTime;
        // The integer part goes both into AreaProfit[1] and into the return value.
        GameData.instance.AreaProfit[1] = prf.GetWholePart();
        return profit = prf.GetWholePart();
    }
}

public class Fruit
{
    public int ID { get; set; }
    public int GRADE { get; set; }
    public int TIMES { get; set; }
    public string NAME { get; set; }
    public string DESCRIPTION { get; set; }

    public Fruit(int _id, int _grade, int _times, string _name, string _description)
    {
        ID = _id;
        GRADE = _grade;
        TIMES = _times;
        NAME = _name;
        DESCRIPTION = _description;
    }
}
