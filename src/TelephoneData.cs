/*
 * Loads telephone tier rows from a JSON file, then derives the upgrade cost shown to the player
 * and the current profit for slot 8 of the shared GameData arrays. Awake publishes the instance
 * through a static property; Start reads and parses the file inside the first step of a coroutine,
 * fills datalist, then asks GameData to set up the base cost for slot 8. UpdateCost formats the
 * cost GameData holds for that slot. Profit picks a multiplier tier by the slot's level, scales a
 * very large base linearly with that level, and applies ad, map and epic factors before writing
 * the result back into GameData.
 */
using CognitioConsulting.Numerics;
using LitJson;
using System.Collections;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;

public class TelephoneData : MonoBehaviour
{
    //电话数据类
    public static TelephoneData telephoneData1;

    /// <summary>
    /// Set in Awake; each Awake overwrites it, so with several instances the last one to wake is
    /// returned.
    /// </summary>
    public static TelephoneData telephoneData
    {
        get
        {
            return telephoneData1;
        }

        set
        {
            telephoneData1 = value;
        }
    }

    //存放服务器表json的值
    public JsonData TelephoneDataJ;

    public BigInteger updateCost;//升级费用

    //进地图时当前等级
    public int currentGrade;

    public BigInteger mapTimes = new BigInteger(1);

    //进地图时当前倍数
    public BigInteger times;

    public BigInteger profit;

    public int adTimes;

    public BigDecimal updateShowText;

    //数据模型的链表
    public List<Telephone> datalist = new List<Telephone>();

    private void Awake()
    {
        telephoneData = this;
    }


    //在游戏开始的时候调用一次
    private void Start()
    {
        // StartCoroutine runs Init at once up to its first yield, and the file is read and parsed
        // before that yield, so TelephoneDataJ is set when TraversalData runs.
        StartCoroutine(Init());
        TraversalData();
        // Slot 8 is the same index UpdateCost and Profit read from GameData.
        GameData.Instance.InitBaseCost(8);
    }

    IEnumerator Init()
    {
        string p = Application.streamingAssetsPath + "/GameData/telephone.json";

        string json = "";

        WWW www = new WWW(p);

        while (!www.isDone)
        {

        }

        json = www.text;

        TelephoneDataJ = JsonMapper.ToObject(json);

        yield return 0;
    }

    // Update is called once per frame
    void Update()
    {

    }


    //遍历数据
    public void TraversalData()
    {
        for (int i = 0; i < TelephoneDataJ.Count; i++)
        {
            // One Telephone per JSON row in file order; id, grade and times must be JSON integers
            // for the casts, and Profit indexes this list by position.
            datalist.Add(new Telephone((int)TelephoneDataJ[i]["id"], (int)TelephoneDataJ[i]["grade"]
                , (int)TelephoneDataJ[i]["times"], TelephoneDataJ[i]["name"].ToString()
                , TelephoneDataJ[i]["description"].ToString()));
        }
    }

    //升级费用
    public System.Numerics.BigInteger UpdateCost()
    {
        BigDecimal cost = GameData.Instance.CashDecimal[8];

        // Below 100 the value keeps two decimals through the fixed-point format, so 3.2 becomes
        // 3.20; from 100 up only the whole part is kept. Format and parse both use the invariant
        // culture so the text round trip does not depend on the device locale.
        if (cost < 100)
        {
            updateShowText = BigDecimal.Parse(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F}", double.Parse(cost.ToString(), System.Globalization.CultureInfo.InvariantCulture)));
        }
        else
        {
            updateShowText = cost.GetWholePart();
        }

        // updateCost and the return value both come from converting updateShowText to BigInteger
        // through the BigDecimal library's conversion.
        return updateCost = updateShowText;
    }

    //当前收益
    public System.Numerics.BigInteger Profit()
    {

        // The slot 8 level selects tier k when it lies in [datalist[k].GRADE,
        // datalist[k+1].GRADE), with the last tier open-ended from datalist[17].GRADE, so at least
        // 18 rows in rising GRADE order are needed. A level below datalist[0].GRADE matches no
        // branch and times keeps the value from the previous call.
        if (GameData.instance.itemCurrentLevel[8] >= datalist[0].GRADE &&
           GameData.instance.itemCurrentLevel[8] < datalist[1].GRADE)
        {
            // Each tier multiplies the one before: ×5, ×5, ×6, ×7, ×6, ×9, ×16, ×30 and ×40,
            // reaching 1088640000.
            times = 1;
        }
        else if (GameData.instance.itemCurrentLevel[8] >= datalist[1].GRADE &&
           GameData.instance.itemCurrentLevel[8] < datalist[2].GRADE)
        {
            times = 5;
        }
        else if (GameData.instance.itemCurrentLevel[8] >= datalist[2].GRADE &&
           GameData.instance.itemCurrentLevel[8] < datalist[3].GRADE)
        {
            times = 25;
        }
        else if (GameData.instance.itemCurrentLevel[8] >= datalist[3].GRADE &&
           GameData.instance.itemCurrentLevel[8] < datalist[4].GRADE)
        {
            times = 150;
        }
        else if (GameData.instance.itemCurrentLevel[8] >= datalist[4].GRADE &&
           GameData.instance.itemCurrentLevel[8] < datalist[5].GRADE)
        {
            times = 1050;
        }
        else if (GameData.instance.itemCurrentLevel[8] >= datalist[5].GRADE &&
           GameData.instance.itemCurrentLevel[8] < datalist[6].GRADE)
        {
            times = 6300;
        }
        else if (GameData.instance.itemCurrentLevel[8] >= datalist[6].GRADE &&
           GameData.instance.itemCurrentLevel[8] < datalist[7].GRADE)
        {
            times = 56700;
        }
        else if (GameData.instance.itemCurrentLevel[8] >= datalist[7].GRADE &&
           GameData.instance.itemCurrentLevel[8] < datalist[8].GRADE)
        {
            times = 907200;
        }
        else if (GameData.instance.itemCurrentLevel[8] >= datalist[8].GRADE &&
           GameData.instance.itemCurrentLevel[8] < datalist[9].GRADE)
        {
            times = 27216000;
        }
        else if (GameData.instance.itemCurrentLevel[8] >= datalist[9].GRADE &&
           GameData.instance.itemCurrentLevel[8] < datalist[10].GRADE)
        {
            times = 1088640000;
        }
        else if (GameData.instance.itemCurrentLevel[8] >= datalist[10].GRADE &&
           GameData.instance.itemCurrentLevel[8] < datalist[11].GRADE)
        {
            // 1088640000 still fits in an int; from here each product gets a parsed BigInteger
            // factor so it cannot overflow, multiplying in turn by 50, 60, 75, 100, 125, 180, 240
            // and 6500.
            times = 1088640000 * System.Numerics.BigInteger.Parse("50");
        }
        else if (GameData.instance.itemCurrentLevel[8] >= datalist[11].GRADE &&
           GameData.instance.itemCurrentLevel[8] < datalist[12].GRADE)
        {
            times = 1088640000 * System.Numerics.BigInteger.Parse("50") *
                System.Numerics.BigInteger.Parse("60");
        }
        else if (GameData.instance.itemCurrentLevel[8] >= datalist[12].GRADE &&
           GameData.instance.itemCurrentLevel[8] < datalist[13].GRADE)
        {
            times = 1088640000 * System.Numerics.BigInteger.Parse("50") *
                System.Numerics.BigInteger.Parse("60") * System.Numerics.BigInteger.Parse("75");
        }
        else if (GameData.instance.itemCurrentLevel[8] >= datalist[13].GRADE &&
           GameData.instance.itemCurrentLevel[8] < datalist[14].GRADE)
        {
            times = 1088640000 * System.Numerics.BigInteger.Parse("50") *
                System.Numerics.BigInteger.Parse("60") * System.Numerics.BigInteger.Parse("75") *
                System.Numerics.BigInteger.Parse("100");
        }
        else if (GameData.instance.itemCurrentLevel[8] >= datalist[14].GRADE &&
           GameData.instance.itemCurrentLevel[8] < datalist[15].GRADE)
        {
            times = 1088640000 * System.Numerics.BigInteger.Parse("50") *
                System.Numerics.BigInteger.Parse("60") * System.Numerics.BigInteger.Parse("75") *
                System.Numerics.BigInteger.Parse("100") * System.Numerics.BigInteger.Parse("125");
        }
        else if (GameData.instance.itemCurrentLevel[8] >= datalist[15].GRADE &&
           GameData.instance.itemCurrentLevel[8] < datalist[16].GRADE)
        {
            times = 1088640000 * System.Numerics.BigInteger.Parse("50") *
                System.Numerics.BigInteger.Parse("60") * System.Numerics.BigInteger.Parse("75") *
                System.Numerics.BigInteger.Parse("100") * System.Numerics.BigInteger.Parse("125") *
                System.Numerics.BigInteger.Parse("180");
        }
        else if (GameData.instance.itemCurrentLevel[8] >= datalist[16].GRADE &&
           GameData.instance.itemCurrentLevel[8] < datalist[17].GRADE)
        {
            times = 1088640000 * System.Numerics.BigInteger.Parse("50") *
                System.Numerics.BigInteger.Parse("60") * System.Numerics.BigInteger.Parse("75") *
                System.Numerics.BigInteger.Parse("100") * System.Numerics.BigInteger.Parse("125") *
                System.Numerics.BigInteger.Parse("180") * System.Numerics.BigInteger.Parse("240");
        }
        else if (GameData.instance.itemCurrentLevel[8] >= datalist[17].GRADE)
        {
            times = 1088640000 * System.Numerics.BigInteger.Parse("50") *
                System.Numerics.BigInteger.Parse("60") * System.Numerics.BigInteger.Parse("75") *
                System.Numerics.BigInteger.Parse("100") * System.Numerics.BigInteger.Parse("125") *
                System.Numerics.BigInteger.Parse("180") * System.Numerics.BigInteger.Parse("240") *
                System.Numerics.BigInteger.Parse("6500");
        }

        // Parsed from text because 2.5 × 10^20 exceeds the range of long and cannot be written as
        // an integer literal.
        BigInteger xbase = BigInteger.Parse("250000000000000000000");
        BigInteger xper = BigInteger.Parse("250000000000000000000");
        BigInteger xtimes = times;
        // Reads the ad multiplier from GameData, not this class's own adTimes field.
        BigDecimal xadtime = GameData.instance.adTimes * 1.0f;
        // xper × level − xper equals xper × (level − 1), so xbase2 works out to 2.5 × 10^20 ×
        // level; level 3 gives 7.5 × 10^20.
        BigInteger xper2 = xper * GameData.instance.itemCurrentLevel[8] - xper;
        BigInteger xbase2 = xbase + xper2;
        // CityCounter 1 reads MapTimes[0], so the counter must be at least 1.
        BigInteger xmap = GameData.instance.MapTimes[GameData.instance.CityCounter - 1];
        // Adds 1 percent per point of epicTimes[18], so 40 gives about 1.4.
        BigDecimal xspecial = 1 + GameData.instance.epicTimes[18] * 0.01f;

        // Example: level 3, times 5, map factor 1, adTimes 1 and epicTimes[18] at 0 give 7.5 ×
        // 10^20 × 5 = 3.75 × 10^21.
        BigDecimal profitMap = xbase2 * xmap * xtimes * xadtime * xspecial;
        // Each call writes the whole part into GameData's slot 8 as well as into the profit field.
        GameData.instance.AreaProfit[8] = profitMap.GetWholePart();

        profit = profitMap.GetWholePart();
        return profit;
    }
}
//模型
public class Telephone
{
    /// <summary>
    /// One row of the telephone JSON. Profit reads only GRADE from these rows; its multipliers come
    /// from constants in Profit, not from TIMES.
    /// </summary>
    public int ID
    {
        get; set;
    }
    public int GRADE
    {
        get; set;
    }
    public int TIMES
    {
        get; set;
    }
    public string NAME
    {
        get; set;
    }
    public string DESCRIPTION
    {
        get; set;
    }

    public Telephone(int _id, int _grade, int _times, string _name, string _description)
    {
        ID = _id;
        GRADE = _grade;
        TIMES = _times;
        NAME = _name;
        DESCRIPTION = _description;
    }
}
