/*
 * Checks game rules outside the running scene: how FormatChange writes the office prices held in
 * GameData.Cost, which platform ids SDKBase accepts, the advertisement price, and whether the
 * butcher's price cache survives a restart. NewGameData points Engine.PersistentDataPath at a
 * fresh temp folder and builds a LoadData object with FormatChange added before GameData. The
 * cache test then builds a second GameData on that same folder without resetting the path, so the
 * second one reads what the first one saved.
 */
using System.IO;
using System.Numerics;
using UnityEngine;
using Xunit;

// Rules of GameData and FormatChange, and SDKBase's platform id.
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
        // 12345699999 is 12.345699999 billion, and the label keeps three decimals by cutting
        // rather than rounding, so it reads 12.345B, not 12.346B.
        Assert.Equal("12.345B", FormatChange.instance.NumberFormatChange("12345699999"));
        Assert.Equal("2.12", FormatChange.instance.NumberFormatChange("2.12"));
    }

    [Fact]
    public void PlatformIdTakesDigitsOnly()
    {
        SDKBase sdk = new SDKBase();
        sdk.SetPlatformId("12");
        Assert.Equal(12, sdk.GetPlatformId());
        sdk.SetPlatformId("");
        // Neither an empty string nor 3a is all digits, so the id stays 12; 1.5 fails as well
        // because of its point.
        sdk.SetPlatformId("3a");
        Assert.Equal(12, sdk.GetPlatformId());
        Assert.False(sdk.IsNumber("1.5"));
    }

    [Fact]
    public void AdvertisementCostIsTwoToTheGradePlusOne()
    {
        AdvertisementData ad = new GameObject("LoadData").AddComponent<AdvertisementData>();
        ad.grade = 30;
        // For grade 30 this is 1,073,741,824 + 1 = 1,073,741,825, compared as a BigInteger.
        Assert.Equal(BigInteger.Pow(2, 30) + 1, ad.Cost());
    }

    // The butcher's price cache, built part way, comes back whole after a restart and goes on
    // from its last level.
    [Fact]
    public void PriceCacheBuiltPartWayComesBackAfterARestart()
    {
        GameData gd = NewGameData();
        gd.LoadCacheNum();
        // The first 21 levels come at once; the 22nd waits before it is saved.
        gd.AgriDataPool(3).MoveNext();
        GameData again = new GameObject("LoadData").AddComponent<GameData>();
        again.LoadCacheNum();
        again.LoadList();
        // Index 2 of cacheNum holds the saved level count for pool 3, the butcher's, which is 21
        // here.
        Assert.Equal(21, again.cacheNum[2]);
        Assert.Equal(21, again.ButcherDataPoolCache.Count);
        again.AgriDataPool(3).MoveNext();
        // One more step on the restored cache must give the same 22nd entry, index 21, that the
        // first instance made, so building resumes at level 21 rather than starting over.
        Assert.Equal(gd.ButcherDataPoolCache[21].ToString(), again.ButcherDataPoolCache[21].ToString());
    }
}
