/*
 * Loads parking-space grade and cost rows from a JSON file in streaming assets, keeps them as
 * Parking objects plus a parallel cost array, and derives space counts, lane counts and ad-upgrade
 * costs from the current grades. Awake publishes the instance through a static property; Start
 * then loads and parses the file, builds the list, copies the costs and refreshes spaceNum, in
 * that order. Remaining spaces are not counted here: callers set remainNum and remainNumShow, and
 * the used-space and full checks subtract them from spaceNum.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using CognitioConsulting.Numerics;
using System.Numerics;

public class ParkingData : MonoBehaviour
{
    //停车场数据类
    private static ParkingData parkingData1;

    /// <summary>
    /// Set in Awake, so it is null before then; each Awake overwrites it, so with several instances
    /// the last one to wake is returned.
    /// </summary>
    public static ParkingData parkingData
    {
        get
        {
            return parkingData1;
        }

        set
        {
            parkingData1 = value;
        }
    }

    [HideInInspector]
    public int currentGrade = 1;
    [HideInInspector]
    public int currentAdGrade = 1;//车道范围广告的等级

    [HideInInspector]
    public int spaceNum;
    [HideInInspector]
    public System.Numerics.BigInteger[] cost;
    [HideInInspector]
    public int remainNum;
    public int remainNumShow;//改变后的剩余车位数
    [HideInInspector]
    public int useNum;
    [HideInInspector]
    public System.Numerics.BigInteger updateCost;//升级费用
    [HideInInspector]
    public List<Parking> datalist = new List<Parking>();

    [HideInInspector]
    public float laneNum;//车道数
    JsonData parkingDataJ;

    private void Awake()
    {
        parkingData = this;
        // The cost array stays null between Awake and Start, until Start rebuilds it from the JSON
        // rows.
        cost = null;
    }

    private void Start()
    {
        // StartCoroutine runs Init at once up to its first yield, and Init reads and parses the
        // file before yielding, so parkingDataJ is set when TraversalData reads it.
        StartCoroutine(Init());
        TraversalData();
        cost = new System.Numerics.BigInteger[parkingDataJ.Count];

        //存储所有停车位费用
        for (int i = 0; i < parkingDataJ.Count; i++)
        {
            // Index i lines up between the array and the list because TraversalData adds exactly
            // one entry per JSON row.
            cost[i] = datalist[i].Cost;
        }

        ShowSpaceNum();
    }

    IEnumerator Init()
    {
        string path = Application.streamingAssetsPath + "/GameData/parkingSpace.json";

        string json = "";

        WWW www = new WWW(path);

        while (!www.isDone)
        {

        }

        json = www.text;

        parkingDataJ = JsonMapper.ToObject(json);

        yield return 0;
    }


    //遍历数据
    private void TraversalData()
    {
        for (int i = 0; i < parkingDataJ.Count; i++)
        {
            // The cost goes through text so values beyond any JSON number type still parse into a
            // BigInteger; grade must be a JSON integer for the cast.
            datalist.Add(new Parking((int)parkingDataJ[i]["grade"], System.Numerics.BigInteger.Parse(parkingDataJ[i]["cost"].ToString())));
        }
    }


    //根据等级获取停车位数量
    public int ShowSpaceNum()
    {
        // Six spaces per grade up to 8, then one grade behind: grade 8 gives 48, grade 9 also
        // gives 48, and grade 10 gives 54.
        if (currentGrade <= 8)
        {
            spaceNum = currentGrade * 6;
        }
        else
        {
            spaceNum = (currentGrade - 1) * 6;
        }

        return spaceNum;
    }

    //车位效率升级有关的函数方法，重载方法，传入等级参数求停车位数
    public int ShowSpaceNum(int currentGrade)
    {
        int spaces;
        // Same rule as the parameterless form, but for any grade passed in and without changing
        // spaceNum.
        if(currentGrade <= 8)
        {
            spaces = currentGrade * 6;
        }else
        {
            spaces = (currentGrade - 1) * 6;
        }
        return spaces;
    }


    //升级范围广告
    public System.Numerics.BigInteger LaneUpdateCost()
    {
        // The cost is 2^(currentAdGrade+1). For example, ad grade
        // 1 costs 4 and ad grade 3 costs 16.
        updateCost = System.Numerics.BigInteger.Pow(2, currentAdGrade + 1);
        return updateCost;
    }

    //获取车道数量
    public float LaneNum()
    {
        // Starts at 8 lanes for ad grade 1 and adds 0.8 per grade, so ad grade 6 gives 12.
        laneNum = 0.8f * (currentAdGrade - 1) + 8;
        return laneNum;
    }

    public bool isFull()
    {
        // The left call refreshes spaceNum before getUseNum subtracts remainNum from it, so this
        // is true exactly when remainNum is 0.
        return ShowSpaceNum() == getUseNum();
    }

    public int getUseNum()
    {
        return spaceNum - remainNum;
    }

    public int getShowUseNum()
    {
        // Same subtraction as getUseNum, but against the displayed remaining count instead of
        // remainNum.
        return spaceNum - remainNumShow;
    }
}

/// <summary>
/// One row of the parking JSON: a grade and its cost, copied into the cost array in Start.
/// </summary>
public class Parking
{
    private int grade;
    private System.Numerics.BigInteger cost;

    public int Grade
    {
        get { return grade; }
        set { grade = value; }
    }
    public System.Numerics.BigInteger Cost
    {
        get { return cost; }
        set { cost = value; }
    }
    public Parking(int _grade, System.Numerics.BigInteger _cost)
    {
        Grade = _grade;
        Cost = _cost;
    }
}
