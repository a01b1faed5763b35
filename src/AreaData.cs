/*
 * Loads the area table from data.json in StreamingAssets into a list of Area rows, exposed through
 * the static areaData property that Awake points at the latest awakened instance. Start must call
 * Init before TraversalData, since TraversalData reads the JSON that Init parses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class AreaData : MonoBehaviour
{
    public  List<Area> datalist = new List<Area>();
    public JsonData AreaDataJ;
    public static AreaData areaData1;
    public  static AreaData areaData
    {
        get
        {
            return areaData1;
        }

        set
        {
            areaData1 = value;
        }
    }
    void Awake()
    {
        areaData = this;
    }
    void Start()
    {
        // Init parses the file before its first yield, and StartCoroutine runs it up to that yield
        // at once, so AreaDataJ is set when TraversalData runs.
        StartCoroutine(Init());
        TraversalData();
    }
    IEnumerator Init()
    {
        string path = Application.streamingAssetsPath + "/GameData/data.json";
        string str = "";
        WWW www = new WWW(path);
        while (!www.isDone)
        {

        }
        str = www.text;
        AreaDataJ = JsonMapper.ToObject(str);
        yield return 0;
    }
    public void TraversalData()
    {
        // Appends every entry to datalist without clearing it first, so a second call adds the
        // table again.
        for (int i = 0; i < AreaDataJ.Count; i++)
        {
            datalist.Add(new Area(
                (int)AreaDataJ[i]["id"],
                AreaDataJ[i]["title"].ToString(),
                (int)AreaDataJ[i]["floorPrice"],
                AreaDataJ[i]["name"].ToString(),
                AreaDataJ[i]["description"].ToString()
                ));
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
    
}


/// <summary>
/// One data.json row; FloorPrice comes from the JSON floorPrice field as an int.
/// </summary>
public class Area
{
    public Area(int _id, string _title, int _floorPrice, string _name, string _description)
    {
        ID = _id;
        Title = _title;
        FloorPrice = _floorPrice;
        NAME = _name;
        DESCRIPTION = _description;
    }
    public int ID
    {
        get; set;
    }
    public string Title
    {
        get; set;
    }
    public int FloorPrice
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
}
