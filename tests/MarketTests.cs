/*
 * Runs the market in a GameHost on a save set past the tutorial and steps game time until a
 * shopper, car, checkout or bus reaches a chosen state, then checks money, queues, levels and what
 * a restart brings back. Market starts a host and waits for MarketManager.Instance. Until advances
 * the host in 0.05 s waits and fails the test if its condition never holds. The tests read the
 * game's singletons (FamilyManager, MarketManager, CheckerManager, GameData, BusManager) directly,
 * and the restart tests start a second host on the same save folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using Xunit;

// The market's life, in the host's scene with a save past the tutorial.
public class MarketTests
{
    /// <summary>
    /// Each call makes a new temp folder, so no two tests share a save.
    /// </summary>
    static string NewSave()
    {
        string save = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(save, "SaveFile.es3"), "{\"launch\": 1, \"CurTeachStep\": 49}");
        return save;
    }

    static GameHost Market(string save)
    {
        GameHost host = new GameHost(save);
        Until(host, () => MarketManager.Instance != null);
        return host;
    }

    /// <summary>
    /// At most 6000 waits of 0.05 s, which is 300 s of game time; done is tested once more after
    /// the loop, so a condition that never came true fails here.
    /// </summary>
    static void Until(GameHost host, Func<bool> done)
    {
        for (int i = 0; i < 6000 && !done(); i++)
        {
            host.Run("wait 0.05");
        }
        Assert.True(done());
    }

    static Checker Checkout()
    {
        // Index 0 is the first checkout counter; in its CheckerQueue, slot 0 is the head, the
        // shopper who pays.
        return CheckerManager.Instance.Checkers[0].GetComponent<Checker>();
    }

    [Fact]
    public void ShopperGoesFromCarToShopToCheckoutAndBackPayingTheTakings()
    {
        GameHost host = Market(NewSave());
        Until(host, () => FamilyManager.Instance.FamilyList.Count > 0);
        Family family = FamilyManager.Instance.FamilyList[0].GetComponent<Family>();
        Customer shopper = family.Customers[0].GetComponent<Customer>();
        Shop shop = MarketManager.Instance.ShopList[0].GetComponent<Shop>();
        // Shop 0's customer count before the shopper gets there; it is compared again once the
        // shopper reaches the checkout.
        int served = shop.GetShopCustomerNum();
        Until(host, () => shopper.Status == Customer.STATUS_CHECKERACCOUNTS);
        BigInteger money = shopper.Money;
        BigInteger cash = GameData.Instance.Cash;
        // The takings must be a positive whole multiple of area 0's profit.
        Assert.True(money > 0 && money % GameData.Instance.AreaProfit[0] == 0);
        Assert.True(shop.GetShopCustomerNum() > served);
        Until(host, () => shopper.CashierQueueOrder == -1);
        // CashierQueueOrder −1 means the shopper has left the queue; by then Cash must have grown
        // by exactly its money.
        Assert.Equal(cash + money, GameData.Instance.Cash);
        // Last, the family's car must start to drive out, shown by isMoveOutPark rising above 0.
        Until(host, () => family.isMoveOutPark > 0);
    }

    // Each shopper in the checkout queue by its family's lot: its place and what it carries.
    static Dictionary<int, string> CheckoutQueue()
    {
        Dictionary<int, string> queue = new Dictionary<int, string>();
        foreach (UnityEngine.GameObject go in FamilyManager.Instance.FamilyList)
        {
            Customer c = go.GetComponent<Family>().Customers[0].GetComponent<Customer>();
            // Only orders from 0 to 98 are kept; −1 and 99 or more are left out.
            if (c.CashierQueueOrder >= 0 && c.CashierQueueOrder < 99)
            {
                // Keyed by parking lot and held as text, so the queues from before and after a
                // restart, made of different objects, compare by value.
                queue[c.CursFamily.ParkingLot] = c.CashierQueueOrder + " " + c.Money;
            }
        }
        return queue;
    }

    [Fact]
    public void FamiliesShopsAndQueuedShoppersComeBackAfterARestart()
    {
        string save = NewSave();
        GameHost host = Market(save);
        // Shop 0 goes up one level before the save; the restarted shop must report Lv 2.
        MarketManager.Instance.updateShopLv(0);
        // Waits for at least two shoppers at the first checkout, with the head paying and under 1
        // s into it, so the save is taken in the middle of a checkout.
        Until(host, () => Checkout().CheckerQueue[1] != null && Checkout().CheckerQueue[0] != null
            && Checkout().CheckerQueue[0].Status == Customer.STATUS_CHECKERACCOUNTS && Checkout().CheckerQueue[0].CheckProgressTime < 1);
        // The queue and the family count below are read right after WriteAll, so they describe the
        // moment of the save.
        GameData.Instance.WriteAll();
        Dictionary<int, string> queue = CheckoutQueue();
        // Cars already driving out at the save leave at once on the restart.
        int families = FamilyManager.Instance.FamilyList.FindAll(f => f.GetComponent<Family>().isMoveOutPark != 2).Count;

        // A second host on the same folder acts as the restart; the expected family count leaves
        // out cars whose isMoveOutPark was 2 at the save.
        Market(save);
        Assert.Equal(families, FamilyManager.Instance.FamilyList.Count);
        // The restarted queue must have the same lots, places and money.
        Assert.Equal(queue, CheckoutQueue());
        Shop shop = MarketManager.Instance.ShopList[0].GetComponent<Shop>();
        Assert.Equal(2, shop.Lv);
        Assert.Single(shop.Salesperson);
    }

    [Fact]
    public void ACarBackFromThePoolCountsItsLotAfterALotUpgrade()
    {
        GameHost host = Market(NewSave());
        Until(host, () => FamilyManager.Instance.FamilyList.Count > 0);
        // The first car's transform is kept so it can be followed out of the spawn pool and back
        // in.
        UnityEngine.Transform first = FamilyManager.Instance.FamilyList[0].transform;
        // The lot grows while a car that has left waits in the pool, to come again.
        Until(host, () => !FamilyManager.Instance.SpawnPool.IsSpawned(first));
        // These three clicks open the parking panel, upgrade the lot and close it while that car
        // is out of play.
        host.Run("click parking");
        host.Run("click BT_ParkingUpdate");
        host.Run("click UI_Parking/BT_Back");
        Until(host, () => FamilyManager.Instance.SpawnPool.IsSpawned(first));
        FamilyManager.Instance.ControlFirstCusmoter(false);
        Until(host, () => FamilyManager.Instance.FamilyList.Count == 0);
        // With every family gone, the remaining count must read 12, the space count that the
        // parking panel test expects at grade 2.
        Assert.Equal("12", FamilyManager.Instance.RemainNumText.text);
    }

    // Seconds the next shopper to reach the head of the checkout takes to pay.
    static float PaySeconds(GameHost host)
    {
        // The shopper now at the head is passed over, so the timing starts from a new head that
        // has just begun paying.
        Customer paying = Checkout().CheckerQueue[0];
        Until(host, () => Checkout().CheckerQueue[0] != paying && Checkout().CheckerQueue[0] != null
            && Checkout().CheckerQueue[0].Status == Customer.STATUS_CHECKERACCOUNTS);
        Customer head = Checkout().CheckerQueue[0];
        // Starts from the time the head has already spent and adds 0.05 s for each wait until it
        // leaves slot 0, stopping at 100 s; the result is good to about one step, which the
        // callers' ±0.11 s allows.
        float seconds = head.CheckProgressTime;
        while (head.CashierQueueOrder == 0 && seconds < 100)
        {
            host.Run("wait 0.05");
            seconds += 0.05f;
        }
        return seconds;
    }

    [Fact]
    public void FastTrackCashierShortensTheCheckoutByItsRatio()
    {
        GameHost host = Market(NewSave());
        GameData data = GameData.Instance;
        float normal = data.CashierHandleTime(0);
        Assert.InRange(PaySeconds(host), normal - 0.11f, normal + 0.11f);
        data.FastTrackCashierIsTrue();
        // The expected time scales the normal one by FastTrackCashierTime over
        // NormalfastTrackCashierTime; for example, a ratio of 0.5 would make 4 s into 2 s.
        float fast = normal * data.FastTrackCashierTime / data.NormalfastTrackCashierTime;
        Assert.True(fast < normal);
        Assert.InRange(PaySeconds(host), fast - 0.11f, fast + 0.11f);
    }

    [Fact]
    public void ClearingTheBusesStopsEveryOne()
    {
        GameHost host = Market(NewSave());
        BusManager buses = BusManager.Instance;
        buses.CreaterBus();
        buses.CreaterBus();
        // A copy of BusList, so the buses created above can still be checked whatever AllClear
        // does to the list.
        List<UnityEngine.GameObject> list = new List<UnityEngine.GameObject>(buses.BusList);
        buses.AllClear();
        // After 15 s, each of those buses must be inactive and no bus customer may remain.
        host.Run("wait 15");
        Assert.All(list, bus => Assert.False(bus.activeSelf));
        Assert.Empty(buses.CustomerList);
    }

    // The first family of a new market, with its car parked in a space of the lot's grade.
    static Family ParkedFamily(GameHost host, Func<Family, bool> space)
    {
        Family family = null;
        // The lambda stores its match in family, so Until both tests for it and hands it back; a
        // match has MoveInUndergroundStatus 4, isMoveOutPark 0 and an active first customer, and
        // passes the caller's lot test.
        Until(host, () => (family = FamilyManager.Instance.FamilyList.ConvertAll(f => f.GetComponent<Family>())
            .Find(f => f.MoveInUndergroundStatus == 4 && f.isMoveOutPark == 0 && f.Customers[0].activeSelf && space(f))) != null);
        // Past the turn into the space.
        host.Run("wait 2");
        return family;
    }

    [Fact]
    public void ACarInTheSecondSixOfTheThirdGradeFacesItsSpaceAfterTheUpgrade()
    {
        GameHost host = Market(NewSave());
        // Enough cash for both lot upgrades.
        GameData.Instance.Cash = 100000;
        host.Run("click parking");
        host.Run("click BT_ParkingUpdate");
        host.Run("click UI_Parking/BT_Back");
        // A car in lots 7 to 12, which lie inside the 12 spaces of grade 2.
        Family family = ParkedFamily(host, f => f.ParkingLot >= 7 && f.ParkingLot <= 12);
        host.Run("click parking");
        host.Run("click BT_ParkingUpdate");
        host.Run("click UI_Parking/BT_Back");
        // After the second upgrade the lot is at grade 3; the car that was already parked must be
        // marked as on the left and turned to a yaw of 270°, checked to whole degrees.
        Assert.Equal(3, ParkingData.parkingData.currentGrade);
        Assert.True(family.isParkingInLeft);
        Assert.Equal(270, family.transform.rotation.eulerAngles.y, 0);
    }

    // A car saved while it waits in the entrance queue loads back into its queue slot, once.
    [Fact]
    public void AQueuedCarLoadsIntoItsQueueSlotOnce()
    {
        GameHost host = Market(NewSave());
        Until(host, () => FamilyManager.Instance.QueueList[0] != null);
        UnityEngine.Transform queued = FamilyManager.Instance.QueueList[0];
        // The car is written as entry 0 of FamilyQueueList with a saved count of 1, then loaded
        // straight back without a restart.
        GameData.Instance.WriteFamilyComponent(ES2Writer.Create("FamilyQueueList/Family_0"), queued.gameObject);
        ES3.Save("FamilyQueueList", 1);
        GameData.Instance.LoadFamilyQueueList();
        // The queue keeps its 4 slots and slot 0 holds a new object, so the load put the car into
        // its slot instead of adding a fifth.
        Assert.Equal(4, FamilyManager.Instance.QueueList.Count);
        Assert.NotSame(queued, FamilyManager.Instance.QueueList[0]);
    }
}
