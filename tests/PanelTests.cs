/*
 * Plays each panel of the game through a GameHost's text commands (click, hold, wait, drag, key,
 * screen) and checks cash, diamonds, labels and saved ES3 values. Start writes a fresh save folder
 * holding the tutorial step, city, cash and diamonds, lets the host run for 6 s, and closes the
 * offline panel unless the test wants it open. Run fails on an error or missing-object line in the
 * host's answer. Pays also requires that cash fell by exactly the given price, where a negative
 * price means a payout. BuildAreas opens areas in order through the office and pays GameData.Cost
 * for each.
 */
using System;
using System.IO;
using System.Numerics;
using UnityEngine;
using Xunit;

// Every panel's job, played through the host with a save past the tutorial.
public class PanelTests
{
    static BigInteger Cash => GameData.Instance.Cash;

    // away: the last save was days ago (day 0) and the offline panel is left open; keys: more saved values.
    static GameHost Start(string cash, int city = 1, int diamonds = 0, bool away = false, string keys = "", int step = 49)
    {
        // A GUID in the name gives each start its own folder; the restart tests later reopen it
        // through Application.persistentDataPath.
        string save = Path.Combine(Path.GetTempPath(), "panels-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(save);
        // keys is placed between other keys, so each of its entries must end in a comma; for
        // example, keys "\"time\":3595," with the defaults gives
        // {"CurTeachStep":49,"launch":1,"time":3595,"CurrentCityCounter":1}.
        File.WriteAllText(Path.Combine(save, "SaveFile.es3"), "{\"CurTeachStep\":" + step + ",\"launch\":1," + keys + (away ? "\"Day1\":0," : "") + "\"CurrentCityCounter\":" + city + "}");
        // Cash is written as a quoted string, so amounts past long's range, such as 1 followed by
        // 46 zeros, load whole.
        File.WriteAllText(Path.Combine(save, "CurrentCash.txt"), "{\"Cash\":\"" + cash + "\"}");
        File.WriteAllText(Path.Combine(save, "CurrentDiamond.txt"), "{\"Diamond\":\"" + diamonds + "\"}");
        GameHost host = new GameHost(save);
        Run(host, "wait 6");
        // Tests that start away leave the offline panel open for their own clicks.
        if (!away) Run(host, "click UI_offline/BT_Back");
        return host;
    }

    // A command that raises no error and finds its object.
    static string Run(GameHost host, string command)
    {
        string o = host.Run(command);
        // The newline in front of each mark means a line fails only when it starts with ! or ?,
        // not when the sign appears inside it.
        Assert.DoesNotContain("\n!", o);
        Assert.DoesNotContain("\n?", o);
        return o;
    }

    static void Pays(GameHost host, string command, BigInteger price)
    {
        BigInteger before = Cash;
        Run(host, command);
        // Cash is a BigInteger, so the check is exact; a price of 0 asserts that nothing was
        // charged.
        Assert.Equal(before - price, Cash);
    }

    static BigInteger Diamonds => GameData.Instance.Diamond;

    // An ad reward of either kind: 30 diamonds, or at least 90 s of income besides the ad's bonus.
    static bool Rewarded(BigInteger cash, BigInteger diamonds) =>
        Diamonds > diamonds || Cash - cash >= GameData.Instance.FixProfitPerMin() + GameData.Instance.ProfitPerMin() * 3 / 2;

    /// <summary>
    /// Instantiated panels carry Unity's (Clone) suffix, so each is found by its name plus that
    /// suffix.
    /// </summary>
    static T Panel<T>(string name) where T : Component => GameObject.Find(name + "(Clone)").GetComponent<T>();

    static void BuildAreas(GameHost host, int count)
    {
        // For count areas, count − 1 are bought; for example, count 2 runs once, clicking
        // OfficePos/1 and then grid2/Button and paying Cost[0], which is shown as 10,000.
        for (int lv = 0; lv < count - 1; lv++)
        {
            Run(host, "click OfficePos/" + (lv + 1));
            Pays(host, "click grid" + (lv + 2) + "/Button", GameData.Instance.Cost[lv]);
            Run(host, "click Office/BT_Back");
        }
    }

    [Fact]
    public void AreaPanelChargesEachPriceInArea7()
    {
        // City 4 with 10^20 cash.
        GameHost h = Start("100000000000000000000", 4);
        BuildAreas(h, 7);
        Run(h, "click shop_6/shop_7_1");
        UI_Area a = Panel<UI_Area>("UI_Area");
        Assert.Equal("服装码头", a.AreaName.text);
        Pays(h, "click UpdateCashier/BT_update", 5000000000);
        Pays(h, "click EmployCashier/BT_update", 5000000000000000000);
        Pays(h, "click SalaryUpdate/BT_update", 800000000);
        // The service rate counts the area's 2 hired salespeople: 0.1 a minute each, 5% more.
        Assert.Equal("0.21", a.ServeredNum.text);
        // Held for 0.5 s, the upgrade button repeats, so area 7's level, at index 6, passes 4.
        Run(h, "hold UpdateCashier/BT_update 0.5");
        Assert.True(GameData.Instance.itemCurrentLevel[6] > 4);
        // Switching into an area with all 5 hired shows that area and its profit.
        GameData.Instance.AreaCashierNum[5] = 5;
        // BT_GoLeft steps from area index 6 to index 5, whose total must equal AreaProfit[5] run
        // through NumberFormatChange.
        Run(h, "click BT_GoLeft");
        Assert.Equal("化妆品码头", a.AreaName.text);
        Assert.Equal(FormatChange.instance.NumberFormatChange(GameData.Instance.AreaProfit[5].ToString()), a.TotalPriceNum.text);
        // With 1 cash, the wage raise must charge nothing.
        GameData.Instance.Cash = 1;
        Pays(h, "click SalaryUpdate/BT_update", 0);
    }

    /// <summary>
    /// Four labels joined by spaces: item name, description, the next tier's grade and its
    /// multiplier.
    /// </summary>
    static string Tier(UI_Area a) => a.ItemName.text + " " + a.ItemDes.text + " " + a.NextItemGradeText.text + " " + a.AdditionTimesText.text;

    [Fact]
    public void AreaPanelShowsTheItemTierOfEachAreasLevelOnOpeningAndSwitching()
    {
        GameHost h = Start("100000");
        BuildAreas(h, 2);
        // Area 0 at level 30 and area 1 at level 3; the panel opens on area 1 (shop_2), and
        // BT_GoLeft moves to area 0, whose higher level shows the next tier, grade 50 and
        // multiplier 2.
        GameData.Instance.itemCurrentLevel = new[] { 30, 3, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
        Run(h, "click shop_1/shop_2_1");
        UI_Area a = Panel<UI_Area>("UI_Area");
        Assert.Equal("Apples Fruit 25 1", Tier(a));
        Run(h, "click BT_GoLeft");
        Assert.Equal("Potatoes Vegetables 50 2", Tier(a));
        // Going back right must show area 1's tier again rather than keep area 0's.
        Run(h, "click BT_GoRight");
        Assert.Equal("Apples Fruit 25 1", Tier(a));
    }

    [Fact]
    public void WageRaiseStoresTheAreasOwnRateUnrounded()
    {
        // 10^46 cash and city 5, enough to open all 11 areas.
        GameHost h = Start("1" + new string('0', 46), 5);
        BuildAreas(h, 11);
        Run(h, "click shop_10/shop_11_1");
        Run(h, "click SalaryUpdate/BT_update");
        // Vehicles sell once in 480 minutes: 1/480 and 5% more, which the label rounds to 0.
        Assert.Equal(1.05 / 480, GameData.Instance.CustomerCapacity[10], 7);
        Run(h, "click UI_Area/BT_Back");
        Run(h, "click shop_0/shop_1_1");
        BigInteger profit = GameData.Instance.ProfitPerMin();
        Run(h, "click SalaryUpdate/BT_update");
        // Area 0's rate goes from 30 to 30 × 1.05 = 31.5 a minute, so profit per minute rises by
        // 1.5 × AreaProfit[0], written as × 3 / 2 to stay in whole numbers.
        Assert.Equal("31.5", Panel<UI_Area>("UI_Area").ServeredNum.text);
        Assert.Equal(profit + GameData.Instance.AreaProfit[0] * 3 / 2, GameData.Instance.ProfitPerMin());
    }

    [Fact]
    public void HireStoresTheRateItShows()
    {
        GameHost h = Start("100000");
        Run(h, "click shop_0/shop_1_1");
        BigInteger profit = GameData.Instance.ProfitPerMin();
        Pays(h, "click EmployCashier/BT_update", 1000);
        // One hire doubles area 0's rate from 30 to 60, which adds 30 × AreaProfit[0] a minute.
        Assert.Equal("60", Panel<UI_Area>("UI_Area").ServeredNum.text);
        Assert.Equal(profit + GameData.Instance.AreaProfit[0] * 30, GameData.Instance.ProfitPerMin());
        // Too little cash: no hire, and the rate stays.
        GameData.Instance.Cash = 1;
        Pays(h, "click EmployCashier/BT_update", 0);
        // Still 2 cashiers, the count left by the single hire.
        Assert.Equal(2, GameData.Instance.AreaCashierNum[0]);
        Run(h, "click UI_Area/BT_Back");
        // Closing the panel saved CustomerCapacity, whose index 0 holds 60; an array of 11 zeros
        // is the default if the key is missing.
        Assert.Equal(60f, ES3.Load<float[]>("CustomerCapacity", new float[11])[0]);
    }

    [Fact]
    public void HireAfterSwitchingFromAFullAreaPaysTheShownPrice()
    {
        GameHost h = Start("10000000");
        BuildAreas(h, 2);
        Run(h, "click shop_0/shop_1_1");
        UI_Area a = Panel<UI_Area>("UI_Area");
        // Area 0's four hires cost 1,000, 10,000, 100,000 and 1,000,000; after the fourth, its
        // price text is hidden.
        foreach (int price in new[] { 1000, 10000, 100000, 1000000 }) Pays(h, "click EmployCashier/BT_update", price);
        Assert.False(a.transform.Find("EmployCashier/BT_update/CostText").gameObject.activeSelf);
        Run(h, "click BT_GoRight");
        // Area 1, reached from the full area 0, must show and charge its own next price, 100,000,
        // and 1,000,000 after leaving and coming back.
        Assert.Equal("100,000", a.employCost.text);
        Pays(h, "click EmployCashier/BT_update", 100000);
        Run(h, "click BT_GoLeft");
        Run(h, "click BT_GoRight");
        Pays(h, "click EmployCashier/BT_update", 1000000);
    }

    [Fact]
    public void StatisticsRowsShowEachOpenAreasNameAndItem()
    {
        GameHost h = Start("100000");
        BuildAreas(h, 2);
        // Area 1 at level 30, so its item row should read Bananas instead of Apples.
        GameData.Instance.itemCurrentLevel[1] = 30;
        Run(h, "click shop_0/shop_1_1");
        Run(h, "click BT_GoRight");
        Run(h, "click UI_Area/BT_Back");
        Run(h, "click OfficePos/2");
        Run(h, "click Office/BT_Stastistics");
        string screen = Run(h, "screen");
        // Each row must end in a newline, so a longer value that only begins with the expected one
        // fails.
        foreach (string row in new[] { "grid0/areaName: 农产品专区", "grid0/itemName: Cabbage", "grid1/areaName: 水果专区", "grid1/itemName: Bananas" })
            Assert.Contains(row + "\n", screen);
    }

    [Fact]
    public void CheckoutHiresAndUpgradesByTapAndLongPress()
    {
        GameHost h = Start("1000000");
        Run(h, "click checkerPos/1");
        // Hiring at the first checkout costs 100, and the new row's first upgrade costs 5.
        Pays(h, "click addEmployGrid/bt_employ", 100);
        Pays(h, "click employGrid1/bt_update", 5);
        // Held for 0.5 s, the row goes up five grades, 1 to 6, paying each grade's price.
        Pays(h, "hold employGrid0/bt_update 0.5", 77);
        Assert.Equal(6, GameData.Instance.CashierGrade[0]);
        GameData.Instance.Cash = 1;
        // With 1 cash, a further hire charges nothing.
        Pays(h, "click addEmployGrid/bt_employ", 0);
    }

    [Fact]
    public void ParkingUpgradesTakeTheShownPriceAndGrowTheLot()
    {
        GameHost h = Start("10000000000000");
        Run(h, "click parking");
        ParkingData p = ParkingData.parkingData;
        Assert.Equal("500", Panel<UI_Parking>("UI_Parking").parkingUpdateCost.text);
        // The first lot upgrade costs 500, gives 12 spaces and saves currentGrade 2 to
        // currentGrade.txt.
        Pays(h, "click BT_ParkingUpdate", 500);
        Assert.Equal(12, p.ShowSpaceNum());
        Assert.Equal(2, ES3.Load<int>("currentGrade", "currentGrade.txt", 0));
        Pays(h, "click BT_AdvertiseUpdate", 4);
        // The billboard's price stays whole past float's exact range.
        p.currentAdGrade = 40;
        Pays(h, "click BT_AdvertiseUpdate", BigInteger.Pow(2, 41));
        GameData.Instance.Cash = 1;
        // With 1 cash, the lot upgrade charges nothing and the grade stays at 2.
        Pays(h, "click BT_ParkingUpdate", 0);
        Assert.Equal(2, p.currentGrade);
        Run(h, "click UI_Parking/BT_Back");
        // Closing the panel gives touch control back.
        Assert.True(AndroidTouch.Instance.IsCanControol);
    }

    [Fact]
    public void FamilySystemClosesAndItsHintSkipsTopGrades()
    {
        // The save starts with time 3595 and 10 gems.
        GameHost h = Start("1000", keys: "\"time\":3595,\"gemstone\":10,");
        Run(h, "click BG/BT_Family");
        // While the family panel is open, the profit banner is not on screen.
        Assert.DoesNotContain("ProfitBanner", Run(h, "screen"));
        // The gems wait for the countdown; a home item bought shows its price off the menu's gems.
        h.Run("click canClick");
        Assert.Equal(0, Diamonds);
        Run(h, "click bt_shop");
        Run(h, "click Shop/Role");
        Run(h, "click Shop/BT_close");
        Run(h, "click bt_back");
        // The menu's gem count falls from 10 to 9.
        Assert.Equal("9", UI_MainMenu.Instance.Gemstone.text);
        string screen = Run(h, "screen");
        Assert.Contains("ProfitBanner", screen);
        Assert.DoesNotContain("FamilySystem", screen);
        // After closing, the banner is back, the family panel is gone and IsShowFamily is set.
        Assert.True(AndroidTouch.Instance.IsShowFamily);
        // Only the car track (grade 1, 2 gems) has a next upgrade.
        GameData.Instance.familySystemGrade = new[] { 6, 6, 6, 1, 6 };
        GameData.Instance.gemstone = 2;
        UI_MainMenu.Instance.FamilyTag();
        // 2 gems cover the car track's next grade, so the hint tag shows; with 1 gem it hides.
        Assert.True(UI_MainMenu.Instance.Tag.gameObject.activeSelf);
        GameData.Instance.gemstone = 1;
        UI_MainMenu.Instance.FamilyTag();
        Assert.False(UI_MainMenu.Instance.Tag.gameObject.activeSelf);
    }

    [Fact]
    public void NewCityCountsAndSavesTheReset()
    {
        GameHost h = Start("3000000000");
        BuildAreas(h, 2);
        Run(h, "click BG/BT_NewCity");
        Run(h, "click UI_NewCity/BT_NewCity");
        // From 3,000,000,000 cash with two areas open, the new city is bought: counter 2 and
        // market level 0 are saved, and cash drops to 500.
        Assert.Equal(2, GameData.Instance.CityCounter);
        Assert.Equal(2, ES3.Load<int>("CurrentCityCounter", 0));
        Assert.Equal(0, ES3.Load<int>("curMarketlv", "curMarketlv.txt", -1));
        Assert.Equal(500, Cash);
        // Produce at level 1 earns 60 a minute, times the second city's 50.
        Run(h, "wait 0.1");
        Assert.Equal(3000, GameData.Instance.ProfitPerMin());
        Assert.DoesNotContain("UI_NewCity", Run(h, "screen"));
        Run(h, "click BG/BT_NewCity");
        // A second press straight after does not move the counter past 2.
        Run(h, "click UI_NewCity/BT_NewCity");
        Assert.Equal(2, GameData.Instance.CityCounter);
    }

    [Fact]
    public void SettingsStatisticsGemsAndManagerPanels()
    {
        GameHost h = Start("100000");
        BuildAreas(h, 2);
        Run(h, "click BG/BT_Settings");
        Run(h, "click BT_Music");
        Run(h, "click BT_Sound");
        // Both toggles are off, so each key must load false; a missing key would give the default,
        // true.
        Assert.False(ES3.Load<bool>("MusicOn", true) || ES3.Load<bool>("SoundOn", true));
        Run(h, "click UI_Setting/BT_Back");
        Run(h, "click OfficePos/2");
        Run(h, "click Office/BT_Stastistics");
        string profit = FormatChange.instance.NumberFormatChange(GameData.Instance.ProfitPerMin().ToString());
        string screen = Run(h, "screen");
        Assert.Contains("grid1/profitPerMin: ", screen);
        // With two areas open, only rows grid0 and grid1 exist.
        Assert.DoesNotContain("grid2/", screen);
        // The total must equal ProfitPerMin formatted, followed by the end of the line.
        Assert.Contains("totalText: " + profit + "\n", screen);
        Run(h, "click UI_stastistics/BT_Back");
        Run(h, "click BG/BT_EpicUpdate");
        Assert.Contains("epicText: 收银速度 +0%", Run(h, "screen"));
        Run(h, "click UI_epicUpdate/BT_Back");
        Run(h, "click BG/BT_Manager");
        Assert.Contains("离线收益: 120分钟", Run(h, "screen"));
        Run(h, "click UI_manager/BT_Back");
        // The second line of the screen text lists the open panels, and after all the closes only
        // these two remain.
        Assert.Equal("panels: ProfitBanner, UI_mainMenu", Run(h, "screen").Split('\n')[1]);
    }

    [Fact]
    public void VideoBoostDoublesTheProfitUntilItEnds()
    {
        GameHost h = Start("1000");
        Run(h, "click BG/BT_WatchVideo");
        // The boost video doubles profit per minute from 60 to 120.
        Run(h, "click UI_Advertising/BG/BT_watchVideo");
        Run(h, "wait 0.1");
        Assert.Equal(120, GameData.Instance.ProfitPerMin());
        // Leaves 20 s on the boost, then restarts the host on the same folder through
        // Application.persistentDataPath.
        ES3.Save("DurationTime", 20f);
        h = new GameHost(Application.persistentDataPath);
        Run(h, "wait 6");
        Assert.Equal(120, GameData.Instance.ProfitPerMin());
        // After 6 + 20 s the boost has run out and profit is back at 60; ADtimes counts the one
        // video.
        Run(h, "wait 20");
        Assert.Equal(60, GameData.Instance.ProfitPerMin());
        Assert.Equal(1, ES3.Load<int>("ADtimes", 0));
    }

    [Fact]
    public void TimersEndedWhileAwayAreSaved()
    {
        // Saved while away (Day1 0) with a boost of 100 s and a countdown of 3000 s, both of which
        // run out during the absence.
        Start("1000", away: true, keys: "\"ADtimes\":2,\"DurationTime\":100,\"time\":3000,");
        // The ended boost saves DurationTime as 0, and the countdown is saved at 0 or below.
        Assert.Equal(0, ES3.Load<float>("DurationTime", -1));
        Assert.True(ES3.Load<float>("time", 3600) <= 0);
        Assert.Equal(60, GameData.Instance.ProfitPerMin());
    }

    // Away for a day, the pay is capped at 120 minutes of 60 a minute; an ad adds half a minute's.
    [Theory]
    [InlineData("BT_Back", 0, 7200, 0)]
    [InlineData("BT_video", 0, 14430, 0)]
    [InlineData("BT_useDiamond", 20, 21600, 20)]
    [InlineData("BT_useDiamond", 19, 0, 0)]
    public void OfflineProfitPaysTheClaimChosen(string button, int diamonds, int paid, int spent)
    {
        // Paying −paid asserts that cash rose by paid: BT_video gives 2 × 7200 + 30 = 14430, and
        // BT_useDiamond with 20 gems gives 3 × 7200 = 21600 for those 20 gems, while with 19 gems
        // it gives nothing.
        GameHost h = Start("1000", 1, diamonds, true);
        Pays(h, "click UI_offline/" + button, -paid);
        Assert.Equal(diamonds - spent, Diamonds);
        // The offline panel stays open exactly when nothing was paid.
        Assert.Equal(paid == 0, Run(h, "screen").Contains("UI_offline"));
    }

    [Fact]
    public void MissionRewardPaysAndIsCounted()
    {
        GameHost h = Start("100000");
        // The mission's complete mark, hidden at the start.
        GameObject complete = UI_MainMenu.Instance.Task.transform.Find("complete").gameObject;
        Assert.False(complete.activeSelf);
        Run(h, "click shop_0/shop_1_1");
        // Holding the button for 3 s upgrades area 0 far enough to finish mission 1, which shows
        // the mark.
        Run(h, "hold UpdateCashier/BT_update 3");
        Run(h, "click UI_Area/BT_Back");
        Assert.True(complete.activeSelf);
        Run(h, "click BG/BT_Task");
        // Mission 1: produce at level 25 pays 500 cash.
        Pays(h, "click UI_task/getReward", -500);
        // The claim is counted in the save as completeCount 1.
        Assert.Equal(1, ES3.Load<int>("completeCount", 0));
    }

    [Fact]
    public void BonusEventsGiveTheirRewards()
    {
        GameHost h = Start("100000");
        BuildAreas(h, 2);
        BigInteger cash = Cash, diamonds = Diamonds;
        // The advertisement event counts if either kind of reward came in.
        Run(h, "click Event/AdvertisementEvent");
        Run(h, "click UI_OtherAd/BG/BT_watchVideo");
        Assert.True(Rewarded(cash, diamonds));
        // The bus shows from 10 s, express checkout from 50 s, fast cashier from 90 s, each for 60 s.
        Run(h, "wait 20");
        // The bus stop lies far from the market: none of the shoppers has gone in 10 s.
        BusManager.Instance.transform.Find("FromBusStopToMarket/1/1").position = new UnityEngine.Vector3(1000, 0, 0);
        // With the bus stop moved out to x 1000, all 50 of the bus's shoppers are still on their
        // way when they are counted.
        Run(h, "click Event/BusEvent");
        Run(h, "click UI_extra_customer/BG/BT_watchVideo");
        Run(h, "wait 10");
        Assert.Equal(50, BusManager.Instance.CustomerList.Count);
        Run(h, "wait 30");
        Run(h, "click Event/ExpressCheckoutEvent");
        Run(h, "click UI_quick_checkOut/BG/BT_watchVideo");
        Assert.True(GameData.Instance.ExpressCheckout);
        // The waits of 20, 10, 30 and 35 s after Start's 6 s bring each click past its event's
        // start time.
        Run(h, "wait 35");
        Run(h, "click Event/FastTrackCashierEvent");
        Run(h, "click UI_fast_cashier/BG/BT_watchVideo");
        Assert.True(GameData.Instance.FastTrackCashier);
    }

    [Fact]
    public void VipCarStopsAndItsOfferPays()
    {
        GameHost h = Start("1000");
        // Another 5 s before the VIP car is tapped, as in the panel-open test below.
        Run(h, "wait 5");
        BigInteger cash = Cash, diamonds = Diamonds;
        Run(h, "click VipCar");
        Assert.Contains("UI_VIP", Run(h, "screen"));
        Run(h, "click UI_VIP/BG/BT_watchVideo");
        Assert.True(Rewarded(cash, diamonds));
    }

    [Fact]
    public void CameraPansEscapeQuitsAndATallScreenLiftsTheMenu()
    {
        GameHost h = Start("1000");
        UnityEngine.Vector3 cam = Camera.main.transform.position;
        // Dragging down moves the camera along -x+z by drag * dt / 1.41.
        Run(h, "drag 0 -100");
        // With dt 0.05 s, 100 × 0.05 / 1.41 ≈ 3.55, so each axis moves by 3.55.
        Assert.Equal(-3.55, Camera.main.transform.position.x - cam.x, 2);
        Assert.Equal(3.55, Camera.main.transform.position.z - cam.z, 2);
        // With a panel open the camera stays: it follows no one.
        cam = Camera.main.transform.position;
        Run(h, "click BG/BT_Settings");
        // Two seconds with the settings panel open leave the camera where it was.
        Run(h, "wait 2");
        Assert.Equal(cam, Camera.main.transform.position);
        Run(h, "click UI_Setting/BT_Back");
        Run(h, "key Escape");
        // Escape ends the game, which sets Done.
        Assert.True(h.Done);
        // The menu rises by half the screen's height past 1136 * 1080 / 640.
        h = new GameHost(Application.persistentDataPath, 1080, 2340);
        Run(h, "wait 6");
        Engine.SetScreen(1080, 1920);
        // 211 comes from the starting height of 2340, (2340 − 1917) / 2 in whole numbers, not from
        // the 1920 set afterwards.
        Assert.Equal(211, UI_MainMenu.Instance.transform.position.y);
    }

    [Fact]
    public void LastMissionPaysAndThePanelStillOpens()
    {
        // 10^40 cash, city 5 and 37 missions done, so the next claim is mission 38.
        GameHost h = Start("1" + new string('0', 40), 5, keys: "\"completeCount\":37,");
        BuildAreas(h, 10);
        Run(h, "click BG/BT_Task");
        // Mission 38, the last: 10 open areas pay 20 diamonds.
        Run(h, "click UI_task/getReward");
        Assert.Equal(20, Diamonds);
        Run(h, "wait 3");
        Run(h, "click BG/BT_Task");
        // After 3 s the task panel reopens with its reward button disabled.
        Assert.False(Panel<UI_Task>("UI_task").getReward.enabled);
    }

    [Fact]
    public void NewCityTutorialStopsTheBonusEvents()
    {
        GameHost h = Start("1000", step: 40);
        // 2,000,000,000 cash at step 40 starts the new-city tutorial; the bus would show from 10 s.
        GameData.Instance.AddCash(2000000000);
        // 30 s pass the bus event's 10 s mark, yet the tutorial has moved to step 41 and the bus
        // event stays hidden.
        Run(h, "wait 30");
        Assert.Equal(41, Teach.Instance.CurTeachStatus);
        Assert.False(UI_MainMenu.Instance.BusEvent.gameObject.activeSelf);
    }

    [Fact]
    public void LongPressWithoutAFlashTargetUpgrades()
    {
        GameHost h = Start("100000");
        Run(h, "click shop_0/shop_1_1");
        // With the ChangAn component's go field cleared, the long press must still upgrade area 0
        // past level 4.
        Panel<UI_Area>("UI_Area").transform.Find("UpdateCashier/BT_update").GetComponent<ChangAn>().go = null;
        Run(h, "hold UpdateCashier/BT_update 0.5");
        Assert.True(GameData.Instance.itemCurrentLevel[0] > 4);
    }

    [Fact]
    public void VipCarTappedWhileAPanelIsOpenWaitsForTheNextTap()
    {
        GameHost h = Start("1000");
        Run(h, "wait 5");
        Run(h, "click BG/BT_Settings");
        // A tap on VipCar while settings are open does not open UI_VIP; after closing, the next
        // tap does.
        Run(h, "click VipCar");
        Run(h, "click UI_Setting/BT_Back");
        Run(h, "click VipCar");
        Assert.Contains("UI_VIP", Run(h, "screen"));
    }

    // Cosmetics income rises from the last level of each tier into the next.
    [Fact]
    public void CosmeticsIncomeRisesIntoEachTier()
    {
        Start("1000");
        CosmeticsData c = CosmeticsData.cosmeticsData;
        // For each tier k from 1, area index 5 is set to the level just below that tier's GRADE
        // and then to GRADE, and profit must rise across the step.
        for (int k = 1; k < c.datalist.Count; k++)
        {
            GameData.Instance.itemCurrentLevel[5] = c.datalist[k].GRADE - 1;
            BigInteger last = c.Profit();
            GameData.Instance.itemCurrentLevel[5] = c.datalist[k].GRADE;
            Assert.True(c.Profit() > last, "tier " + k);
        }
    }

    // Saved a month ago on today's day of the month: away for a month, the pay is capped at 120 minutes.
    [Fact]
    public void OfflineProfitCountsAGapAcrossMonths()
    {
        DateTime now = DateTime.Now, month = now.AddMonths(-1);
        Start("1000", keys: $"\"Year1\":{month.Year},\"Month1\":{month.Month},\"Day1\":{now.Day},\"Hour1\":{now.Hour},\"Minute1\":{now.Minute},\"Second1\":{now.Second},");
        // Start's BT_Back claims the capped pay: 1000 + 120 × 60 = 8200.
        Assert.Equal(8200, Cash);
    }

    // A device that writes 2,5 for 2.5 shows and charges the produce area's first price.
    [Fact]
    public void AreaPriceUnder100OnACommaDecimalDevice()
    {
        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
        // de-DE writes decimals with a comma; the old culture is put back in finally, so later
        // tests are unaffected.
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            GameHost h = Start("1000");
            Run(h, "click shop_0/shop_1_1");
            // The price 2 must still show as 2.00 with a point and charge 2.
            Assert.Equal("2.00", Panel<UI_Area>("UI_Area").updateCost.text);
            Pays(h, "click UpdateCashier/BT_update", 2);
        }
        finally
        {
            System.Globalization.CultureInfo.CurrentCulture = culture;
        }
    }
}
