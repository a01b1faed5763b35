/*
 * Drives the game's start through GameHost text commands and checks both the screen text and
 * GameData.Instance after each step. Each test uses its own temporary save folder, so a second
 * GameHost built on the same folder starts from what the first one left there. NewPlayer waits for
 * the role panel and CreateRole fills it in; the tests then check which panels are on screen.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The start, driven through the host as a player drives it.
public class StartTests
{
    /// <summary>
    /// Passing a save folder lets a caller reopen it later with another host; null makes a new
    /// unique folder under the temp path.
    /// </summary>
    static GameHost NewPlayer(string save = null)
    {
        save ??= Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(save);
        GameHost host = new GameHost(save);
        // The loading bar fills to 100%, then the role panel shows.
        string last = "", screen;
        // Polls the screen in 0.05 second steps, and the main menu must never show before the role
        // panel does. If the panel is already on the very first screen, last stays empty and the
        // 100% check below fails.
        while (!(screen = host.Run("screen")).Contains("UI_CreateRole"))
        {
            last = screen;
            Assert.DoesNotContain("UI_mainMenu", screen);
            host.Run("wait 0.05");
        }
        Assert.Contains("loadtext: 100%", last);
        return host;
    }

    static void CreateRole(GameHost host, string name)
    {
        host.Run("click BT_female");
        host.Run("call UI_CreateRole.SetName " + name);
        host.Run("click BT_ok");
        host.Run("wait 6");
    }

    [Fact]
    public void NewPlayerCreatesRoleAndEntersMarket()
    {
        GameHost host = NewPlayer();
        CreateRole(host, "Ann");
        string screen = host.Run("screen");
        Assert.Contains("UI_mainMenu", screen);
        Assert.Contains("ProfitBanner", screen);
        Assert.DoesNotContain("UI_CreateRole", screen);
        // Clicking BT_female is expected to record Sex as 2.
        Assert.Equal(2, GameData.Instance.Sex);
        Assert.Equal("Ann", GameData.Instance.Name);
        Assert.Equal(1, GameData.Instance.launch);
    }

    [Fact]
    public void SecondLaunchGoesStraightToMarketWithOfflinePanel()
    {
        string save = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
        GameHost first = NewPlayer(save);
        CreateRole(first, "Ann");
        first.Run("click UI_Teach");
        // A second host on the same folder is a second launch of the game.
        GameHost host = new GameHost(save);
        host.Run("wait 6");
        string screen = host.Run("screen");
        Assert.Contains("UI_offline", screen);
        Assert.Contains("UI_mainMenu", screen);
        Assert.DoesNotContain("UI_CreateRole", screen);
    }

    [Fact]
    public void EmptyNameIsRefused()
    {
        GameHost host = NewPlayer();
        host.Run("click BT_male");
        host.Run("call UI_CreateRole.SetName  ");
        host.Run("click BT_ok");
        host.Run("wait 6");
        Assert.Contains("UI_CreateRole", host.Run("screen"));
        Assert.Equal(0, GameData.Instance.launch);
    }
}
