/*
 * Tests play the game through text commands sent to Player.Do, then check three things: the text
 * tree from Player.Screen, the console output captured in log, and the fields of
 * PlayerData.instance. The constructor redirects the console, replaces PlayerData.instance and
 * calls Player.Start. xUnit builds a new GameTests for every Fact, so each test starts from its
 * own state. ToGame repeats the lobby steps that later tests need before they can check the
 * running game.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test plays one part of the game through the player's commands, from a fresh PlayerData and Lobby.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Lines such as "play selectHead" or "activity showVideoStatic()" reach this writer through
    /// Console, so tests search it to check sounds and SDK calls.
    /// </summary>
    private readonly StringWriter log = new StringWriter();

    /// <summary>
    /// The order matters: the console is redirected before Player.Start, so anything it prints is
    /// captured, and Start runs against the fresh PlayerData.
    /// </summary>
    public GameTests()
    {
        Console.SetOut(log);
        PlayerData.instance = new PlayerData();
        Player.Start();
    }

    /// <summary>
    /// Commands run in the order given, each one finishing before the next starts.
    /// </summary>
    private static void Do(params string[] lines)
    {
        foreach (var line in lines)
        {
            Player.Do(line);
        }
    }

    private static void ToGame()
    {
        // Picks Head00, drops Tail02 into slot 1 and Tail00 into slot 2, then waits one second,
        // which leaves TailIdList at {2, 0} and the Train loaded.
        Do("click Head00", "drag Tail02 SelectedTail1", "drag Tail00 SelectedTail2", "wait 1");
    }

    [Fact]
    public void LobbyListsEnginesWithLocksAndCoins()
    {
        PlayerData.instance.Coin = 7;
        Do("wait 0.1");
        // The expected text shows Head00 owned with Id "1" and an empty Lock, while Head01 has no
        // Id and shows its lock sprite.
        Assert.Contains("Head00 [head0]\n        Id \"1\"\n        Lock\n      Head01 [head1]\n        Id\n        Lock [lock]\n    Coin \"7\"", Player.Screen());
    }

    [Fact]
    public void PickingAnOwnedEngineOpensTheWagonPanel()
    {
        PlayerData.instance.HeadId = 1;
        Do("click Head00");
        Assert.Equal(0, PlayerData.instance.HeadId);
        Assert.Contains("play selectHead", log.ToString());
        Assert.Null(Player.Find("SelectHead"));
        Assert.Contains("HeadImage [head0]", Player.Screen());
    }

    [Fact]
    public void UnlockByCoinsTakesThirty()
    {
        PlayerData.instance.Coin = 31;
        Do("click Head01", "click BtnByCoin");
        // 31 coins minus the price of 30 leaves exactly 1.
        Assert.Equal(1, PlayerData.instance.Coin);
        Assert.Contains(1, PlayerData.instance.HaveHeadIdList);
        Assert.Null(Player.Find("DialogUnlock"));
        Assert.Contains("Head01 [head1]\n        Id \"2\"\n        Lock\n", Player.Screen());
    }

    [Fact]
    public void CoinButtonIsOffUnderThirty()
    {
        PlayerData.instance.Coin = 29;
        Do("click Head01", "click BtnByCoin");
        // 29 is one short of 30, so the button is off; the stub Button calls onClick only while
        // interactable, so the click changes nothing.
        Assert.Contains("BtnByCoin [button] (not interactable)", Player.Screen());
        Assert.Equal(29, PlayerData.instance.Coin);
        Assert.DoesNotContain(1, PlayerData.instance.HaveHeadIdList);
    }

    [Fact]
    public void UnlockByVideoAsksForAnAd()
    {
        Do("click Head01", "click BtnByFree");
        Assert.Contains("activity showVideoStatic()", log.ToString());
        Assert.Contains(1, PlayerData.instance.HaveHeadIdList);
        Do("click Head01");
        Assert.Equal(1, PlayerData.instance.HeadId);
    }

    [Fact]
    public void TwoDroppedWagonsLoadTheGame()
    {
        Do("click Head00", "drag Tail02 SelectedTail1");
        Assert.Contains("play dianhan", log.ToString());
        // After one drop, slot 2 is still empty at alpha 0 and only Effect0 and Effect1 exist; the
        // second drop adds Effect2 and Effect3, and the Train appears only after the wait.
        Assert.Contains("Chain1 [chain]\n    Chain2\n    SelectedTail1 [tail2]\n    SelectedTail2 [] alpha 0\n    Effect0\n    Effect1\n", Player.Screen());
        Do("drag Tail00 SelectedTail2");
        Assert.Contains("Effect2\n    Effect3\n", Player.Screen());
        Assert.Null(Player.Find("Train"));
        Do("wait 1");
        Assert.Equal(new[] { 2, 0 }, PlayerData.instance.TailIdList);
        Assert.NotNull(Player.Find("Train"));
    }

    [Fact]
    public void DropOffTheSlotsPicksNothing()
    {
        // HeadImage is not a slot, so the drop leaves TailIdList empty.
        Do("click Head00", "drag Tail02 HeadImage");
        Assert.Empty(PlayerData.instance.TailIdList);
        Assert.Contains("SelectedTail1 [] alpha 0", Player.Screen());
    }

    [Fact]
    public void DropAfterBothSlotsChangesNoSlot()
    {
        // Once both slots are filled, a third drop on slot 1 keeps {2, 0}.
        Do("click Head00", "drag Tail02 SelectedTail1", "drag Tail00 SelectedTail2", "drag Tail01 SelectedTail1");
        Assert.Equal(new[] { 2, 0 }, PlayerData.instance.TailIdList);
        Assert.Contains("SelectedTail1 [tail2]\n    SelectedTail2 [tail0]\n", Player.Screen());
    }

    [Fact]
    public void GameShowsTheChosenTrainOnOneMap()
    {
        ToGame();
        var screen = Player.Screen();
        Assert.Contains("Camera at (20, 0, -10)", screen);
        Assert.Contains("Train\n  TrainCollider\n  Engine0\n  WagonA2\n  WagonB0\n", screen);
        Assert.Contains("stop music\nplay music", log.ToString());
        // The day or night theme is read from the screen, so the test passes for either one.
        var theme = screen.Contains("DayBg") ? "day" : "night";
        // Each Find result is used as a bool here, so exactly one of the two maps may exist.
        Assert.Single(new[] { "Map0", "Map1" }, m => Player.Find(m));
        Assert.Contains($"Main <{theme}Main>\n    Cap <{theme}Cap>\n", screen);
    }

    [Fact]
    public void StationStopsTheTrainForLoading()
    {
        ToGame();
        Do("enter Station1 TrainCollider");
        Assert.Contains("Engine0 (frozen)", Player.Screen());
        Assert.Contains("Load1_0 [button]\n    Load1_1 [button]\nStation1", Player.Screen());
        Do("wait 1", "click Load1_1");
        Assert.Contains("play fallFood", log.ToString());
        // The loaded goods are placed at the position of their port.
        Assert.Equal(Player.Find("Port1_1").transform.position, Player.Find("Goods1(Clone)").transform.position);
        Assert.Contains("End1 [button]", Player.Screen());
        Do("click End1");
        Assert.DoesNotContain("(frozen)", Player.Screen());
        Assert.DoesNotContain("End1", Player.Screen());
        // After End1 the train moves on, and the next station's load buttons start out switched
        // off.
        Assert.Contains("Supply2\n    Load2_0 [button] (not interactable)", Player.Screen());
    }

    [Fact]
    public void WagonKeepsSevenGoodsAndDropsTheOldest()
    {
        ToGame();
        Do("enter Station1 TrainCollider");
        for (int i = 0; i < 7; i++)
        {
            Do("click Load1_0");
        }
        var first = Player.Find("Goods0(Clone)");
        // Seven goods fill the wagon, so the first one still survives entering it.
        Do("enter WagonA2 Goods0(Clone)");
        Assert.True(first);
        // The eighth goods pushes out the oldest one, so first turns false once destroyed, leaving
        // 7 - 1 = 6 copies of Goods0.
        Do("click Load1_1", "enter WagonA2 Goods1(Clone)");
        Assert.False(first);
        Assert.Equal(6, Engine.Active.Count(g => g.name == "Goods0(Clone)"));
    }

    [Fact]
    public void StarBurstsAndGoes()
    {
        ToGame();
        Do("enter Star TrainCollider");
        Assert.Contains("play touchStar", log.ToString());
        Assert.Null(Player.Find("Star"));
        Assert.NotNull(Player.Find("Burst(Clone)"));
        // The burst lasts no longer than half a second.
        Do("wait 0.5");
        Assert.Null(Player.Find("Burst(Clone)"));
    }

    [Fact]
    public void FinishCompletesTheLevel()
    {
        ToGame();
        Do("enter Finish TrainCollider");
        Assert.Contains("Engine0 (frozen)", Player.Screen());
        Assert.Contains("activity showInsertStatic()", log.ToString());
        Assert.Contains("DialogComplete\n    Reward \"5\"", Player.Screen());
        // Coins start at 0, so the reward of 5 becomes the whole balance.
        Assert.Equal(5, PlayerData.instance.Coin);
        Do("click Next");
        Assert.NotNull(Player.Find("SelectHead"));
    }

    [Fact]
    public void EscapeGoesBackToTheLobby()
    {
        ToGame();
        Do("key Escape");
        Assert.NotNull(Player.Find("SelectHead"));
        Assert.Contains("activity showNativeStatic()", log.ToString());
    }

    [Fact]
    public void SdkCallsReachTheActivityWithTheirArguments()
    {
        var sdk = new SdkForAndroid();
        sdk.sendEvent("level1");
        // Arguments are logged in call order, separated by commas.
        sdk.payPlatform("order7", "coins", "shop", 6, 1);
        Assert.Contains("activity sendEvent(level1)", log.ToString());
        Assert.Contains("activity payPlatform(order7, coins, shop, 6, 1)", log.ToString());
    }
}
