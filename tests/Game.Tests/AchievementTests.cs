/*
 * Builds the achievement screens in code, the way their prefabs hold them, and drives them with
 * clicks, fixed 0.05-second frames and simulated phone replies, then checks gold, diamonds, list
 * rows, the completion banner and the share panel. Each test registers its prefabs with Prefab
 * before Make or Lists creates the objects that load them, because those screens look the prefabs
 * up by path when they start. The constructor runs before every test: it gives each test a fresh
 * process, an empty log of Android calls, a started Visitor holding 100000 money, and an audio
 * indexer, since the data layer and the engine keep static state between tests.
 */
using System;
using System.Linq;
using System.Reflection;
using DataCentral;
using UnityEngine;
using Xunit;

// Achievements: the open and closed lists with their rows, the completion banner and the share
// panel, built as their prefabs hold them and driven by clicks, frames, play and the phone's share answer.
public class AchievementTests
{
    public AchievementTests()
    {
        TestHost.NewProcess(); AndroidActivity.Reset();
        Visitor.start();
        Visitor.Items.LoginRewardCode(ItemType.Money, 100000);
        new GameObject("-AudioIndexer", typeof(AudioIndexer));
    }
    /// <summary>
    /// Advances the game in whole 0.05-second frames, rounding seconds / 0.05 to a frame count:
    /// Run(0.1f) steps 2 frames and Run(1.5f) steps 30.
    /// </summary>
    static void Run(float seconds) { for (int i = 0; i < Math.Round(seconds / 0.05f); i++) PlayerLoop.Step(0.05f); }
    static void Click(GameObject go) => go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    /// <summary>
    /// The new object becomes a child of the component's transform, so GetComponentsInChildren on
    /// that component finds what is later added to it.
    /// </summary>
    static GameObject Child(Component c, string name) => new GameObject(name) { transform = { parent = c.transform } };
    // Gives each empty object or widget field a child of its own, as the prefab does.
    static T Wire<T>(T c) where T : Component
    {
        // Only public instance fields are filled; private fields and fields that already hold a
        // value are left alone.
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type t = f.FieldType;
            // Skips any field that is already set, such as one Prefab has just wired, and any
            // field whose type is neither GameObject nor a Component type.
            if (f.GetValue(c) != null || !(t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))) continue;
            var go = Child(c, f.Name);
            // A GameObject field gets the bare child; a component field gets a new component of
            // exactly the field's type, added to that child.
            f.SetValue(c, t == typeof(GameObject) ? go : (object)go.AddComponent(t));
        }
        return c;
    }
    static T Prefab<T>(string path, params Type[] more) where T : Component
    {
        // The object loaded under "unshipped/" is only built up here; Resources.Place then stores
        // it under the real path, where the screens load it.
        var asset = (GameObject)Resources.Load("unshipped/" + path, typeof(GameObject));
        foreach (Type t in more) asset.AddComponent(t);
        // Extra component types go on before T, so they are already on the asset when T is added
        // and wired.
        T c = Wire(asset.AddComponent<T>());
        Resources.Place(path, asset);
        return c;
    }
    static T Make<T>(string name) where T : Component
    {
        // The component is added while its object is inactive and the object is activated
        // afterwards, so the component is attached before any activation callback runs, as for an
        // object built from a scene.
        var go = new GameObject(name); go.SetActive(false); T c = go.AddComponent<T>(); go.SetActive(true); return c;
    }
    static void ShellBought() => Visitor.Items.Upgrade(0, WeaponItemType.CannonShell, PaymentMethod.ByMoney, null); // "炮筒准备", id 15
    static void PowerUpgraded() => Visitor.Items.Upgrade(0, WeaponItemType.GunPower, PaymentMethod.ByMoney, null); // "威力升级", id 22
    /// <summary>
    /// Searches both the open and the completed achievements, so a lookup still works after a claim
    /// moves an achievement; First throws if no achievement has that ID.
    /// </summary>
    static IAchievementItem Item(int id) => Visitor.Achievements.InProcessItems.Concat(Visitor.Achievements.CompletedItems).First(a => a.ID == id);

    // The achievement frame: the open list and the closed list, rows from their prefabs.
    static (InProgressAchievementManager open, ClosedAchievementManager closed) Lists()
    {
        Prefab<AchievenmentItemManager>("UI/Achievement/Mission");
        // The share button gets a BoxCollider because the shared-row test asserts that this
        // collider is enabled on a closed row.
        Prefab<ClosedAchievementItemManager>("UI/Achievement/Achievement").shareButton.gameObject.AddComponent<BoxCollider>();
        var open = Make<InProgressAchievementManager>("missions"); open.gameObject.AddComponent<UITable>();
        var closed = Make<ClosedAchievementManager>("achievements"); closed.gameObject.AddComponent<UITable>();
        // Two frames let both lists build their rows before the tests read them.
        Run(0.1f);
        return (open, closed);
    }
    static AchievenmentItemManager Row(InProgressAchievementManager list, int id) =>
        list.GetComponentsInChildren<AchievenmentItemManager>().Single(r => r.itemData.ID == id);

    [Fact]
    public void ClaimingACompletedAchievementAddsItsAwardAndMovesItToTheClosedList()
    {
        // Achievement 15 is completed before the lists exist, so its row is built already
        // claimable.
        ShellBought();
        var (open, closed) = Lists();
        AchievenmentItemManager row = Row(open, 15);
        Assert.Equal(Visitor.Achievements.InProcessItems.Length, open.GetComponentsInChildren<AchievenmentItemManager>().Length);
        // A completed row shows its claim button in place of the progress bar, with a gold icon,
        // the 5000 award and its medal.
        Assert.Equal((true, false, "IconGold", "5000", "duty2_01"), (row.RecieveRewardButton.activeSelf, row.progressBar.gameObject.activeSelf,
            row.rewardImage.spriteName, row.rewardNumber.text, row.medalImage.spriteName));
        int gold = Visitor.Items.Gold;
        Click(row.RecieveRewardButton);
        Run(0.1f);
        Assert.Equal((gold + 5000, true), (Visitor.Items.Gold, Item(15).IsReceived));
        Assert.DoesNotContain(open.GetComponentsInChildren<AchievenmentItemManager>(), r => r.itemData.ID == 15);
        Assert.Equal(new[] { Item(15).Name }, closed.GetComponentsInChildren<ClosedAchievementItemManager>().Select(r => r.nameLabel.text));
        Assert.Empty(PlayerLoop.Exceptions);
    }

    /// <summary>
    /// Clicking twice before any frame runs must pay 5000 only once and put only one row in the
    /// closed list.
    /// </summary>
    [Fact]
    public void OpenRowsShowTheirProgressAndASecondClaimInTheSameFrameGivesNothing()
    {
        ShellBought();
        var (open, closed) = Lists();
        AchievenmentItemManager power = Row(open, 22);
        // Achievement 22 is half done before the second upgrade, so its slider reads 0.5 and its
        // label "1/2".
        Assert.Equal((false, 0.5f, "1/2"), (power.RecieveRewardButton.activeSelf, power.progressBar.sliderValue, power.progressValue.text));
        // This upgrade completes 22 after its row is built, so the row stays unclaimable until the
        // lists rebuild.
        PowerUpgraded();
        int gold = Visitor.Items.Gold;
        GameObject button = Row(open, 15).RecieveRewardButton;
        Click(button); Click(button);
        Run(0.1f);
        Assert.Equal(gold + 5000, Visitor.Items.Gold);
        Assert.Single(closed.GetComponentsInChildren<ClosedAchievementItemManager>());
        Assert.True(Row(open, 22).RecieveRewardButton.activeSelf); // rebuilt on AchievementClosed: now claimable
    }

    static Achievement Banner(AchievementMng mng) => mng.GetComponentInChildren<Achievement>();

    [Fact]
    public void EachCompletionIsQueuedAndShownInTheBanner()
    {
        // The banner prefab has to be placed before the manager starts, because the manager builds
        // its banner from it.
        Prefab<Achievement>("Game/AchievementPanel");
        var mng = Make<AchievementMng>("Achievement");
        Run(0.05f);
        // Two completions in one frame share one banner: a single child holding both in its queue.
        ShellBought(); PowerUpgraded();
        Assert.Equal(1, mng.transform.childCount);
        Assert.Equal(2, Banner(mng).m_AchievementList.Count);
        Run(0.1f);
        // The label is built from its localisation keys, with the name in an NGUI colour tag; the
        // medal belongs to achievement 15, the first one queued.
        Assert.Equal(("lblMissionLeft[FFFF00]" + Item(15).Name + "[-]lblMissionRight", "duty2_01"),
            (Banner(mng).m_DescriptionLabel.text, Banner(mng).m_MedalSprite.spriteName));
        Run(1.5f);
        // After 1.6 seconds in all, the banner has slid in to y = -60; the check allows a
        // difference of 0.05.
        Assert.Equal(-60f, Banner(mng).m_AchievementObj.transform.localPosition.y, 1); // slid in
        Run(2.6f);
        // About 2.6 seconds later the second medal shows, the queue is drained and the same banner
        // is still the only child.
        Assert.Equal(("duty3_01", 0, 1), (Banner(mng).m_MedalSprite.spriteName, Banner(mng).m_AchievementList.Count, mng.transform.childCount));
    }

    [Fact]
    public void TheBannerGoesWhenItsQueueDrainsAndALaterCompletionBuildsANewOne()
    {
        Prefab<Achievement>("Game/AchievementPanel");
        var mng = Make<AchievementMng>("Achievement");
        Run(0.05f);
        ShellBought();
        // With one completion queued, three seconds on the banner has started leaving.
        Run(3f);
        Assert.True(Banner(mng).m_AchievementObj.transform.localPosition.y > -60f); // sliding out
        Run(1.2f);
        // After the drained banner is gone, the next completion has to build a new one from the
        // prefab.
        Assert.Equal(0, mng.transform.childCount);
        PowerUpgraded();
        Run(0.1f);
        Assert.Equal("duty3_01", Banner(mng).m_MedalSprite.spriteName);
        Assert.Empty(PlayerLoop.Exceptions);
    }

    // The closed row of achievement 15, its share button shown; the share panel and alert prefabs.
    static ClosedAchievementItemManager SharedRow()
    {
        // The share and alert panels are created under this GUI root.
        var h = Make<HierarchyManager>("-HierarchyManager"); h.GUIroot = new GameObject("UI Root");
        var alert = Prefab<UIPanel>("UI/Share/Panel-Alert");
        Child(alert, "Message").AddComponent<UILabel>();
        // Each alert button gets a "Label" child with a UILabel under it, as the alert prefab
        // holds them.
        foreach (string b in new[] { "DoubleYesButton", "DoubleCancelButton", "SingleYesButton" }) Child(Child(alert, b).transform, "Label").AddComponent<UILabel>();
        var share = Prefab<ShareManager>("Frame/Panel-Share", typeof(UIPanel));
        Child(share.reward.transform, "n").AddComponent<UILabel>(); Child(share.reward.transform, "i").AddComponent<UISprite>();
        Make<FrameIndexer>("-FrameIndexer");
        // Achievement 15 is completed and its award claimed before the lists are built, so its row
        // is the only one in the closed list.
        ShellBought(); Visitor.Achievements.ReceiveAwards(15, null);
        // The toast flag is on only while the lists build, which is when the closed row sets up
        // its share button; finally resets it even if building throws, because the flag is static
        // and would carry into later tests.
        QualityManager.isShowToast = true;
        try { return Lists().closed.GetComponentInChildren<ClosedAchievementItemManager>(); }
        finally { QualityManager.isShowToast = false; }
    }
    static ShareManager OpenShare(ClosedAchievementItemManager row)
    {
        Click(row.shareButton.gameObject);
        Run(0.1f);
        // Two frames after the click, the share panel is read through the frame indexer rather
        // than searched for by name.
        return FrameIndexer.Instance.SharePanel.GetComponent<ShareManager>();
    }
    /// <summary>
    /// The text of the alert clone's Message label; if no alert is open this throws, failing the
    /// test.
    /// </summary>
    static string Alert => GameObject.Find("Panel-Alert(Clone)").transform.Find("Message").GetComponent<UILabel>().text;

    [Fact]
    public void SharingCallsThePhoneAndItsAnswerGivesTheShareRewardOnce()
    {
        ClosedAchievementItemManager row = SharedRow();
        Assert.True(row.shareImage.gameObject.activeSelf && row.shareButton.GetComponent<BoxCollider>().enabled);
        ShareManager share = OpenShare(row);
        Assert.Equal((Item(15).Name, true, "5000"), (share.medalName.text, share.reward.activeSelf, share.reward.GetComponentInChildren<UILabel>().text));
        int gold = Visitor.Items.Gold, diamonds = Visitor.Items.Diamond;
        Click(share.sinaButton.gameObject);
        // The last Android call carries the achievement's name at index 4 and a message containing
        // that name at index 5.
        object[] sent = AndroidActivity.Calls.Last().Args;
        Assert.Equal(("_Share", Item(15).Name, true), (AndroidActivity.Calls.Last().Method, sent[4], ((string)sent[5]).Contains(Item(15).Name)));
        // The phone reports a successful share with "1", which must pay the 5000 gold and 5
        // diamonds and mark the achievement acquired.
        AndroidActivity.UnitySendMessage("Iap", "ShareResult_Android", "1");
        Assert.Equal((gold + 5000, diamonds + 5, true), (Visitor.Items.Gold, Visitor.Items.Diamond, Item(15).IsAcquired));
        Assert.Equal((false, "lblShare0"), (share.reward.activeSelf, Alert));
        Click(share.weixinButton.gameObject); // a second share of the same achievement: no second diamond reward
        // The second share sends a fixed text instead of the achievement's message.
        Assert.Equal(("_Share", "www.baidu.com"), (AndroidActivity.Calls.Last().Method, AndroidActivity.Calls.Last().Args[5]));
        AndroidActivity.UnitySendMessage("Iap", "ShareResult_Android", "1");
        Assert.Equal(diamonds + 5, Visitor.Items.Diamond);
        Assert.Empty(PlayerLoop.Exceptions);
    }

    [Fact]
    public void AShareThatFailsOrIsStillPendingGivesNothingAndCanBeTriedAgain()
    {
        ShareManager share = OpenShare(SharedRow());
        int gold = Visitor.Items.Gold, diamonds = Visitor.Items.Diamond;
        Click(share.sinaButton.gameObject);
        // While the first share is still waiting for the phone's answer, a second click must not
        // call _Share again.
        Click(share.sinaButton.gameObject); // the first is still with the phone: not sent again
        Assert.Single(AndroidActivity.Calls, c => c.Method == "_Share");
        // A "0" answer pays nothing, leaves the reward shown and the achievement unacquired, and
        // shows the failure alert.
        AndroidActivity.UnitySendMessage("Iap", "ShareResult_Android", "0");
        Assert.Equal((gold, diamonds, false, true), (Visitor.Items.Gold, Visitor.Items.Diamond, Item(15).IsAcquired, share.reward.activeSelf));
        Assert.Equal("lblShare1", Alert);
        // Once the failed answer is in, the same button can send a new share.
        Click(share.sinaButton.gameObject);
        Assert.Equal(2, AndroidActivity.Calls.Count(c => c.Method == "_Share"));
        Assert.Empty(PlayerLoop.Exceptions);
    }
}
