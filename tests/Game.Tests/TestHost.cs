using System;
using System.IO;
using System.Reflection;
using DataCentral;
using UnityEngine;

/// <summary>What every test that starts the game needs: a fresh player process.</summary>
public static class TestHost
{
    /// <summary>A new player process: empty scene, its own data folder, the data layer not yet started.</summary>
    public static string NewProcess(string folder = null)
    {
        folder ??= Path.Combine(Path.GetTempPath(), "StartTests", Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", folder);
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:9"); // no server, unless the test starts one
        typeof(Visitor).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        PlayerLoop.Reset();
        new GameObject("Iap").AddComponent<Iap>(); // IapLoading's object, there in every scene after the lobby
        return folder;
    }
}
