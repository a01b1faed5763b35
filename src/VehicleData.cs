/*
 * Loads the tier table for one shop section from vehicle.json in StreamingAssets, turns each JSON
 * entry into a Vehicle record, and uses that table to price the next upgrade and to work out the
 * section's income. Every read and write goes to slot 10 of the shared GameData arrays. Start has
 * to load the file before TraversalData fills the list. Profit assumes the list holds at least
 * eighteen entries in rising GRADE order, and both Profit and UpdateCost assume GameData is ready.
 */
using LitJson;
using UnityEngine;
using System;
using CognitioConsulting.Numerics;
using System.Numerics;
using System.Collections;
using System.Collections.Generic;

public class VehicleData : MonoBehaviour
{
    public int mapTimes = 1;

    /// <summary>
    /// The single shared instance, assigned in Awake; if several VehicleData components awake, the
    /// last one assigned wins.
    /// </summary>
    public static VehicleData vehicleData1;

    public static VehicleData vehicleData
    {
        get { return vehicleData1; }
        set { vehicleData1 = value; }
    }

    public List<Vehicle> datalist = new List<Vehicle>();

    public JsonData VehicleDataJ;

    void Awake()
    {
        vehicleData = this;
    }

    void Start()
    {
        // StartCoroutine runs Init at once up to its first yield, and Init spins until the file is
        // read and parsed before it yields, so VehicleDataJ is already filled when TraversalData
        // runs on the next line.
        StartCoroutine(Init());
        TraversalData();
        GameData.Instance.InitBaseCost(10);
    }

    IEnumerator Init()
    {
        string file = Application.streamingAssetsPath + "/GameData/vehicle.json";
        string data = "";
        WWW reader = new WWW(file);
        while (!reader.isDone) { }
        data = reader.text;
        VehicleDataJ = JsonMapper.ToObject(data);
        yield return 0;
    }

    public void TraversalData()
    {
        // Each entry needs integer id, grade and times fields plus name and description; the
        // explicit int casts throw if a field is missing or of another type. Calling this twice
        // appends every entry again.
        for (int i = 0; i < VehicleDataJ.Count; i++)
        {
            datalist.Add(new Vehicle((int)VehicleDataJ[i]["id"], (int)VehicleDataJ[i]["grade"], (int)(VehicleDataJ[i]["times"]), VehicleDataJ[i]["name"].ToString(), VehicleDataJ[i]["description"].ToString()));
        }
    }


    public System.Numerics.BigInteger updateCost;
    public BigDecimal updateShowText;
    /// <summary>
    /// Takes the current upgrade cost from CashDecimal[10] and rounds it for display. Below 100 it
    /// keeps two decimals through the fixed-point format under the usual culture, so 37.456 becomes
    /// 37.46. From 100 up only the whole part is kept, so 1234.9 becomes 1234. The result is also
    /// stored in updateCost.
    /// </summary>
    public BigInteger UpdateCost()
    {
        BigDecimal cost = GameData.Instance.CashDecimal[10];
        if ((cost < 100))
        {
            updateShowText = BigDecimal.Parse(String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F}", double.Parse(cost.ToString(), System.Globalization.CultureInfo.InvariantCulture)));
        }
        else
        {
            updateShowText = cost.GetWholePart();
        }
        return updateCost = (BigInteger)updateShowText;
    }

    public int currentGrade;
    public BigInteger times;
    public BigInteger profit;
    public int adTimes;
    /// <summary>
    /// Income for this section is base × map multiplier × tier multiplier × ad multiplier × epic
    /// bonus. The product is cut to its whole part and written both to AreaProfit[10] and to
    /// profit.
    /// </summary>
    public BigInteger Profit()
    {
        //Vehicle
        if (GameData.instance.itemCurrentLevel[10] >= datalist[0].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[1].GRADE)
        {
            // The chain picks the tier whose GRADE band holds the current level, where each band
            // runs from one entry's GRADE up to the next entry's GRADE. A level below
            // datalist[0].GRADE or above datalist[17].GRADE matches no branch, so times keeps the
            // value from the previous call.
            times = 1;
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[1].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[2].GRADE)
        {
            times = 5;
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[2].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[3].GRADE)
        {
            times = 25;
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[3].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[4].GRADE)
        {
            times = 150;
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[4].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[5].GRADE)
        {
            times = 900;
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[5].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[6].GRADE)
        {
            times = 7200;
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[6].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[7].GRADE)
        {
            times = 100800;
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[7].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[8].GRADE)
        {
            times = 1814400;
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[8].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[9].GRADE)
        {
            times = 47174400;
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[9].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[10].GRADE)
        {
            times = 1415232000;
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[10].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[11].GRADE)
        {
            // From this tier on, each tier multiplies the previous tier's value by one more
            // factor, e.g. 1415232000 × 40 = 56609280000. The int operand is promoted to
            // BigInteger by the multiplication.
            times = 1415232000 * BigInteger.Parse("40");
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[11].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[12].GRADE)
        {
            times = 1415232000 * BigInteger.Parse("40") * BigInteger.Parse("45");
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[12].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[13].GRADE)
        {
            times = 1415232000 * BigInteger.Parse("40") * BigInteger.Parse("45") * BigInteger.Parse("50");
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[13].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[14].GRADE)
        {
            times = 1415232000 * BigInteger.Parse("40") * BigInteger.Parse("45") * BigInteger.Parse("50") * BigInteger.Parse("75");
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[14].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[15].GRADE)
        {
            times = 1415232000 * BigInteger.Parse("40") * BigInteger.Parse("45") * BigInteger.Parse("50") * BigInteger.Parse("75") * BigInteger.Parse("80");
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[15].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[16].GRADE)
        {
            times = 1415232000 * BigInteger.Parse("40") * BigInteger.Parse("45") * BigInteger.Parse("50") * BigInteger.Parse("75") * BigInteger.Parse("80") * BigInteger.Parse("150");
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[16].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[17].GRADE)
        {
            times = 1415232000 * BigInteger.Parse("40") * BigInteger.Parse("45") * BigInteger.Parse("50") * BigInteger.Parse("75") * BigInteger.Parse("80") * BigInteger.Parse("150") * BigInteger.Parse("250");
        }
        else if (GameData.instance.itemCurrentLevel[10] == datalist[17].GRADE)
        {
            // Only a level exactly equal to the last entry's GRADE reaches this top tier.
            times = 1415232000 * BigInteger.Parse("40") * BigInteger.Parse("45") * BigInteger.Parse("50") * BigInteger.Parse("75") * BigInteger.Parse("80") * BigInteger.Parse("150") * BigInteger.Parse("250") * BigInteger.Parse("2000");
        }
        System.Numerics.BigInteger initNum = System.Numerics.BigInteger.Parse("800000000000000000000000000000");
        System.Numerics.BigInteger addNum = System.Numerics.BigInteger.Parse("1200000000000000000000000000000");
        // Base income grows linearly with level: level 1 gives 8×10^29, and level 3 gives 8×10^29
        // + 2 × 1.2×10^30 = 3.2×10^30.
        BigInteger baseProfit = initNum + addNum * (GameData.instance.itemCurrentLevel[10] - 1);
        BigInteger tierTimes = times;
        BigDecimal adMultiplier = GameData.instance.adTimes * 1d;
        // The epic bonus acts as a percentage: an epicTimes[18] of 20 gives a factor of 1.2.
        BigDecimal epicMultiplier = (BigDecimal)1 + (BigDecimal)GameData.instance.epicTimes[18] * (BigDecimal)0.01f;
        // CityCounter is used as a one-based index into MapTimes.
        BigInteger mapMultiplier = GameData.instance.MapTimes[GameData.instance.CityCounter - 1];
        // Example: base 8×10^29, map multiplier 1, tier 5, ad multiplier 2 and epic factor 1.2
        // give 9.6×10^30.
        BigDecimal totalProfit = baseProfit * mapMultiplier * tierTimes * adMultiplier * epicMultiplier;
        GameData.instance.AreaProfit[10] = totalProfit.GetWholePart();
        return profit = totalProfit.GetWholePart();
    }
}

/// <summary>
/// A plain record for one JSON tier entry; of its fields, Profit reads only GRADE.
/// </summary>
public class Vehicle
{
    public Vehicle(int _id, int _grade, int _times, string _name, string _description)
    {
        ID = _id;
        GRADE = _grade;
        TIMES = _times;
        NAME = _name;
        DESCRIPTION = _description;
    }

    public int ID { get; set; }
    public int GRADE { get; set; }
    public int TIMES { get; set; }
    public string NAME { get; set; }
    public string DESCRIPTION { get; set; }
}
