/*
 * Loads mission definitions from mission.json under streamingAssets and turns each JSON entry into
 * a Missions object in datalist. Start relies on Init parsing the file before its first yield, so
 * TraversalData can read MissionJsonData right away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
//任务参数
public class MissionsData : MonoBehaviour {
    public static MissionsData missionsData1;
    public JsonData MissionJsonData;

    public List<Missions> datalist = new List<Missions>();
    public static MissionsData misssionsData { get => missionsData1; set => missionsData1 = value; }


    // Use this for initialization
    private void Start () {
        // Init completes its blocking load and parse before yielding, so the next call sees
        // MissionJsonData already set.
        StartCoroutine(Init());

        TraversalData();
    }
    IEnumerator Init()
    {
        string filePath = Application.streamingAssetsPath + "/GameData/mission.json";
        string jsonStr = "";
        WWW www = new WWW(filePath);
        // Waits without yielding so the load finishes inside the StartCoroutine call.
        while (!www.isDone)
        {
        }
        jsonStr = www.text;
        MissionJsonData = JsonMapper.ToObject(jsonStr);
        yield return 0;

    }
    public void TraversalData()
    {
        for (int i = 0; i < MissionJsonData.Count; i++)
        {
            // Each entry needs integer id, value, reward and rewardType and string name and
            // description; the list keeps file order.
            datalist.Add(new Missions((int)MissionJsonData[i]["id"], MissionJsonData[i]["name"].ToString(), MissionJsonData[i]["description"].ToString(), (int)MissionJsonData[i]["value"], (int)MissionJsonData[i]["reward"], (int)MissionJsonData[i]["rewardType"]));
        }
    }

    // Update is called once per frame
    void Update () {
		
	}
}

public class Missions
{
    public int ID { get; set; }
    public string NAME { get; set; }
    public string DESCRIPTION { get; set; }
    public int VALUE { get; set; }
    public int REWARD { get; set; }
    public int REWARDTYPE { get; set; }
    public Missions(int  _id, string _name, string _description, int _value, int _reward, int _rewardType)
    {
        ID = _id;
        NAME = _name;
        DESCRIPTION = _description;
        VALUE = _value;
        REWARD = _reward;
        REWARDTYPE = _rewardType;
    }
}
