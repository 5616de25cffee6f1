/*
 * Tests three shared pieces: Base64 round trips with the default encoding and with Latin-1,
 * Messenger delivery to listeners added and removed under one event name, and the order in which
 * the player loop calls MonoBehaviour messages, Invoke timers and coroutines. Each test asserts
 * exact output, so a change to encoding, dispatch order or timer timing shows up here.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Common;
using UnityEngine;
using Xunit;

public class Base64Tests
{
    [Fact]
    public void RoundTripsTextWhoseCodeHasPlusAndSlash()
    {
        // The expected code is fixed text, so the test pins the exact encoder output as well as
        // the round trip.
        string code = Base64.EncodeBase64(">>>???");
        Assert.Equal("j4-PPz8-BP", code);
        Assert.Equal(">>>???", Base64.DecodeBase64(code));
    }

    [Fact]
    public void RoundTripsWhenTheFirstCharacterMovedIsACode()
    {
        // Latin-1 stores each of these two characters in one byte, so the expected code depends on
        // passing that encoding to both calls.
        string code = Base64.EncodeBase64(Encoding.Latin1, "\u00fb\u00ff");
        Assert.Equal("P-B8-", code);
        Assert.Equal("\u00fb\u00ff", Base64.DecodeBase64(Encoding.Latin1, code));
    }
}

public class MessengerTests
{
    [Fact]
    public void DeliversToListenersUntilRemoved()
    {
        // Messenger is called statically, so listeners outlive the test unless removed; both are
        // removed before the end.
        var heard = new List<string>();
        Callback first = () => heard.Add("first");
        Callback second = () => heard.Add("second");
        Messenger.AddListener("test event", first);
        Messenger.AddListener("test event", second);
        Messenger.Invoke("test event");
        Messenger.RemoveListener("test event", first);
        Messenger.Invoke("test event");
        Messenger.RemoveListener("test event", second);
        Messenger.Invoke("test event");
        // First invoke reaches both listeners, the second only second, and the third none, giving
        // three entries.
        Assert.Equal(new[] { "first", "second", "second" }, heard);
    }
}

public class EngineTests
{
    public class Recorder : MonoBehaviour
    {
        public List<string> calls = new List<string>();
        void Awake() => calls.Add("Awake");
        void OnEnable() => calls.Add("OnEnable");
        void Start() { calls.Add("Start"); Invoke("Later", 0.5f); StartCoroutine(Wait()); }
        void Update() => calls.Add("Update");
        void Later() => calls.Add("Later@" + Time.time);
        IEnumerator Wait() { yield return new WaitForSeconds(1f); calls.Add("Waited@" + Time.time); }
    }

    [Fact]
    public void MessagesComeInUnityOrderAndTimersFireAfterTheirTime()
    {
        PlayerLoop.Reset();
        var recorder = new GameObject("recorder").AddComponent<Recorder>();
        // Adding the component to an active object runs Awake and OnEnable at once; Start waits
        // for the first step.
        Assert.Equal(new[] { "Awake", "OnEnable" }, recorder.calls);
        // Five 0.25 s steps: the first runs Start and Update at 0.25 and schedules Later for 0.75
        // and the coroutine for 1.25. Each fires in the frame whose time reaches it, after that
        // frame's Update.
        for (int i = 0; i < 5; i++) PlayerLoop.Step(0.25f);
        Assert.Equal(new[] { "Awake", "OnEnable", "Start", "Update", "Update", "Update", "Later@0.75", "Update", "Update", "Waited@1.25" },
            recorder.calls);
    }
}
