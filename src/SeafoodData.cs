/*
 * Loads seafood tier rows from a JSON file, then derives the upgrade cost shown to the player and
 * the current profit for slot 3 of the shared GameData arrays. Awake publishes the instance
 * through a static property; Start reads and parses the file inside the first step of a coroutine,
 * fills datalist, then asks GameData to set up the base cost for slot 3. UpdateCost formats the
 * cost GameData holds for that slot. Profit picks a multiplier tier by comparing the slot's level
 * against the GRADE of each row, combines it with level, ad, map and epic factors, and writes the
 * result back into GameData.
 */
using CognitioConsulting.Numerics;
using LitJson;
using System.Collections;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

public class SeafoodData : MonoBehaviour
{
    //餐厅数据类
    public static SeafoodData seafoodData1;

    /// <summary>
    /// Set in Awake; each Awake overwrites it, so with several instances the last one to wake is
    /// returned.
    /// </summary>
    public static SeafoodData seafoodData
    {
        get
        {
            return seafoodData1;
        }

        set
        {
            seafoodData1 = value;
        }
    }

    //存放服务器表json的值
    public JsonData SeafoodDataJ;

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
    public List<Seafood> datalist = new List<Seafood>();

    private void Awake()
    {
        seafoodData = this;
    }


    //在游戏开始的时候调用一次
    private void Start()
    {
        // The coroutine runs up to its first yield before StartCoroutine returns, and the file is
        // read and parsed before that yield, so SeafoodDataJ is set when TraversalData runs.
        StartCoroutine(Init());
        TraversalData();
        // Slot 3 is the same index UpdateCost and Profit read from GameData.
        GameData.Instance.InitBaseCost(3);
    }

    IEnumerator Init()
    {
        string p = Application.streamingAssetsPath + "/GameData/seafood.json";

        string json = "";

        WWW www = new WWW(p);

        while (!www.isDone)
        {

        }

        json = www.text;

        SeafoodDataJ = JsonMapper.ToObject(json);

        yield return 0;
    }

    // Update is called once per frame
    void Update()
    {

    }


    //遍历数据
    public void TraversalData()
    {
        for (int i = 0; i < SeafoodDataJ.Count; i++)
        {
            // One Seafood per JSON row in file order; id, grade and times must be JSON integers
            // for the casts, and Profit later indexes this list by position.
            datalist.Add(new Seafood((int)SeafoodDataJ[i]["id"], (int)SeafoodDataJ[i]["grade"]
                , (int)SeafoodDataJ[i]["times"], SeafoodDataJ[i]["name"].ToString()
                , SeafoodDataJ[i]["description"].ToString()));
        }
    }

    //升级费用
    public System.Numerics.BigInteger UpdateCost()
    {
        BigDecimal cost = GameData.Instance.CashDecimal[3];

        // Below 100 the value keeps two decimals through the fixed-point format, so 7.5 becomes
        // 7.50; from 100 up only the whole part is kept, so 1234.56 becomes 1234. Format and parse
        // both use the invariant culture so the text round trip does not depend on the device
        // locale.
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

        // The slot 3 level selects tier k when it lies in [datalist[k].GRADE,
        // datalist[k+1].GRADE), with the last tier open-ended from datalist[17].GRADE, so this
        // needs at least 18 rows in rising GRADE order. A level below datalist[0].GRADE matches no
        // branch, and times keeps the value from the previous call.
        if (GameData.instance.itemCurrentLevel[3] >= datalist[0].GRADE &&
           GameData.instance.itemCurrentLevel[3] < datalist[1].GRADE)
        {
            // Each tier multiplies the one before: ×2, then ×3 three times (6, 18, 54), ×6 three
            // times (324, 1944, 11664), then ×10, ×20 and ×30 up to 69984000.
            times = 1;
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[1].GRADE &&
           GameData.instance.itemCurrentLevel[3] < datalist[2].GRADE)
        {
            times = 2;
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[2].GRADE &&
           GameData.instance.itemCurrentLevel[3] < datalist[3].GRADE)
        {
            times = 6;
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[3].GRADE &&
           GameData.instance.itemCurrentLevel[3] < datalist[4].GRADE)
        {
            times = 18;
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[4].GRADE &&
           GameData.instance.itemCurrentLevel[3] < datalist[5].GRADE)
        {
            times = 54;
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[5].GRADE &&
           GameData.instance.itemCurrentLevel[3] < datalist[6].GRADE)
        {
            times = 324;
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[6].GRADE &&
           GameData.instance.itemCurrentLevel[3] < datalist[7].GRADE)
        {
            times = 1944;
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[7].GRADE &&
           GameData.instance.itemCurrentLevel[3] < datalist[8].GRADE)
        {
            times = 11664;
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[8].GRADE &&
           GameData.instance.itemCurrentLevel[3] < datalist[9].GRADE)
        {
            times = 116640;
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[9].GRADE &&
           GameData.instance.itemCurrentLevel[3] < datalist[10].GRADE)
        {
            times = 2332800;
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[10].GRADE &&
           GameData.instance.itemCurrentLevel[3] < datalist[11].GRADE)
        {
            times = 69984000;
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[11].GRADE &&
           GameData.instance.itemCurrentLevel[3] < datalist[12].GRADE)
        {
            // An int literal times a parsed BigInteger yields a BigInteger, so products past the
            // int range, such as 69984000 × 60 = 4199040000, do not overflow; later tiers keep
            // multiplying by 65, 85, 200, 700, 1800 and 80000.
            times = 69984000 * System.Numerics.BigInteger.Parse("60");
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[12].GRADE &&
           GameData.instance.itemCurrentLevel[3] < datalist[13].GRADE)
        {
            times = 69984000 * System.Numerics.BigInteger.Parse("60") *
                System.Numerics.BigInteger.Parse("65");
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[13].GRADE &&
           GameData.instance.itemCurrentLevel[3] < datalist[14].GRADE)
        {
            times = 69984000 * System.Numerics.BigInteger.Parse("60") *
                System.Numerics.BigInteger.Parse("65") * System.Numerics.BigInteger.Parse("85");
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[14].GRADE &&
           GameData.instance.itemCurrentLevel[3] < datalist[15].GRADE)
        {
            times = 69984000 * System.Numerics.BigInteger.Parse("60") *
                System.Numerics.BigInteger.Parse("65") * System.Numerics.BigInteger.Parse("85") *
                System.Numerics.BigInteger.Parse("200");
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[15].GRADE &&
           GameData.instance.itemCurrentLevel[3] < datalist[16].GRADE)
        {
            times = 69984000 * System.Numerics.BigInteger.Parse("60") *
                System.Numerics.BigInteger.Parse("65") * System.Numerics.BigInteger.Parse("85") *
                System.Numerics.BigInteger.Parse("200") * System.Numerics.BigInteger.Parse("700");
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[16].GRADE &&
           GameData.instance.itemCurrentLevel[3] < datalist[17].GRADE)
        {
            times = 69984000 * System.Numerics.BigInteger.Parse("60") *
                System.Numerics.BigInteger.Parse("65") * System.Numerics.BigInteger.Parse("85") *
                System.Numerics.BigInteger.Parse("200") * System.Numerics.BigInteger.Parse("700") *
                System.Numerics.BigInteger.Parse("1800");
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[17].GRADE)
        {
            times = 69984000 * System.Numerics.BigInteger.Parse("60") *
                System.Numerics.BigInteger.Parse("65") * System.Numerics.BigInteger.Parse("85") *
                System.Numerics.BigInteger.Parse("200") * System.Numerics.BigInteger.Parse("700") *
                System.Numerics.BigInteger.Parse("1800") * System.Numerics.BigInteger.Parse("80000");
        }

        BigInteger xbase = times;
        // Per-level factor: 500 at level 1 plus 70 for each level above it, so level 10 gives
        // 1130.
        BigDecimal xper = 500 + 70 * (GameData.instance.itemCurrentLevel[3] - 1);
        // Reads the ad multiplier from GameData, not this class's own adTimes field.
        BigDecimal xadtime = GameData.instance.adTimes * 1.0f;
        // Adds 1 percent per point of epicTimes[18], so 25 gives about 1.25.
        BigDecimal xspecial = 1 + GameData.instance.epicTimes[18] * 0.01f;
        // CityCounter 1 reads MapTimes[0], so the counter must be at least 1.
        BigInteger xmap = GameData.instance.MapTimes[GameData.instance.CityCounter - 1];

        // Example: times 2, level 10, adTimes 2, map factor 1 and epicTimes[18] at 0 give 2 × 1130
        // × 2 × 1 × 1 = 4520.
        BigDecimal profitMap = xbase * xper * xadtime * xmap * xspecial;
        // Each call writes the whole part into GameData's slot 3 as well as into the profit field.
        GameData.instance.AreaProfit[3] = profitMap.GetWholePart();

        profit = profitMap.GetWholePart();
        return profit;
    }
}
//模型
public class Seafood
{
    /// <summary>
    /// One row of the seafood JSON. Profit reads only GRADE from these rows; its multipliers come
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

    public Seafood(int _id, int _grade, int _times, string _name, string _description)
    {
        ID = _id;
        GRADE = _grade;
        TIMES = _times;
        NAME = _name;
        DESCRIPTION = _description;
    }
}
