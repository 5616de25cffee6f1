/*
 * Tests NetWorkManage and Iap against the local game server. The constructor gives each test a new
 * process and starts the server, and Dispose stops it. Replies come over real HTTP, so Until steps
 * frames with a short real sleep until a condition holds or about 3 s pass. The login session is
 * private to the data layer, so Get and Set reach its properties by reflection. Counts and Gain
 * compare gold, shells, med kits and diamonds before and after each call.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using DataCentral;
using UnityEngine;
using Xunit;

// Network: NetWorkManage's login chain and exchange codes, and Iap's server calls, against the
// stand-in game server on 127.0.0.1 (GAME_SERVER_URL points the WWW stand-in at it).
public class NetworkTests : IDisposable
{
    /// <summary>
    /// folder is this process's data path; it is reused to start a second process on the same save.
    /// </summary>
    readonly string folder, server;
    readonly NetWorkManage net;
    /// <summary>
    /// Exchange writes its status lines into this label.
    /// </summary>
    readonly UILabel label = new GameObject("lblInfo").AddComponent<UILabel>();

    public NetworkTests()
    {
        folder = TestHost.NewProcess(); Visitor.start();
        server = GameServer.Server.Start();
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", server);
        PublicStaticManage.is3Kingdoms = PublicStaticManage.isFormBillBoard = false;
        net = GameObject.Find("Iap").AddComponent<NetWorkManage>(); // the start screen finds it on "Iap"
    }

    public void Dispose()
    {
        GameServer.Server.Stop();
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", null);
    }

    static void Until(Func<bool> done) // frames with a small real wait, while the HTTP replies come in
    {
        // At most 300 frames with 10 ms sleeps; on timeout it returns quietly and the assertions
        // that follow fail.
        for (int i = 0; i < 300 && !done(); i++) { PlayerLoop.Step(0.02f); Thread.Sleep(10); }
    }
    // The login session, internal to the data layer (Visitor.itemManager).
    static object Session => typeof(Visitor).GetProperty("itemManager", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    static T Get<T>(string name) => (T)Session.GetType().GetProperty(name).GetValue(Session);
    static void Set(string name, object value) => Session.GetType().GetProperty(name).SetValue(Session, value);
    static int[] Counts() => new[] { Visitor.Items.Gold, Visitor.Items.Shell, Visitor.Items.MedKit, Visitor.Items.Diamond };
    static int[] Gain(int[] before) => Counts().Zip(before, (a, b) => a - b).ToArray();
    /// <summary>
    /// Waits for the newline after the first status line; an empty code gives a single line, so
    /// that case calls Exchange directly.
    /// </summary>
    void Redeem(string code) { net.Exchange(code, label); Until(() => label.text.Contains("\n")); }

    [Fact]
    public void QuickLoginFillsTheSessionThenRechecksAPendingReceipt()
    {
        // A receipt from an earlier purchase is waiting in the session before login.
        Set("Receipt", "receipt-1");
        GameServer.Server.AcceptReceipt("receipt-1", "jaltevio.fortress.tw12"); // the test's own pay
        int[] before = Counts();
        net.QuikLogin();
        // The receipt is cleared once the server has checked it.
        Until(() => Get<string>("Receipt") == string.Empty);
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, Visitor.Items.DeviceID);
        Assert.StartsWith("A", Get<string>("AccessToken"));
        Assert.StartsWith("U", Get<string>("UserToken"));
        Assert.Equal(server, Get<string>("GameServerUrl")); // the cluster the reply names
        Assert.True(QualityManager.enableExchange && Get<bool>("FirstRecharge"));
        // Only diamonds change: 320 for the accepted receipt.
        Assert.Equal(new[] { 0, 0, 0, 320 }, Gain(before));
    }

    [Fact]
    public void ExchangeLogsInRedeemsTheCodesGrantAndSavesIt()
    {
        GameServer.Server.AddCode("GIFT", 1, (1, 5000), (2, 10), (10, 1), (12, 1));
        int[] before = Counts();
        Redeem("GIFT");
        // The hero unlock may land after the label text, so the test waits for it too.
        Until(() => !Visitor.Items.Heroes[2].IsLocked);
        Assert.Equal("lblInfoC3\n金钱 +5000\n炮弹 +10\n关卡解锁成功!\n奥利维亚.波莉解锁成功!", label.text);
        Assert.Equal(new[] { 5000, 10, 0, 0 }, Gain(before));
        Assert.True(Get<bool>("IsUnlockLevel"));
        int[] now = Counts();
        // A new process on the same folder: counts and unlocks must come back from the saved
        // record.
        TestHost.NewProcess(folder); Visitor.start();
        new GameObject("net").AddComponent<NetWorkManage>(); // the device id, the record's key
        Assert.Equal(now, Counts());
        Assert.True(Get<bool>("IsUnlockLevel") && !Visitor.Items.Heroes[2].IsLocked);
    }

    [Fact]
    public void UsedUpUnknownEmptyAndOverTheDataLayersLimitCodesShowTheirMessages()
    {
        GameServer.Server.AddCode("ONCE", 1, (1, 100));
        GameServer.Server.AddCode("MEDS", 1, (4, 150));
        Redeem("ONCE");
        int[] before = Counts();
        // A second use of a used code shows C0 then C5 and grants nothing.
        Redeem("ONCE");
        Assert.Equal("lblInfoC0\nlblInfoC5", label.text);
        Redeem("NOSUCHCODE");
        Assert.Equal("lblInfoC0\nlblInfoC4", label.text);
        // An empty code gives C1 at once, as a single line.
        net.Exchange("", label);
        Assert.Equal("lblInfoC1", label.text);
        Assert.Equal(before, Counts());
        Redeem("MEDS"); // 150 med kits, the data layer takes 99
        Assert.Matches("^lblInfoC3\n.+ \\+99\\(\\[FFFFFF\\]" + EventResult.MSGS[28] + "\\[-\\]\\)$", label.text);
        Assert.Equal(new[] { 0, 0, 99, 0 }, Gain(before));
    }

    [Fact]
    public void NoServerTakesTheErrorPathAndLeavesTheSessionEmpty()
    {
        GameServer.Server.Stop(); // GAME_SERVER_URL now points at a closed port
        int[] before = Counts();
        Redeem("GIFT"); // its quick_login is refused
        Assert.Equal("lblInfoC0\nlblInfoC2", label.text);
        Assert.True(string.IsNullOrEmpty(Get<string>("UserToken")) && string.IsNullOrEmpty(Get<string>("GameServerUrl")));
        Assert.Equal(before, Counts());
    }

    [Fact]
    public void IapLogsInReadsTheServerListAndAReceiptTheServerDidNotAcceptGrantsNothing()
    {
        // With an empty session, Iap logs in first and then reads the server list.
        Iap.Instance.CheckIapFromServer();
        Until(() => !string.IsNullOrEmpty(Get<string>("UserToken")) && !string.IsNullOrEmpty(Get<string>("GameServerUrl")));
        Assert.StartsWith("A", Get<string>("AccessToken"));
        Assert.Equal(server, Get<string>("GameServerUrl"));
        // A receipt the server never accepted.
        Set("Receipt", "forged");
        int[] before = Counts();
        Iap.Instance.CheckIapFromServer();
        Until(() => Get<string>("Receipt") == string.Empty);
        Assert.Equal(string.Empty, Get<string>("Receipt"));
        Assert.Equal(before, Counts());
        // The receipt is dropped, nothing is granted, and FirstRecharge stays false.
        Assert.False(Get<bool>("FirstRecharge"));
    }
}
