using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// One shopper. It walks from its car (or the bus stop) to each shop of ShopOrder in turn, takes a
/// place in one of the shop's queues, is served at the counter and carries the area's takings
/// (Money, Shop.Sale), then queues at a checkout, pays Money into cash and walks back to its car, or
/// away when it came by bus. It walks in straight lines on game time.
/// Slots: ShopQueue[shop] is the place in that shop's queue, -1 at the counter, 99 for none;
/// CashierQueueOrder is the place in checkout CashierID's queue, -1 once paid, 99 for none.
/// PosStatus is 0 while never out of the car, 1 while out, 2 once back.
/// </summary>
public class Customer : MonoBehaviour
{
    public const int STATUS_READY = 0;            // out, about to choose its next shop
    public const int STATUS_GOSHOP = 1;           // walking to its place in a shop's queue
    public const int STATUS_QUEUE = 2;            // waiting in a shop's queue
    public const int STATUS_SALE = 3;             // at the counter, being served
    public const int STATUS_GOCHECKER = 4;        // going to the checkout, or waiting there for a place
    public const int STATUS_CHECKERQUEUE = 5;     // waiting in a checkout queue
    public const int STATUS_CHECKERACCOUNTS = 6;  // paying at the head of a checkout queue
    public const int STATUS_LEAVE = 7;            // paid, going back to the car or away

    private const float Speed = 4f;

    public Vector3 LastPosion;
    public int HasCar;
    public int ParkingLot = -1;
    public int PosStatus;
    public bool IsReturn;
    public System.Numerics.BigInteger Money;
    public Vector3 StartPos;
    public int CashierQueueOrder = 99;
    public int CashierID;
    public int QueueID;
    public int[] ShopQueue = { 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99 };
    // The pause before a shopper out of the car sets off.
    public float AddQueueTimeOffset;
    public int Status;
    // The place in ShopOrder of the shop it is going to.
    public int Index;
    public int NextShopId;
    // Where the current walk ends.
    public Vector3 TargetPos;
    public Vector3 LoadPos;
    public float ProgressTime;
    public float CheckProgressTime;
    public List<int> ShopOrder = new List<int>();
    public Transform NextPoint;
    public Family CursFamily;
    // It stands in the queue of shop NextShopId (not still walking to it).
    public bool Queueing;

    private List<Vector3> path = new List<Vector3>();
    private bool moving;

    public float GetSalespersonProgressTime()
    {
        return ProgressTime;
    }

    public float GetCheckProgressTime()
    {
        return CheckProgressTime;
    }

    public void SetStatus(int status)
    {
        Status = status;
    }

    /// <summary>
    /// A family's shopper steps out of the car.
    /// </summary>
    public void Show()
    {
        StartPos = transform.position;
        PosStatus = 1;
        IsReturn = false;
        Money = 0;
        Index = 0;
        AddQueueTimeOffset = Random.Range(0f, 1f);
        SetStatus(STATUS_READY);
    }

    /// <summary>
    /// A bus shopper appears at the bus stop; it leaves on foot.
    /// </summary>
    public void Show2()
    {
        HasCar = 0;
        Show();
    }

    /// <summary>
    /// Every open shop, in a random order.
    /// </summary>
    public void InitShopOrder()
    {
        ShopOrder = new List<int>();
        UpdateShopOrder();
        for (int i = ShopOrder.Count - 1; i > 0; i--)
        {
            int j = Random.Range(0, i + 1);
            int shop = ShopOrder[i];
            ShopOrder[i] = ShopOrder[j];
            ShopOrder[j] = shop;
        }
        Index = 0;
    }

    /// <summary>
    /// Adds the shops opened since the order was made.
    /// </summary>
    public void UpdateShopOrder()
    {
        for (int i = 0; i < MarketManager.Instance.ShopList.Count; i++)
        {
            if (!ShopOrder.Contains(i))
            {
                ShopOrder.Add(i);
            }
        }
    }

    public void SetMove(bool move, Vector3 target)
    {
        moving = false;
        if (move)
        {
            Walk(target);
        }
    }

    public void SavePosition()
    {
        LastPosion = transform.position;
    }

    /// <summary>
    /// The shop moved while this customer stands in its queue: it stands at its new place.
    /// </summary>
    public void UpdateMarketQueuePosition()
    {
        Place(ShopOf(NextShopId).QueuePos(QueueID, ShopQueue[NextShopId]));
    }

    /// <summary>
    /// The shop moved while this customer walks to its queue: it walks to the new place.
    /// </summary>
    public void UpdatePath()
    {
        Walk(ShopOf(NextShopId).QueuePos(QueueID, ShopQueue[NextShopId]));
    }

    /// <summary>
    /// The car stands somewhere else now: that is where the shopper goes back to.
    /// </summary>
    public void UpdateParking(Vector3 pos)
    {
        StartPos = pos;
        if (moving && Status == STATUS_LEAVE)
        {
            path[path.Count - 1] = pos;
            TargetPos = pos;
        }
    }

    /// <summary>
    /// Back to the starting state: hidden in the car, or returned to the pool for a bus shopper.
    /// </summary>
    public void Reset()
    {
        moving = false;
        SetStatus(STATUS_READY);
        PosStatus = 2;
        IsReturn = false;
        Queueing = false;
        Money = 0;
        Index = 0;
        NextShopId = 0;
        CashierQueueOrder = 99;
        for (int i = 0; i < ShopQueue.Length; i++)
        {
            ShopQueue[i] = 99;
        }
        SpawnPool pool = FamilyManager.Instance.SpawnPool;
        if (NextPoint != null)
        {
            if (pool.IsSpawned(NextPoint))
            {
                pool.Despawn(NextPoint);
            }
            else
            {
                Destroy(NextPoint.gameObject);
            }
            NextPoint = null;
        }
        if (HasCar == 0 && pool.IsSpawned(transform))
        {
            pool.Despawn(transform);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Runs after GameData has read this customer back and put it into its queue: it walks on to
    /// where it was going. A shopper already back in the car, or not out, stays hidden.
    /// </summary>
    public void Load()
    {
        if (PosStatus != 1 || IsReturn)
        {
            gameObject.SetActive(false);
            return;
        }
        if (Status != STATUS_READY && Status != STATUS_LEAVE)
        {
            Walk(LoadPos);
        }
    }

    /// <summary>
    /// Paid: out of the market and back to the car, where the family checks whether everyone is
    /// back; a bus shopper walks back to the bus stop and goes.
    /// </summary>
    public IEnumerator MoveForwardToLeave()
    {
        SetStatus(STATUS_LEAVE);
        CashierQueueOrder = -1;
        Walk(MarketManager.Instance.ReadyOutMarketPos.transform.position, StartPos);
        while (moving)
        {
            yield return null;
        }
        if (Status != STATUS_LEAVE)
        {
            yield break;
        }
        if (HasCar == 1)
        {
            IsReturn = true;
            PosStatus = 2;
            gameObject.SetActive(false);
            CursFamily.CheckAllCustomersBack();
        }
        else
        {
            BusManager.Instance.CustomerList.Remove(this);
            Reset();
        }
    }

    /// <summary>
    /// Called by the salesperson when the sale is done: the area's takings (Shop.Sale) go into
    /// Money, the customer is counted for the missions, and goes on.
    /// </summary>
    public void Served()
    {
        GameData data = GameData.Instance;
        Money += ShopOf(NextShopId).Sale();
        data.AreaServerdNum[NextShopId]++;
        switch (NextShopId)
        {
            case 0: data.AgriCustomer++; break;
            case 1: data.FruitCustomer++; break;
            case 3: data.SeafoodCustomer++; break;
            case 6: data.DressCustomer++; break;
            case 7: data.ElecCustomer++; break;
        }
        data.WriteAreaServerdNum();
        data.WriteMissionsData();
        ShopQueue[NextShopId] = 99;
        ProgressTime = 0;
        Index++;
        Next();
    }

    /// <summary>
    /// Called by the shop when this customer leaves the head of its queue for the counter.
    /// </summary>
    public void ToCounter(Vector3 counter)
    {
        ShopQueue[NextShopId] = -1;
        Queueing = false;
        SetStatus(STATUS_SALE);
        Walk(counter);
    }

    /// <summary>
    /// Called by the checkout when this customer has paid.
    /// </summary>
    public void Pay()
    {
        GameData.Instance.AddCash(Money);
        Money = 0;
        CheckProgressTime = 0;
        StartCoroutine(MoveForwardToLeave());
    }

    /// <summary>
    /// Moves every customer of a queue up into a free place ahead of it.
    /// </summary>
    public static void MoveUp(List<Customer> queue)
    {
        for (int i = 1; i < queue.Count; i++)
        {
            if (queue[i - 1] == null && queue[i] != null)
            {
                queue[i - 1] = queue[i];
                queue[i] = null;
                queue[i - 1].TakePlace(i - 1);
            }
        }
    }

    private void TakePlace(int slot)
    {
        if (Status >= STATUS_GOCHECKER)
        {
            CashierQueueOrder = slot;
            Walk(CheckerManager.Instance.Checkers[CashierID].GetComponent<Checker>().QueuePos(slot));
        }
        else
        {
            ShopQueue[NextShopId] = slot;
            Walk(ShopOf(NextShopId).QueuePos(QueueID, slot));
        }
    }

    /// <summary>
    /// Takes a free place in the next shop of ShopOrder that has one (the shop's queues in turn
    /// from CustomerForwardID); a shop whose queues are full is passed by. After the last shop it
    /// goes to the checkout, or straight out when it bought nothing.
    /// </summary>
    private void Next()
    {
        bool fromOutside = Status == STATUS_READY;
        for (; Index < ShopOrder.Count; Index++)
        {
            if (ShopOrder[Index] >= MarketManager.Instance.ShopList.Count)
            {
                continue;
            }
            Shop shop = ShopOf(ShopOrder[Index]);
            for (int k = 0; k < shop.TeamNum; k++)
            {
                int team = (shop.CustomerForwardID + k) % shop.TeamNum;
                int slot = shop.SalequeueQueueAll[team].IndexOf(null);
                if (slot >= 0)
                {
                    shop.CustomerForwardID = (team + 1) % shop.TeamNum;
                    shop.SalequeueQueueAll[team][slot] = this;
                    NextShopId = shop.ShopType;
                    QueueID = team;
                    ShopQueue[NextShopId] = slot;
                    Queueing = false;
                    SetStatus(STATUS_GOSHOP);
                    Vector3 place = shop.QueuePos(team, slot);
                    if (fromOutside)
                    {
                        Walk(MarketManager.Instance.ReadyInMarketPos.transform.position, place);
                    }
                    else
                    {
                        Walk(place);
                    }
                    return;
                }
            }
        }
        if (Money.IsZero)
        {
            StartCoroutine(MoveForwardToLeave());
            return;
        }
        SetStatus(STATUS_GOCHECKER);
        Walk(MarketManager.Instance.ReadyGoCheck.transform.position);
    }

    /// <summary>
    /// Takes a free place in the checkout queue with the fewest customers.
    /// </summary>
    private void JoinChecker()
    {
        List<GameObject> checkers = CheckerManager.Instance.Checkers;
        int best = -1;
        for (int i = 0; i < checkers.Count; i++)
        {
            if (checkers[i].GetComponent<Checker>().CheckerQueue.Contains(null) && (best < 0 || CheckerManager.Instance.CheckerQueueNum(i) < CheckerManager.Instance.CheckerQueueNum(best)))
            {
                best = i;
            }
        }
        if (best < 0)
        {
            return;
        }
        List<Customer> queue = checkers[best].GetComponent<Checker>().CheckerQueue;
        CashierID = best;
        SetStatus(STATUS_CHECKERQUEUE);
        TakePlace(queue.IndexOf(null));
        queue[CashierQueueOrder] = this;
    }

    private void Arrive()
    {
        if (Status == STATUS_GOSHOP)
        {
            SetStatus(STATUS_QUEUE);
            Queueing = true;
        }
        else if (Status == STATUS_SALE)
        {
            ShopOf(NextShopId).Salesperson[QueueID].GetComponent<Salesperson>().Reception = true;
        }
        else if (Status == STATUS_CHECKERQUEUE || Status == STATUS_CHECKERACCOUNTS)
        {
            SetStatus(CashierQueueOrder == 0 ? STATUS_CHECKERACCOUNTS : STATUS_CHECKERQUEUE);
        }
    }

    private void Place(Vector3 pos)
    {
        transform.position = pos;
        Walk(pos);
    }

    private void Walk(params Vector3[] points)
    {
        path.Clear();
        path.AddRange(points);
        TargetPos = points[points.Length - 1];
        if (NextPoint != null)
        {
            NextPoint.position = TargetPos;
        }
        moving = true;
    }

    private static Shop ShopOf(int id)
    {
        return MarketManager.Instance.ShopList[id].GetComponent<Shop>();
    }

    private void Update()
    {
        if (moving)
        {
            transform.position = Vector3.MoveTowards(transform.position, path[0], Speed * Time.deltaTime);
            if ((transform.position - path[0]).sqrMagnitude < 0.0001f)
            {
                path.RemoveAt(0);
                if (path.Count == 0)
                {
                    moving = false;
                    Arrive();
                }
            }
        }
        else if (Status == STATUS_READY && PosStatus == 1)
        {
            AddQueueTimeOffset -= Time.deltaTime;
            if (AddQueueTimeOffset <= 0)
            {
                Next();
            }
        }
        else if (Status == STATUS_GOCHECKER)
        {
            JoinChecker();
        }
    }
}
