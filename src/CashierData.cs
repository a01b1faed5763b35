/*
 * Loads the cashier table from cashier.json in StreamingAssets into datalist, exposed through the
 * static cashierData property that Awake points at the latest awakened instance. Start runs Init
 * first because TraversalData reads the JSON it parses. Init finishes parsing before its first
 * yield, which StartCoroutine reaches immediately.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.Numerics;

public class CashierData : MonoBehaviour
{
    public List<Cashier> datalist = new List<Cashier>();
    public JsonData CashierDataJ;
    public static CashierData cashierData1;
    public static CashierData cashierData
    {
        get
        {
            return cashierData1;
        }

        set
        {
            cashierData1 = value;
        }
    }
    void Awake()
    {
        cashierData = this;
    }
    void Start()
    {
        StartCoroutine(Init());
        TraversalData();
    }
    IEnumerator Init()
    {
        string path = Application.streamingAssetsPath + "/GameData/cashier.json";
        string str = "";
        WWW www = new WWW(path);
        while (!www.isDone)
        {

        }
        str = www.text;
        CashierDataJ = JsonMapper.ToObject(str);
        yield return 0;
    }
    public void TraversalData()
    {
        for (int i = 0; i < CashierDataJ.Count; i++)
        {
           datalist.Add(new Cashier(
               (int)CashierDataJ[i]["id"],
               CashierDataJ[i]["condition"].ToString(),
                BigInteger.Parse(CashierDataJ[i]["cost"].ToString()),
               (int)CashierDataJ[i]["grade"],
               (int)CashierDataJ[i]["customersFloor"]
               ));       
        }       
    }

    void Update()
    {
    }
}
