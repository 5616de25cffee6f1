/*
 * Tests for start-up: the loading scene choosing between Game and Lobby, and the saved record
 * being written, read back and rejected. TestHost.NewProcess gives each test a fresh process and
 * returns its data folder. Passing that folder to a later NewProcess starts again over the same
 * saved data, so a save in the first half is read by the start in the second.
 */
using System;
using System.IO;
using DataCentral;
using UnityEngine;
using Xunit;

public class StartTests
{
    // The loading scene, stepped until its level load is done.
    static SceneLoader LoadingScene()
    {
        var loader = new GameObject("Loading").AddComponent<SceneLoader>();
        loader.progress = new GameObject("Progress").AddComponent<UILabel>();
        loader.progressBar = new GameObject("Bar").AddComponent<UISlider>();
        loader.foreground = new GameObject("Foreground");
        loader.progressground = new GameObject("Progressground");
        loader.logo = new GameObject("Logo");
        // Steps up to 30 frames, stopping as soon as any level name is set.
        for (int i = 0; i < 30 && Application.loadedLevelName == string.Empty; i++) PlayerLoop.Step(0.05f);
        return loader;
    }

    static void Record(int gold, int diamonds)
    {
        // Both amounts go through the login reward path, which needs no payment.
        Visitor.Items.LoginRewardCode(ItemType.Money, gold);
        Visitor.Items.LoginRewardCode(ItemType.ToneCoin, diamonds);
    }

    [Fact]
    public void FirstRunWithNoRecordResetsAndLoadsGame()
    {
        TestHost.NewProcess();
        SceneLoader loader = LoadingScene();
        UILabel label = loader.progress;
        // With no record, the loader goes to Game at 100%, with no gold and hero 1 locked.
        Assert.Equal("Game", Application.loadedLevelName);
        Assert.Equal("100%", label.text);
        Assert.Equal(0, Visitor.Items.Gold);
        Assert.True(Visitor.Items.Heroes[1].IsLocked);
    }

    [Fact]
    public void AfterTheFirstStagesTutorialALaterStartGoesToTheLobbyWithTheStepKept()
    {
        string folder = TestHost.NewProcess();
        LoadingScene();
        Assert.Equal("Game", Application.loadedLevelName);
        // A ReliveManage in the first stage brings up the pub tutorial; the step is then set to 4
        // and saved.
        new GameObject("Relive").AddComponent<ReliveManage>(); // the first stage: the pub tutorial comes up
        PlayerLoop.Step(0.05f);
        Visitor.Items.TutorialStep = 4;
        Visitor.request(VisitEvent.SaveRecord, null);

        TestHost.NewProcess(folder);
        LoadingScene();
        Assert.Equal(("Lobby", false, 4), (Application.loadedLevelName, Visitor.Items.IsNewPlayer, Visitor.Items.TutorialStep));
    }

    [Fact]
    public void ARecordSavedIsReadBackByALaterStart()
    {
        string folder = TestHost.NewProcess();
        Visitor.start();
        Record(5000, 1000);
        // Hero 1 is unlocked with diamonds and hero 0's gun power is upgraded with gold, so both
        // currencies change before the save.
        Visitor.Items.UnlockHero(1, PaymentMethod.ByToneCoin, null);
        Visitor.Items.Upgrade(0, WeaponItemType.GunPower, PaymentMethod.ByMoney, null);
        Visitor.Items.Heroes[0].IsSelected = true; // as the missile recharge marks it
        // The values are taken after spending, so the check compares the post-purchase state.
        int gold = Visitor.Items.Gold, diamonds = Visitor.Items.Diamond, level = Visitor.Items.HeroWeaponItems(0)[0].Level;
        Visitor.request(VisitEvent.SaveRecord, null);
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "DoomData")));

        TestHost.NewProcess(folder);
        Visitor.start();
        Assert.Equal((gold, diamonds, false, level), (Visitor.Items.Gold, Visitor.Items.Diamond, Visitor.Items.Heroes[1].IsLocked,
            Visitor.Items.HeroWeaponItems(0)[0].Level));
        Assert.True(level > 1 && !Visitor.Items.Heroes[1].IsLocked);
        // The missile's cannon rows come back too: its table's first damage, not the bazooka's 3500.
        Assert.Equal((5, 4200f), (Visitor.Items.Heroes[0].SubWeapon.wp, Visitor.Items.HeroWeaponItems(0)[(int)WeaponItemType.CannonPower].Value));
    }

    [Fact]
    public void ARecordWhoseBytesWereChangedIsRefusedAndReset()
    {
        string folder = TestHost.NewProcess();
        Visitor.start();
        int diamonds = Visitor.Items.Diamond;
        Record(5000, 1000);
        Visitor.request(VisitEvent.SaveRecord, null);
        string file = Path.Combine(folder, "DoomData");
        byte[] bytes = File.ReadAllBytes(file);
        // Flips some bits of the middle byte, so the file's length stays the same but its content
        // no longer matches what was saved.
        bytes[bytes.Length / 2] ^= 0x5a;
        File.WriteAllBytes(file, bytes);

        TestHost.NewProcess(folder);
        Visitor.start();
        // The altered record is not used: diamonds return to the fresh-start value and gold is 0.
        Assert.Equal((diamonds, 0), (Visitor.Items.Diamond, Visitor.Items.Gold));
    }
}
