using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One open area's shop (ShopType = area index): its model for the level Lv, its salespeople and
/// their queues. Queue t (TeamNum of them, QueueLen places each, null for a free place) leads to
/// salesperson t, whose counter customer is CurCustomer[t]. Each salesperson takes
/// GetSaleTime(ShopType) times the number of salespeople for a sale, because CustomerCapacity
/// counts the whole area's sales a minute. The area sells CustomerCapacity times a minute, each
/// sale worth AreaProfit, and its customers carry the takings to the checkout, so the market
/// earns ProfitPerMin.
/// </summary>
public class Shop : MonoBehaviour
{
    public int ShopType;
    public int Lv = 1;
    // The queue the next customer is sent to.
    public int CustomerForwardID;
    // The salesperson who made the last sale.
    public int CurSaleID;
    public int SalespersonNum;
    public int SalespersonNum_max = 5;
    public int TeamNum;
    public int QueueLen = 4;
    public List<GameObject> Salesperson = new List<GameObject>();
    public List<Customer> CurCustomer = new List<Customer>();
    public List<List<Customer>> SalequeueQueueAll = new List<List<Customer>>();
    public GameObject ShopModel;

    private GameObject eff;
    // Selling time no customer has paid for yet.
    private double unsold;

    public void InitShop()
    {
        SalespersonNum = GameData.Instance.AreaCashierNum[ShopType];
    }

    /// <summary>
    /// The shop as last saved (GameData.LoadShop, which builds it through Creator), or a new one.
    /// WriteShopManagerInfo saves "shopNum" together with every shop's file.
    /// </summary>
    public void Read()
    {
        if (ES3.Load<int>("shopNum", 0) > ShopType)
        {
            GameData.Instance.LoadShop(ES2Reader.Create("Shop/shop_" + ShopType), this);
        }
        else
        {
            Creator();
        }
    }

    /// <summary>
    /// Builds the model for Lv and SalespersonNum salespeople in it, as
    /// MarketManager.addShopSalesperson places a hired one. A customer still at a counter keeps its
    /// sale going.
    /// </summary>
    public void Creator()
    {
        Destroy(ShopModel);
        ShopModel = Instantiate((GameObject)Resources.Load("Prefabs/shop/shop_" + (ShopType + 1) + "_" + Lv));
        ShopModel.transform.parent = transform;
        ShopModel.transform.localPosition = Vector3.zero;
        ShopModel.AddComponent<UIOpenClick>().id = 3 + ShopType;
        ChoiceQueueList();
        Salesperson.Clear();
        Vector3 first = MarketManager.Instance.transform.Find("ShopPosData/SalespersonPos/" + (ShopType + 1) + "/" + Lv).position;
        for (int i = 0; i < SalespersonNum; i++)
        {
            GameObject man = Instantiate((GameObject)Resources.Load("Prefabs/people/Salesperson"));
            man.transform.parent = ShopModel.transform;
            Vector3 pos = first;
            if (ShopType == 5)
            {
                pos.z += GameData.Instance.PosOffset[i];
            }
            else
            {
                pos.x += GameData.Instance.PosOffset[i];
            }
            man.transform.localPosition = pos;
            Salesperson salesperson = man.GetComponent<Salesperson>();
            salesperson.Order = i;
            salesperson.ShopOrder = ShopType;
            salesperson.init();
            salesperson.Reception = CurCustomer[i] != null;
            Salesperson.Add(man);
        }
        SetPos();
        UpdateEffPosition();
    }

    /// <summary>
    /// One queue, and one counter place, for each salesperson.
    /// </summary>
    public void ChoiceQueueList()
    {
        TeamNum = SalespersonNum;
        while (SalequeueQueueAll.Count < TeamNum)
        {
            SalequeueQueueAll.Add(new List<Customer>(new Customer[QueueLen]));
        }
        while (CurCustomer.Count < TeamNum)
        {
            CurCustomer.Add(null);
        }
    }

    public void UpdateLv()
    {
        Lv++;
        Creator();
    }

    /// <summary>
    /// The shop stands at its place in the layout for the current number of shops.
    /// </summary>
    public void SetPos()
    {
        GameObject[] pos = MarketManager.Instance.shopPosChange();
        if (ShopType < pos.Length && pos[ShopType] != null)
        {
            transform.position = pos[ShopType].transform.position;
        }
    }

    public void UpdateEffPosition()
    {
        Eff().transform.position = transform.position;
    }

    /// <summary>
    /// Shows the shop's effect; Update hides it once ExpressCheckout is over.
    /// </summary>
    public void StartAddEff()
    {
        Eff().SetActive(true);
        UpdateEffPosition();
    }

    public void AllClear()
    {
        for (int t = 0; t < TeamNum; t++)
        {
            for (int j = 0; j < QueueLen; j++)
            {
                SalequeueQueueAll[t][j] = null;
            }
            CurCustomer[t] = null;
        }
        Eff().SetActive(false);
    }

    public void CurCustomerResetPos(int j)
    {
        if (CurCustomer[j] != null)
        {
            CurCustomer[j].ToCounter(QueuePos(j, -1));
            CurCustomer[j].transform.position = CurCustomer[j].TargetPos;
        }
    }

    /// <summary>
    /// The customers this area has served (the missions count them).
    /// </summary>
    public int GetShopCustomerNum()
    {
        return GameData.Instance.AreaServerdNum[ShopType];
    }

    /// <summary>
    /// Where place slot of queue team is; slot -1 is the counter.
    /// </summary>
    public Vector3 QueuePos(int team, int slot)
    {
        return Salesperson[team].transform.position + new Vector3(0, 0, -1.2f * (slot + 2));
    }

    /// <summary>
    /// How long one sale takes a salesperson.
    /// </summary>
    public float SaleTime()
    {
        GameData data = GameData.Instance;
        return data.GetSaleTime(ShopType) * SalespersonNum * (data.ExpressCheckout ? data.FastSettlement / data.NormalSettlement : 1f);
    }

    /// <summary>
    /// What a customer served now pays for: one sale, or every sale the area had time for since
    /// the last customer took its share.
    /// </summary>
    public System.Numerics.BigInteger Sale()
    {
        double saleTime = GameData.Instance.GetSaleTime(ShopType);
        int sales = System.Math.Max(1, (int)(unsold / saleTime));
        unsold = System.Math.Max(0, unsold - sales * saleTime);
        return GameData.Instance.AreaProfit[ShopType] * sales;
    }

    private GameObject Eff()
    {
        if (eff == null)
        {
            eff = MarketManager.Instance.EffectManager.Find("shopEff_" + ShopType).gameObject;
        }
        return eff;
    }

    /// <summary>
    /// The head of a queue steps up to its salesperson's free counter once it stands in the queue,
    /// and the others move up behind it.
    /// </summary>
    private void Update()
    {
        unsold += Time.deltaTime;
        if (eff != null && eff.activeSelf && !GameData.Instance.ExpressCheckout)
        {
            eff.SetActive(false);
        }
        for (int t = 0; t < TeamNum; t++)
        {
            List<Customer> queue = SalequeueQueueAll[t];
            if (CurCustomer[t] == null && queue[0] != null && queue[0].Queueing)
            {
                CurCustomer[t] = queue[0];
                queue[0] = null;
                CurCustomer[t].ToCounter(QueuePos(t, -1));
            }
            Customer.MoveUp(queue);
        }
    }
}
