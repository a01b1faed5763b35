using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Rules issue 3 adds to GameData, FormatChange and UI_Offline, and SDKBase's platform id (issue 2).
public class GameDataRulesTests
{
    static GameData NewGameData()
    {
        Engine.PersistentDataPath = Directory.CreateTempSubdirectory().FullName;
        GameObject go = new GameObject("LoadData");
        go.AddComponent<FormatChange>();
        return go.AddComponent<GameData>();
    }

    [Fact]
    public void OfficePricesShowAsTheOfficeLabels()
    {
        GameData gd = NewGameData();
        string[] labels = { "10,000", "2,500,000", "0.700B", "0.700T", "0.700q", "0.700Q", "3.500S", "7.000N", "0.350U", "0.700Qd" };
        for (int i = 0; i < labels.Length; i++)
        {
            Assert.Equal(labels[i], FormatChange.instance.NumberFormatChange(gd.Cost[i].ToString()));
        }
        Assert.Equal("99,999,999", FormatChange.instance.NumberFormatChange("99999999"));
        Assert.Equal("12.345B", FormatChange.instance.NumberFormatChange("12345699999"));
        Assert.Equal("2.12", FormatChange.instance.NumberFormatChange("2.12"));
    }

    [Fact]
    public void CashAndDiamondsSurviveASaveAndALoad()
    {
        GameData gd = NewGameData();
        gd.LoadCashAndDiamond();
        gd.CurMarketlv = 10;
        gd.Diamond = 30;
        gd.AddCash(1000);
        gd.Cash = 0;
        gd.Diamond = 0;
        gd.LoadCashAndDiamond();
        Assert.Equal(1500, (int)gd.Cash);
        Assert.Equal(30, (int)gd.Diamond);
    }

    [Fact]
    public void AddDiamondSpendsANegativeAmountAndSaves()
    {
        GameData gd = NewGameData();
        gd.Diamond = 25;
        gd.AddDiamond(-20);
        Assert.Equal(5, (int)gd.Diamond);
        gd.LoadCashAndDiamond();
        Assert.Equal(5, (int)gd.Diamond);
    }

    [Theory]
    [InlineData(20, true)]
    [InlineData(19, false)]
    public void TripleClaimNeedsTwentyDiamonds(int diamonds, bool pressable)
    {
        GameData gd = NewGameData();
        gd.Diamond = diamonds;
        Engine.RegisterPrefab("test/UI_offline", () => new GameObject("UI_offline", typeof(UI_Offline)));
        GameObject panel = Object.Instantiate((GameObject)Resources.Load("test/UI_offline"));
        Engine.Frame();
        Button useDiamond = panel.transform.Find("BT_useDiamond").GetComponent<Button>();
        Assert.Equal(pressable, useDiamond.enabled);
        Assert.Equal(pressable ? "cs_lxsy_hqan1" : "cs1", useDiamond.GetComponent<Image>().sprite.name);
        Object.Destroy(panel);
    }

    [Fact]
    public void PlatformIdTakesDigitsOnly()
    {
        SDKBase sdk = new SDKBase();
        sdk.SetPlatformId("12");
        Assert.Equal(12, sdk.GetPlatformId());
        sdk.SetPlatformId("");
        sdk.SetPlatformId("3a");
        Assert.Equal(12, sdk.GetPlatformId());
        Assert.False(sdk.IsNumber("1.5"));
    }
}
