/*
 * Plays the tutorial by clicking through GameHost, checking the step held by Teach.Instance after
 * each stage. Every command goes through Run, which fails on any output line starting with an
 * exclamation or question mark. One test walks from step 0 to 49, reopening the save with a new
 * host after writing a cash file; the other reopens right after step 2.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tutorial, played through the host as a new player plays it.
public class TutorialTests
{
    /// <summary>
    /// Reads the live singleton, so after a new GameHost is built it reflects the newly started
    /// game.
    /// </summary>
    static int Step => Teach.Instance.CurTeachStatus;

    static string Run(GameHost host, string command)
    {
        string o = host.Run(command);
        // Any output line beginning with ! or ? fails the test, so every command must run without
        // one.
        Assert.DoesNotContain("\n!", o);
        Assert.DoesNotContain("\n?", o);
        return o;
    }

    // Taps on the tutorial dialog.
    static void Tap(GameHost host, int times)
    {
        for (int i = 0; i < times; i++) Run(host, "click UI_Teach");
    }

    // A new player creates the role and reaches the first shopper's dialog (step 2).
    static GameHost NewPlayer(string save)
    {
        // Waits a fixed 6 seconds rather than polling for the role panel, so loading must finish
        // within that time.
        GameHost host = new GameHost(save);
        Run(host, "wait 6");
        Run(host, "click BT_female");
        Run(host, "call UI_CreateRole.SetName Ann");
        Run(host, "click BT_ok");
        Run(host, "wait 6");
        Assert.Equal(0, Step);
        Tap(host, 2);
        // Two taps and a 20 second wait move the step from 0 to 2.
        Run(host, "wait 20");
        Assert.Equal(2, Step);
        return host;
    }

    static string NewSave()
    {
        string save = Path.Combine(Path.GetTempPath(), "teach-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(save);
        return save;
    }

    [Fact]
    public void NewPlayerFollowsTheTutorialFromStep0To49()
    {
        string save = NewSave();
        GameHost h = NewPlayer(save);
        Tap(h, 7);
        Assert.NotNull(GameObject.Find("UI_Area(Clone)"));
        for (int i = 0; i < 10; i++) Run(h, "click UpdateCashier/BT_update");
        Assert.Equal(10, GameData.Instance.itemCurrentLevel[0]);
        Tap(h, 1);
        Run(h, "click UI_Area/BT_Back");
        Tap(h, 8);
        Assert.Equal(20, Step);
        Run(h, "click UI_Parking/BT_Back");
        Tap(h, 3);
        Run(h, "click bt_employ");
        Assert.Equal(2, GameData.Instance.CashierNum);
        Run(h, "click UI_Cashier/BT_Close");
        Tap(h, 8);
        Run(h, "click Office/BT_Back");
        Assert.Equal(34, Step);
        // Free play until 10,000 cash.
        Tap(h, 1);
        // No tap moves the step from 34 to 35; it is expected to advance through play alone, after
        // the 600 and 1200 second waits and the 80 upgrades.
        Run(h, "wait 600");
        Run(h, "click shop_0/shop_1_1");
        for (int i = 0; i < 80; i++) Run(h, "click UpdateCashier/BT_update");
        Run(h, "click UI_Area/BT_Back");
        Run(h, "wait 1200");
        Assert.Equal(35, Step);
        Tap(h, 2);
        Run(h, "click grid2/Button");
        Assert.Equal(2, GameData.Instance.CounterNum);
        Run(h, "click Office/BT_Back");
        Tap(h, 1);
        Assert.Equal(40, Step);
        // Hours of play later the save holds 2,000,000,000 cash: the next start goes to step 41.
        File.WriteAllText(Path.Combine(save, "CurrentCash.txt"), "{\"Cash\":\"2000000000\"}");
        h = new GameHost(save);
        Run(h, "wait 6");
        Assert.Equal(41, Step);
        Tap(h, 3);
        Run(h, "click BG/BT_NewCity");
        Tap(h, 3);
        Assert.Equal(48, Step);
        Run(h, "click UI_NewCity/BT_NewCity");
        Run(h, "wait 1");
        Assert.Equal(49, Step);
        // Both step counters must agree once the new city is bought.
        Assert.Equal(49, GameData.Instance.CurTeachStep);
        Assert.Equal(1, GameData.Instance.CurStreetLv);
        // The normal game: panels stay open and the main-menu buttons work.
        Run(h, "click BG/BT_Task");
        Run(h, "wait 1");
        Assert.Contains("UI_task", Run(h, "screen"));
    }

    [Fact]
    public void QuittingMidTutorialResumesAtStep40()
    {
        string save = NewSave();
        NewPlayer(save);
        // The first host is left at step 2, yet the reopened save is expected at 40 with no
        // tutorial dialog.
        GameHost h = new GameHost(save);
        Run(h, "wait 6");
        Assert.Equal(40, Step);
        Assert.DoesNotContain("UI_Teach", Run(h, "screen"));
        Run(h, "click UI_offline/BT_Back");
        Run(h, "click BG/BT_Task");
        Assert.Contains("UI_task", Run(h, "screen"));
    }
}
