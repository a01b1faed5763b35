using System;
using System.IO;
using System.Numerics;
using UnityEngine;
using Xunit;

// Every panel's job (issue 7), played through the host with a save past the tutorial.
public class PanelTests
{
    static BigInteger Cash => GameData.Instance.Cash;

    static GameHost Start(string cash, int city = 1)
    {
        string save = Path.Combine(Path.GetTempPath(), "panels-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(save);
        File.WriteAllText(Path.Combine(save, "SaveFile.es3"), "{\"CurTeachStep\":49,\"launch\":1,\"CurrentCityCounter\":" + city + "}");
        File.WriteAllText(Path.Combine(save, "CurrentCash.txt"), "{\"Cash\":\"" + cash + "\"}");
        GameHost host = new GameHost(save);
        Run(host, "wait 6");
        Run(host, "click UI_offline/BT_Back");
        return host;
    }

    // A command that raises no error and finds its object.
    static string Run(GameHost host, string command)
    {
        string o = host.Run(command);
        Assert.DoesNotContain("\n!", o);
        Assert.DoesNotContain("\n?", o);
        return o;
    }

    static void Pays(GameHost host, string command, BigInteger price)
    {
        BigInteger before = Cash;
        Run(host, command);
        Assert.Equal(before - price, Cash);
    }

    static T Panel<T>(string name) where T : Component => GameObject.Find(name + "(Clone)").GetComponent<T>();

    static void BuildAreas(GameHost host, int count)
    {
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
        GameHost h = Start("100000000000000000000", 4);
        BuildAreas(h, 7);
        Run(h, "click shop_6/shop_7_1");
        UI_Area a = Panel<UI_Area>("UI_Area");
        Assert.Equal("服装码头", a.AreaName.text);
        Pays(h, "click UpdateCashier/BT_update", a.CostNum(6));
        Pays(h, "click EmployCashier/BT_update", BigInteger.Parse(a.EmployCost(1)));
        Pays(h, "click SalaryUpdate/BT_update", a.SalaryUpdateCostNum(7));
        // The service rate counts the area's 2 hired salespeople.
        Assert.Equal("0.42", a.ServeredNum.text);
        Run(h, "hold UpdateCashier/BT_update 0.5");
        Assert.True(GameData.Instance.itemCurrentLevel[6] > 4);
        // Switching into an area with all 5 hired shows that area and its profit.
        GameData.Instance.AreaCashierNum[5] = 5;
        Run(h, "click BT_GoLeft");
        Assert.Equal("化妆品码头", a.AreaName.text);
        Assert.Equal(FormatChange.instance.NumberFormatChange(GameData.Instance.AreaProfit[5].ToString()), a.TotalPriceNum.text);
        GameData.Instance.Cash = 1;
        Pays(h, "click SalaryUpdate/BT_update", 0);
    }

    [Fact]
    public void CheckoutHiresAndUpgradesByTapAndLongPress()
    {
        GameHost h = Start("1000000");
        Run(h, "click checkerPos/1");
        UICashier c = Panel<UICashier>("UI_Cashier");
        Pays(h, "click addEmployGrid/bt_employ", 100);
        Pays(h, "click employGrid1/bt_update", 5);
        BigInteger before = Cash;
        Run(h, "hold employGrid0/bt_update 0.5");
        int grade = GameData.Instance.CashierGrade[0];
        Assert.True(grade > 4);
        BigInteger spent = 0;
        for (GameData.Instance.CashierGrade[0] = 1; GameData.Instance.CashierGrade[0] < grade; GameData.Instance.CashierGrade[0]++)
            spent += c.updateCostShow(1);
        Assert.Equal(before - spent, Cash);
        GameData.Instance.Cash = 1;
        Pays(h, "click addEmployGrid/bt_employ", 0);
    }

    [Fact]
    public void ParkingUpgradesTakeTheShownPriceAndGrowTheLot()
    {
        GameHost h = Start("10000000000000");
        Run(h, "click parking");
        ParkingData p = ParkingData.parkingData;
        Assert.Equal("500", Panel<UI_Parking>("UI_Parking").parkingUpdateCost.text);
        Pays(h, "click BT_ParkingUpdate", 500);
        Assert.Equal(12, p.ShowSpaceNum());
        Assert.Equal(2, ES3.Load<int>("currentGrade", "currentGrade.txt", 0));
        Pays(h, "click BT_AdvertiseUpdate", 4);
        // The billboard's price stays whole past float's exact range.
        p.currentAdGrade = 40;
        Pays(h, "click BT_AdvertiseUpdate", BigInteger.Pow(2, 41));
        GameData.Instance.Cash = 1;
        Pays(h, "click BT_ParkingUpdate", 0);
        Assert.Equal(2, p.currentGrade);
    }

    [Fact]
    public void FamilySystemClosesAndItsHintSkipsTopGrades()
    {
        GameHost h = Start("1000");
        Run(h, "click BG/BT_Family");
        Assert.DoesNotContain("ProfitBanner", Run(h, "screen"));
        Run(h, "click bt_back");
        string screen = Run(h, "screen");
        Assert.Contains("ProfitBanner", screen);
        Assert.DoesNotContain("FamilySystem", screen);
        Assert.True(AndroidTouch.Instance.IsShowFamily);
        // Only the car track (grade 1, 2 gems) has a next upgrade.
        GameData.Instance.familySystemGrade = new[] { 6, 6, 6, 1, 6 };
        GameData.Instance.gemstone = 2;
        UI_MainMenu.Instance.FamilyTag();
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
        Assert.Equal(2, GameData.Instance.CityCounter);
        Assert.Equal(2, ES3.Load<int>("CurrentCityCounter", 0));
        Assert.Equal(0, ES3.Load<int>("curMarketlv", "curMarketlv.txt", -1));
        Assert.Equal(500, Cash);
        Assert.DoesNotContain("UI_NewCity", Run(h, "screen"));
        Run(h, "click BG/BT_NewCity");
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
        Assert.False(ES3.Load<bool>("MusicOn", true) || ES3.Load<bool>("SoundOn", true));
        Run(h, "click UI_Setting/BT_Back");
        Run(h, "click OfficePos/2");
        Run(h, "click Office/BT_Stastistics");
        string profit = FormatChange.instance.NumberFormatChange(GameData.Instance.ProfitPerMin().ToString());
        string screen = Run(h, "screen");
        Assert.Contains("grid1/profitPerMin: ", screen);
        Assert.DoesNotContain("grid2/", screen);
        Assert.Contains("totalText: " + profit + "\n", screen);
        Run(h, "click UI_stastistics/BT_Back");
        Run(h, "click BG/BT_EpicUpdate");
        Assert.Contains("epicText: 收银速度 +0%", Run(h, "screen"));
        Run(h, "click UI_epicUpdate/BT_Back");
        Run(h, "click BG/BT_Manager");
        Assert.Contains("离线收益: 120分钟", Run(h, "screen"));
        Run(h, "click UI_manager/BT_Back");
        Assert.Equal("panels: ProfitBanner, UI_mainMenu", Run(h, "screen").Split('\n')[1]);
    }

    [Fact]
    public void VideoBoostIsKeptAcrossARestart()
    {
        GameHost h = Start("1000");
        Run(h, "click BG/BT_WatchVideo");
        Run(h, "click UI_Advertising/BG/BT_watchVideo");
        Assert.Equal(2, GameData.Instance.adTimes);
        Run(new GameHost(Application.persistentDataPath), "wait 6");
        Assert.Equal(2, GameData.Instance.adTimes);
    }
}
