/*
 * Builds scene objects one component at a time, drives them with PlayerLoop steps and SendMessage
 * calls, and checks the numbers, names and states they produce. Every test starts with
 * PlayerLoop.Reset so objects and recorded exceptions from an earlier test do not carry over.
 * Several tests build an object inactive, set its fields, then activate it, so each field is in
 * place before the component first runs. Screen size is static and is set back to 960x640 after
 * the sizing theory, because the layout tests rely on that screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Weather and camera, object effects, sprite and model animation, NGUI layout: each component is put
// on objects as a scene holds it, driven by frames and messages, and what it computes is checked.
public class EffectsTests
{
    /// <summary>
    /// Records each OnFootstep message as "receiver&lt;-sender", so the relay test can tell which
    /// object got the message and which object sent it.
    /// </summary>
    public class Receiver : MonoBehaviour
    {
        public List<string> heard = new List<string>();
        void OnFootstep(GameObject from) => heard.Add(gameObject.name + "<-" + from.name);
    }

    /// <summary>
    /// Compares vectors by the length of their difference, within 1e-3. Rotation and scaling
    /// results are not exact in float, so an exact Assert.Equal would fail on them.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True((expected - actual).magnitude < 1e-3f, $"expected {expected}, got {actual}");

    /// <summary>
    /// The atlas keeps the names in the order given, and each sprite has only a name. Tests that
    /// expect frames in name order pass the names out of order on purpose.
    /// </summary>
    static UIAtlas Atlas(params string[] names)
    {
        var atlas = new GameObject("atlas").AddComponent<UIAtlas>();
        foreach (string n in names) atlas.spriteList.Add(new UIAtlas.Sprite { name = n });
        return atlas;
    }

    [Fact]
    public void RainBoxesTakeTheMeshesInTurnFallAndWrapAboveTheArea()
    {
        PlayerLoop.Reset();
        var area = new GameObject("Rain");
        Mesh[] meshes = { new Mesh(), new Mesh() };
        area.AddComponent<RainManager>().preGennedMeshes = meshes; // minY 5, height 15, speed 23
        // Boxes sit 10 apart at y 0, 10 and 20, all children of the rain area.
        var boxes = Enumerable.Range(0, 3).Select(i =>
        {
            var box = new GameObject("box" + i);
            box.transform.parent = area.transform;
            box.transform.position = new Vector3(0, 10 * i, 0);
            box.AddComponent<MeshFilter>();
            box.AddComponent<RainBox>();
            return box;
        }).ToArray();
        PlayerLoop.Step(0.5f); // falls 11.5; box0 ends wholly below y 5 and goes up 30
        // The two meshes are dealt out in turn, so box i gets meshes[i % 2].
        Assert.Equal(new[] { meshes[0], meshes[1], meshes[0] }, boxes.Select(b => b.GetComponent<MeshFilter>().sharedMesh));
        // Trace at a fall of 23 x 0.5 = 11.5: box1 goes from 10 to -1.5, and its top at 13.5 is
        // still above 5, so it stays. Box2 goes from 20 to 8.5. Box0 reaches -11.5, rises by 30
        // and ends at 18.5.
        Assert.Equal(new[] { 18.5f, -1.5f, 8.5f }, boxes.Select(b => b.transform.position.y));
    }

    [Fact]
    public void AudioListenerFollowsTheMainCameraMovedByTheAxesInTheSameFrame()
    {
        PlayerLoop.Reset();
        var cam = new GameObject("Main Camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        cam.AddComponent<CameraMove>().moveSpeed = 4f;
        var listener = new GameObject("listener").AddComponent<AudioListenerLocater>();
        Input.SetAxis("Horizontal", 1f);
        Input.SetAxis("Vertical", -0.5f);
        // Horizontal 1 x speed 4 x 0.5 s gives 2 on x, and Vertical -0.5 x 4 x 0.5 gives -1 on y.
        // The listener must read the camera after it has moved in the same step; a frame-late copy
        // would still be at the origin.
        PlayerLoop.Step(0.5f);
        Assert.Equal(new Vector3(2f, -1f, 0f), listener.transform.position);
    }

    /// <summary>
    /// 960x640 and 480x320 share the ratio 1.5 but expect 280 and 272, so the size depends on more
    /// than the aspect.
    /// </summary>
    [Theory]
    [InlineData(1024, 768, 300f)]
    [InlineData(960, 640, 280f)]
    [InlineData(480, 320, 272f)]
    [InlineData(1136, 640, 240f)]
    public void AutoSetCameraSizeFitsTheOrthographicSizeToTheAspect(int width, int height, float size)
    {
        PlayerLoop.Reset();
        Screen.width = width;
        Screen.height = height;
        try
        {
            var cam = new GameObject("Camera").AddComponent<Camera>();
            var go = new GameObject("sizer");
            // Built inactive so mainCamera is set before AutoSetCameraSize first runs; activating
            // it sizes the camera at once, with no frame step.
            go.SetActive(false);
            go.AddComponent<AutoSetCameraSize>().mainCamera = cam;
            go.SetActive(true);
            // Compared to three decimal places.
            Assert.Equal(size, cam.orthographicSize, 3);
        }
        finally { Screen.width = 960; Screen.height = 640; }
    }

    [Fact]
    public void ParticlePlayerPlaysTheChildSystemsOnlyOnRestart()
    {
        PlayerLoop.Reset();
        var go = new GameObject("fx");
        var main = go.AddComponent<ParticleSystem>();
        var child = new GameObject("sparks");
        child.transform.parent = go.transform;
        var sparks = child.AddComponent<ParticleSystem>();
        var player = go.AddComponent<ParticlePlayer>();
        player.particle = main;
        // Index 0 plays only the main system; the sparks child stays stopped until index 1 is
        // sent.
        go.SendMessage("PlayParticle", 0); // the animation event
        Assert.True(main.isPlaying);
        Assert.False(sparks.isPlaying);
        go.SendMessage("PlayParticle", 1);
        Assert.True(sparks.isPlaying);
        player.particle = null; // only warns
        go.SendMessage("PlayParticle", 1);
        // PlayerLoop.Exceptions collects what components throw, so an empty list shows the null
        // particle only warns.
        Assert.Empty(PlayerLoop.Exceptions);
    }

    [Fact]
    public void ARPGFlashRaisesAlphaByFourTenthsToOnePointTwoThenLowersItByTwoTenths()
    {
        PlayerLoop.Reset();
        var sprite = new GameObject("flash").AddComponent<UISprite>();
        sprite.gameObject.AddComponent<ARPGFlash>();
        // The first frame leaves alpha at 0; the changes show from the second step on.
        PlayerLoop.Step(0.125f);
        Assert.Equal(0f, sprite.alpha);
        var alphas = new List<double>();
        // Rounded to three places, because repeated steps of 0.4 and 0.2 do not sum exactly in
        // float.
        for (int i = 0; i < 5; i++) { PlayerLoop.Step(0.125f); alphas.Add(Math.Round(sprite.alpha, 3)); }
        Assert.Equal(new[] { 0.4, 0.8, 1.2, 1.0, 0.8 }, alphas);
    }

    [Fact]
    public void AnchorageKeepsTheTag100PixelsAboveTheObjectOnScreen()
    {
        PlayerLoop.Reset();
        var cam = new GameObject("cam").AddComponent<Camera>();
        cam.orthographic = true;
        cam.orthographicSize = 320f; // one unit a pixel on the 960x640 screen
        var enemy = new GameObject("enemy");
        // z of 10 is depth in front of the camera; the tag's own z is set separately below.
        enemy.transform.position = new Vector3(50f, -20f, 10f);
        var tag = new GameObject("tag").AddComponent<Anchorage>();
        tag.transform.localPosition = new Vector3(0f, 0f, -1f);
        tag.gameCam = cam;
        tag.anchorObject = enemy;
        PlayerLoop.Step(0.1f);
        // x follows the enemy, y is the enemy's -20 plus 100, and z keeps the -1 set beforehand.
        Assert.Equal(new Vector3(50f, 80f, -1f), tag.transform.localPosition);
        enemy.transform.position = new Vector3(-30f, 0f, 10f);
        PlayerLoop.Step(0.1f);
        // Moving the enemy is picked up on the next frame: (-30, 0) becomes (-30, 100).
        Assert.Equal(new Vector3(-30f, 100f, -1f), tag.transform.localPosition);
    }

    [Fact]
    public void WaitDisableCountsAFixedStepPerFrameFromEachEnable()
    {
        PlayerLoop.Reset();
        var go = new GameObject("toast");
        go.AddComponent<WaitDisable>().DisableTime = 0.25f;
        int FramesUntilOff()
        {
            int n = 0;
            // The cap of 100 frames ends the loop if the object never turns itself off.
            while (go.activeSelf && n < 100) { PlayerLoop.Step(1f / 30f); n++; }
            return n;
        }
        // 12 x 0.02 = 0.24 is still below 0.25, so the 13th frame is the first past it. The real
        // frame time of 1/30 s is ignored.
        Assert.Equal(13, FramesUntilOff()); // 13 x 0.02 > 0.25, though 0.43 s passed
        // Reactivating restarts the count from zero, so the same 13 frames are needed again.
        go.SetActive(true);
        Assert.Equal(13, FramesUntilOff());
    }

    [Fact]
    public void ShowFpsAveragesFramesOverASecondOfRealTime()
    {
        PlayerLoop.Reset();
        var label = new GameObject("fps").AddComponent<UILabel>();
        label.gameObject.AddComponent<ShowFps>().lable = label;
        Time.timeScale = 0.5f; // real time counts, not game time
        for (int i = 0; i < 5; i++) PlayerLoop.Step(0.25f);
        // After five steps only 1.0 s has passed since Start, not more than a second, so nothing
        // is shown yet.
        Assert.Equal("", label.text);
        PlayerLoop.Step(0.25f); // 6 frames in the 1.25 s since Start
        // 6 frames / 1.25 s = 4.8, shown with two decimals.
        Assert.Equal("FPS : 4.80", label.text);
    }

    [Fact]
    public void LookAtOnceFacesTheTargetAtStartOnly()
    {
        PlayerLoop.Reset();
        var target = new GameObject("target");
        target.transform.position = new Vector3(10f, 0f, 10f);
        var look = new GameObject("turret").AddComponent<LookAtOnce>();
        look.target = target.transform;
        PlayerLoop.Step(0.1f);
        // From the origin toward (10, 0, 10), forward is (1, 0, 1) normalized.
        Near(new Vector3(1f, 0f, 1f).normalized, look.transform.forward);
        target.transform.position = new Vector3(-10f, 0f, 0f);
        PlayerLoop.Step(0.1f);
        // After the target moves behind, forward is unchanged: the turn happens once, at Start.
        Near(new Vector3(1f, 0f, 1f).normalized, look.transform.forward);
    }

    [Fact]
    public void LoadRandomTextureShowsTheLoadingPictureOnEachEnable()
    {
        PlayerLoop.Reset();
        var picture = new Texture();
        Resources.Place("UI/Loading/loading_1", picture); // as the build ships it
        var go = new GameObject("Loading");
        var texture = go.AddComponent<UITexture>();
        go.AddComponent<LoadRandomTexture>();
        // Adding the component to an active object sets the texture at once, before any frame.
        Assert.Same(picture, texture.mainTexture);
        texture.mainTexture = null;
        go.SetActive(false);
        // Clearing the texture and toggling the object shows that each enable loads the picture
        // again.
        go.SetActive(true);
        Assert.Same(picture, texture.mainTexture);
    }

    [Fact]
    public void SpriteAnimationControllerDestroysTheEffectOnceItsAnimationEnds()
    {
        PlayerLoop.Reset();
        var fx = new GameObject("fxComplete");
        var sprite = fx.AddComponent<UISprite>();
        sprite.atlas = Atlas("fx01", "fx02", "fx03");
        fx.AddComponent<UISpriteAnimation>().loop = false;
        var controller = fx.AddComponent<SpriteAnimationController>();
        controller.destroyAfterPlay = true;
        int finished = 0;
        controller.onFinished = () => finished++;
        var shown = new List<string>();
        // The names show one sprite advanced per 0.05 s step from the first sprite, then holding
        // on the last because loop is false.
        for (int i = 0; i < 3; i++) { PlayerLoop.Step(0.05f); shown.Add(sprite.spriteName); } // 30 fps
        Assert.Equal(new[] { "fx02", "fx03", "fx03" }, shown);
        // onFinished runs exactly once even though a step passes after the end.
        Assert.Equal(1, finished);
        // UnityEngine.Object equality makes a destroyed object compare equal to null, although the
        // C# reference is still set.
        Assert.True(fx == null);
    }

    [Fact]
    public void UISpriteAnimatonExtendedPlaysThePrefixedSpritesInNameOrderThenDestroysItself()
    {
        PlayerLoop.Reset();
        var go = new GameObject("boom");
        var sprite = go.AddComponent<UISprite>();
        // smoke_01 lacks the prefix and must be skipped; the boom sprites are listed out of order
        // to check the sort.
        sprite.atlas = Atlas("boom_03", "smoke_01", "boom_01", "boom_02");
        var anim = go.AddComponent<UISpriteAnimatonExtended>();
        anim.namePrefix = "boom_";
        anim.loop = false;
        anim.mDestoryAfterFinish = true;
        int finished = 0;
        anim.onFinished = () => finished++;
        var shown = new List<string>();
        for (int i = 0; i < 3; i++) { PlayerLoop.Step(0.05f); shown.Add(sprite.spriteName); }
        // Three frames, one for each boom_ sprite, ordered 01, 02, 03.
        Assert.Equal(3, anim.frames);
        Assert.Equal(new[] { "boom_02", "boom_03", "boom_03" }, shown);
        Assert.Equal(1, finished);
        Assert.True(go == null);
    }

    [Fact]
    public void SwitchAnimationCrossFadesToTheClipAtTheIndex()
    {
        PlayerLoop.Reset();
        var hero = new GameObject("hero");
        var anim = hero.AddComponent<Animation>();
        var switcher = hero.AddComponent<SwitchAnimation>();
        switcher.mainCharAnimation = anim;
        switcher.animationClips = new[] { new AnimationClip { name = "idle" }, new AnimationClip { name = "shoot" } };
        // Index 1 picks "shoot" from animationClips.
        hero.SendMessage("playAnimation", 1);
        Assert.True(anim.IsPlaying("shoot"));
        hero.SendMessage("playAnimation", 0);
        // Switching back to index 0 plays idle, and shoot is no longer playing.
        Assert.True(anim.IsPlaying("idle") && !anim.IsPlaying("shoot"));
    }

    [Fact]
    public void AniEventRelaysTheAnimationEventToItsTargetOrItself()
    {
        PlayerLoop.Reset();
        var rig = new GameObject("rig");
        var relay = rig.AddComponent<AniEvent>();
        var self = rig.AddComponent<Receiver>();
        var hud = new GameObject("hud").AddComponent<Receiver>();
        relay.target = hud.gameObject;
        relay.functionName = "OnFootstep";
        rig.SendMessage("Send"); // the animation event
        // With no target, the next Send goes to the rig itself and stores the rig as the target,
        // as the last assert shows.
        relay.target = null;
        rig.SendMessage("Send");
        // An empty function name sends nothing: each receiver keeps its single entry.
        relay.functionName = "";
        rig.SendMessage("Send");
        Assert.Equal(new[] { "hud<-rig" }, hud.heard);
        Assert.Equal(new[] { "rig<-rig" }, self.heard);
        Assert.Same(rig, relay.target);
    }

    [Fact]
    public void AnimationBugFixerPlaysTheAnimationOneSecondAfterEnable()
    {
        PlayerLoop.Reset();
        var hero = new GameObject("hero");
        // Inactive while anim is disabled and assigned, so AnimationBugFixer's enable sees the
        // prepared state when the object turns on.
        hero.SetActive(false);
        var anim = hero.AddComponent<Animation>();
        anim.clip = new AnimationClip { name = "idle", wrapMode = WrapMode.Loop };
        anim.enabled = false;
        hero.AddComponent<AnimationBugFixer>().anim = anim;
        hero.SetActive(true);
        // Seven steps make 0.875 s, still short of one second.
        for (int i = 0; i < 7; i++) PlayerLoop.Step(0.125f);
        Assert.False(anim.enabled);
        PlayerLoop.Step(0.125f);
        // The eighth step reaches 1.0 s, enabling and playing the animation.
        Assert.True(anim.enabled && anim.isPlaying);
    }

    [Fact]
    public void UIAddImageButtonShowsThePressedSpriteOnlyWhileHeld()
    {
        PlayerLoop.Reset();
        var button = new GameObject("btnFire");
        var overlay = new GameObject("pressed");
        overlay.transform.parent = button.transform;
        var add = button.AddComponent<UIAddImageButton>();
        add.target = overlay.AddComponent<UISprite>();
        add.pressedSprite = "btn_fire_down";
        // The first frame hides the overlay and gives it the pressed sprite name in advance.
        PlayerLoop.Step(0.1f);
        Assert.False(overlay.activeSelf);
        Assert.Equal("btn_fire_down", add.target.spriteName);
        button.SendMessage("OnPress", true); // NGUI's UICamera on touch
        Assert.True(overlay.activeSelf);
        button.SendMessage("OnPress", false);
        // Releasing hides the overlay again, so it is visible only between press true and press
        // false.
        Assert.False(overlay.activeSelf);
    }

    [Fact]
    public void UIAnchorOnceCopiesTheAnchorPositionATenthOfASecondAfterEachEnable()
    {
        PlayerLoop.Reset();
        var anchor = new GameObject("Anchor");
        anchor.transform.position = new Vector3(3f, 4f, 0f);
        var once = new GameObject("tip").AddComponent<UIAnchorOnce>();
        once.anchor = anchor.transform;
        // 0.0625 s after enable is short of a tenth of a second: nothing is copied yet.
        PlayerLoop.Step(0.0625f);
        Assert.Equal(Vector3.zero, once.transform.position);
        PlayerLoop.Step(0.0625f);
        // At 0.125 s the anchor's position is copied.
        Assert.Equal(new Vector3(3f, 4f, 0f), once.transform.position);
        anchor.transform.position = new Vector3(7f, 1f, 0f);
        PlayerLoop.Step(0.25f);
        // Later anchor moves are ignored: the copy happens once per enable.
        Assert.Equal(new Vector3(3f, 4f, 0f), once.transform.position);
        once.gameObject.SetActive(false);
        once.gameObject.SetActive(true);
        // Re-enabling starts a new wait, after which the anchor's newer position is copied.
        PlayerLoop.Step(0.125f);
        Assert.Equal(new Vector3(7f, 1f, 0f), once.transform.position);
    }

    [Fact]
    public void UISmartStretchScalesByTheScreenInRootUnitsAgainstTheDesignSize()
    {
        PlayerLoop.Reset();
        new GameObject("UICamera").AddComponent<Camera>(); // 960x640
        var root = new GameObject("UI Root").AddComponent<UIRoot>();
        root.scalingStyle = UIRoot.Scaling.FixedSize;
        root.manualHeight = 768; // the screen is 1152x768 in root units
        var bg = new GameObject("bg");
        bg.transform.parent = root.transform;
        var stretch = bg.AddComponent<UISmartStretch>();
        stretch.style = UISmartStretch.Style.Both;
        stretch.relativeSize = new Vector2(2f, 3f);
        var top = new GameObject("top"); // no root: raw pixels
        top.transform.localPosition = new Vector3(0f, 100f, 0f);
        top.AddComponent<UISmartStretch>().style = UISmartStretch.Style.BasedOnWidth;
        // One step applies both stretches.
        PlayerLoop.Step(0.1f);
        Near(new Vector3(2.25f, 3f, 1f), bg.transform.localScale); // 2 x 1152/1024, 3 x 768/768
        Near(new Vector3(0.9375f, 0.9375f, 1f), top.transform.localScale); // 960/1024
        // Position is scaled too: 100 x 0.9375 = 93.75.
        Near(new Vector3(0f, 93.75f, 0f), top.transform.localPosition);
        stretch.BasedOnMinStretch = true; // width gains 1.125, height 1: the height rules
        PlayerLoop.Step(0.1f);
        // Minimum stretch rewrites the style itself to the axis with the smaller gain.
        Assert.Equal(UISmartStretch.Style.BasedOnHeight, stretch.style);
        // Height gain 768/768 = 1 leaves the relative size (2, 3) as it is.
        Near(new Vector3(2f, 3f, 1f), bg.transform.localScale);
    }

    [Fact]
    public void UIStretchClipSizesTheClipByTheTighterAxisAndPinsItsX()
    {
        PlayerLoop.Reset();
        new GameObject("UICamera").AddComponent<Camera>(); // 960x640
        var go = new GameObject("ScrollPanel");
        go.transform.localPosition = new Vector3(5f, 77f, 0f);
        var panel = go.AddComponent<UIPanel>();
        panel.clipping = UIDrawCall.Clipping.SoftClip;
        panel.clipRange = new Vector4(30f, 40f, 400f, 300f);
        go.AddComponent<UIStretchClip>().style = UIStretchClip.Style.Both;
        Assert.Equal(new Vector3(5f, 0f, 0f), go.transform.localPosition); // OnEnable: back to the top
        PlayerLoop.Step(0.1f);
        // 960/1024 = 0.9375 is more than 640/768 ≈ 0.833, so 0.833 is used: 400 gives 333.333 and
        // 300 gives 250. The centre goes to (0, 0).
        Vector4 clip = panel.clipRange; // 960/1024 > 640/768: sized by height, centred
        Assert.Equal(new[] { 0.0, 0.0, 333.333, 250.0 }, new[] { clip.x, clip.y, clip.z, clip.w }.Select(v => Math.Round(v, 3)));
        // A scroll moves the clip centre; the sizes here are deliberately wrong, to see them
        // reapplied.
        panel.clipRange = new Vector4(12f, 60f, 1f, 1f); // scrolled
        PlayerLoop.Step(0.1f);
        clip = panel.clipRange;
        // x is pinned back to 0 and y keeps the scrolled 60, while the size is reapplied.
        Assert.Equal(new[] { 0.0, 60.0, 333.333, 250.0 }, new[] { clip.x, clip.y, clip.z, clip.w }.Select(v => Math.Round(v, 3)));
    }

    [Fact]
    public void FixClipPanelPinsTheXSampledOnTheFourthFrame()
    {
        PlayerLoop.Reset();
        var go = new GameObject("ClipPanel");
        go.transform.localPosition = new Vector3(10f, 0f, 0f);
        var fix = go.AddComponent<FixClipPanel>();
        PlayerLoop.Step(0.02f);
        PlayerLoop.Step(0.02f);
        // Changed between the second and fourth frames, so the value sampled is the settled 12,
        // not the first 10.
        go.transform.localPosition = new Vector3(12f, 0f, 0f); // layout still settling
        PlayerLoop.Step(0.02f);
        PlayerLoop.Step(0.02f);
        Assert.Equal(12f, fix.x);
        go.transform.localPosition = new Vector3(50f, 7f, 3f); // dragged
        PlayerLoop.Step(0.02f);
        // Only x is held at the sampled 12; the dragged y and z stay.
        Assert.Equal(new Vector3(12f, 7f, 3f), go.transform.localPosition);
    }
}
