/*
 * Builds weapons, projectiles and HUD helpers from plain objects and prefab resources, runs them
 * in 0.05 s frames, and checks enemy HP, ammo, spawned objects and HUD state. Begin resets and
 * clears the saved record, forces tutorial step 1, starts stage 0 and steps the data layer so
 * enemies exist. It then adds the camera, a silent sound manager, a disabled crosshair and HUD,
 * and the Stage component that keeps stepping the data layer. Enemy ties a box collider to one of
 * the data layer's enemies, so hits on the box show in its HP. Dispose ends the stage and restores
 * the tutorial step that Begin changed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataCentral;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Weapons: guns, shells, air strike bombs, drops and HUD helpers, built as their prefabs hold them.
public class WeaponTests : IDisposable
{
    /// <summary>
    /// -1 means Begin never ran, so Dispose has nothing to restore.
    /// </summary>
    int tutorialStep = -1;
    public void Dispose()  // leaves the stage and the tutorial step as it found them
    {
        if (tutorialStep < 0) return;
        Visitor.StageInfo.QuitGame(null);
        Visitor.Items.TutorialStep = tutorialStep;
    }
    // Steps the data layer in the frame loop, as GameStage.Update does.
    public class Stage : MonoBehaviour { void Update() => Visitor.StageInfo.OnUpdate(Time.deltaTime); }

    void Begin()
    {
        PlayerLoop.Reset();
        Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "WeaponTests"));
        Visitor.start(); Visitor.clear();
        // A stage left running by an earlier test is quit, so StartGame below starts from waiting.
        if (Visitor.StageInfo.Status != GameStatus.Waiting) Visitor.StageInfo.QuitGame(null);
        Visitor.request(VisitEvent.ResetRecord, null);
        // The step is saved before it is forced to 1, for Dispose to put back.
        tutorialStep = Visitor.Items.TutorialStep;
        Visitor.Items.TutorialStep = 1;
        Visitor.StageInfo.StartGame(0, null);
        Visitor.PlayerModel.SelectWeapon(0, null);  // a stage keeps the last weapon chosen
        // The first update passes no time; the other five pass 0.05 s each.
        for (int i = 0; i < 6; i++) Visitor.StageInfo.OnUpdate(i == 0 ? 0 : 0.05f);  // enters; the first enemies hatch
        // The camera sits at z -110, 20 units before enemies at z -90.
        new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" }.transform.position = new Vector3(0, 1, -110);
        var sound = new GameObject("sound").AddComponent<SoundManager>(); sound.isSoundOpen = sound.enabled = false;
        var cross = new GameObject("cross"); cross.SetActive(false);  // the HUD crosshair, gun sight hidden
        var cc = cross.AddComponent<CrossController>();
        cc.mGunCrossObj = Child(cross, "gun"); cc.mGunCrossObj.SetActive(false); cc.mCannonCrossObj = Child(cross, "cannon");
        // The crosshair and HUD are wired and then disabled, so their own Update never runs here.
        cross.SetActive(true); cc.enabled = false;
        var hud = new GameObject("HUD").AddComponent<HUDController>();
        hud.enabled = false; hud.mCrossController = cc; hud.m_MidPoint = new Vector3(Screen.width / 2, Screen.height / 2);
        new GameObject("stage", typeof(Stage));
    }
    static GameObject Child(GameObject parent, string name) { var g = new GameObject(name); g.transform.parent = parent.transform; return g; }
    static void Run(float seconds) { for (int i = 0; i < Math.Round(seconds / 0.05f); i++) PlayerLoop.Step(0.05f); }
    static int Count<T>() => Object.FindObjectsOfType(typeof(T)).Length;
    static GameObject Prefab(string name, params Type[] types)
    {
        // Components are added to the loaded prefab, so every instance made from it carries them.
        var p = (GameObject)Resources.Load(name);
        foreach (Type t in types) p.AddComponent(t);
        return p;
    }
    /// <summary>
    /// ~0 sets every bit of the mask, so the bullet's ray can hit any layer.
    /// </summary>
    static GameObject Bullet() { GameObject p = Prefab("bullet", typeof(Rigidbody), typeof(GatlinBullet)); p.GetComponent<GatlinBullet>().m_Mask = ~0; return p; }
    // A 2x2x2 enemy box at (x, 1, -90) for the data layer's enemy i (4 HP each here).
    static IEnemyVisitor Enemy(int i, float x)
    {
        var go = new GameObject("enemy" + i, typeof(BoxCollider), typeof(EnemyHealth)) { tag = "enemy" };
        go.transform.position = new Vector3(x, 1, -90);
        go.GetComponent<BoxCollider>().size = new Vector3(2, 2, 2);
        // Assigning Model ties this box to the data layer's enemy i.
        return go.AddComponent<BaseEnemy>().Model = Visitor.StageInfo.GetEnemy(i);
    }
    static int[] HP(IEnemyVisitor[] e) => e.Select(x => x.HP).ToArray();
    // A weapon as PlayerController builds it (slot 0 gun, 1 cannon): controller, curve, "View" child.
    static TC Weapon<TC, TV>(int slot, Action<TV> view) where TC : WeaponController where TV : WeaponView
    {
        // The root stays inactive until every field is set, so the controller's Awake and OnEnable
        // see a complete weapon.
        var root = new GameObject("weapon"); root.SetActive(false);
        var wc = root.AddComponent<TC>();
        wc.m_Curve = Child(root, "curve").AddComponent<Curve>();
        wc.m_Curve.gameObject.AddComponent<MeshRenderer>();
        // With one key at 0, each curve returns 0 at any time.
        wc.m_Curve.Up = wc.m_Curve.Back = wc.m_Curve.Left = new AnimationCurve(new Keyframe(0, 0));
        TV v = Child(root, "View").AddComponent<TV>();
        v.m_BulletTrace = Child(root, "trace").AddComponent<ParticleEmitter>();
        v.m_GunFireSystem = new[] { new GameObject("f0").AddComponent<ParticleSystem>(), new GameObject("f1").AddComponent<ParticleSystem>() };
        view(v);
        // WeaponInfo ties the controller to the data layer's weapon in that slot.
        wc.damage = slot; wc.WeaponInfo = Visitor.PlayerModel.GetWeapon(slot);
        // Same spot as the camera, 20 units from the enemies' z.
        root.transform.position = new Vector3(0, 1, -110);
        root.SetActive(true);
        return wc;
    }
    static void Gatlin(GatlinView v) { v.gatlinBullet = Bullet(); v.fireSpeed = 1000; v.gatlinAni = v.gameObject.AddComponent<Animation>(); }

    [Fact]
    public void GatlingShotSpendsABulletAndItsRayKillsTheEnemy()
    {
        Begin();
        IEnemyVisitor enemy = Enemy(0, 0);
        var gun = Weapon<GatlinController, GatlinView>(0, Gatlin);
        Run(0.25f);  // a bullet's ray reaches Time.fixedDeltaTime * speed: 20 units a physics step
        gun.FirePressed();
        Run(0.1f);
        Assert.Equal(49, Visitor.PlayerModel.GetWeapon(0).bulletQty);
        Assert.Equal(0, enemy.HP);  // gun attack 5
        // The bullet is removed after it hits.
        Assert.Equal(0, Count<GatlinBullet>());
    }

    [Fact]
    public void AGatlingBulletsRayReachesOnlyItsTravelInOnePhysicsStepHoweverLongThePlay()
    {
        Begin();
        IEnemyVisitor enemy = Enemy(0, 0);
        var gun = Weapon<GatlinController, GatlinView>(0, v => { Gatlin(v); v.fireSpeed = 100; });
        // A full second of play first: the ray still covers only one step of travel.
        Run(1f);
        gun.FirePressed();
        Run(0.1f);
        Assert.Equal((4, 1), (enemy.HP, Count<GatlinBullet>()));  // 2 units a step; the enemy is 19 away
    }

    [Fact]
    public void VipGunFiresFromFourMuzzlesAndAnInactiveGunIgnoresShots()
    {
        Begin();
        var vip = Weapon<VipGatlinController, GatlinView>(0, Gatlin);
        // Four muzzle ends; each gets a view with its own index, 0 to 3.
        vip.end = Enumerable.Range(0, 4).Select(i => new GameObject("end" + i).transform).ToArray();
        // An inactive second gun; it must fire nothing, so the bullet count stays at the vip gun's
        // 4.
        Weapon<GatlinController, GatlinView>(0, Gatlin).gameObject.SetActive(false);
        Run(0.05f);
        vip.FirePressed();
        Run(0.05f);
        // Sorted because only the set of indexes is tested, not the child order.
        Assert.Equal(new[] { 0, 1, 2, 3 }, vip.GetComponentsInChildren<GatlinView>().Select(v => v.m_index).OrderBy(i => i));
        Assert.Equal(4, Count<GatlinBullet>());
    }

    [Fact]
    public void LaserShotShowsTheBeamForItsOnceTime()
    {
        Begin();
        var beam = new GameObject("beam", typeof(LineRenderer)); beam.SetActive(false);
        // The beam starts hidden; onceTime 0.2 is how long one shot shows it.
        var scope = beam.AddComponent<LaserScope>(); scope.isLaserGun = true; scope.onceTime = 0.2f;
        var laser = Weapon<LaserController, LaserView>(0, v => v.m_LaserScope = scope);
        Run(0.05f);
        laser.FirePressed();
        Run(0.05f);
        laser.FireRelease();
        Assert.True(beam.activeSelf);
        // Release leaves the beam up; 0.25 s later, past its 0.2 s, it is hidden.
        Run(0.25f);
        Assert.False(beam.activeSelf);
    }

    [Fact]
    public void ShotgunSplashHitsEnemiesWithinHalfTheDamage()
    {
        Begin();
        // gun attack 5: radius 2.5 around the hit point (0, 1, -91)
        IEnemyVisitor[] e = { Enemy(0, 0), Enemy(1, 3), Enemy(2, 5) };
        var gun = Weapon<Grapeshot, GrapeshotView>(0, v => { v.m_Bullet = Bullet(); v.fireSpeed = 1000; });
        Run(0.25f);
        gun.FirePressed();
        Run(0.1f);
        // The struck box and the one at x 3, whose near edge at x 2 lies within 2.5, lose all 4
        // HP; the box at x 5 starts at x 4 and keeps its 4.
        Assert.Equal(new[] { 0, 0, 4 }, HP(e));
        Assert.Equal(new[] { 1, 20 }, gun.GetComponentInChildren<GrapeshotView>().m_GunFireSystem.Select(p => p.particleCount));  // muzzle flash
    }

    [Fact]
    public void CannonSendsRocketFireToTheEmitterOnlyWithAShellAndSpendsIt()
    {
        Begin();
        var emitter = new GameObject("emitter").AddComponent<RocketEmitter>();
        emitter.m_Type = RocketType.MS_LINEROCKET;
        emitter.RocketPrefab = Prefab("rocket", typeof(RocketLine));
        emitter.RocketPrefab.GetComponent<RocketLine>().m_TotalTime = 5;
        // Rockets leave from the emitter's own transform.
        emitter.RocketTransform = new[] { emitter.transform };
        var cannon = Weapon<GrenadeController, WeaponView>(1, v => { });
        // Selecting slot 1 makes the cannon the current weapon.
        Visitor.PlayerModel.SelectWeapon(1, null);
        cannon.FirePressed();
        Run(0.2f);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType(typeof(RocketLine)));  // no shell to load
        // Two shells granted; one shot leaves one.
        Visitor.Items.LoginRewardCode(ItemType.Shell, 2);
        cannon.FirePressed();
        Run(0.2f);
        Assert.Equal("rocket(Clone)", Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(RocketLine))).name);
        Assert.Equal(1, Visitor.Items.Shell);
    }

    [Fact]
    public void RocketFliesToTheCentreAndBlastsEnemiesInItsRadius()
    {
        Begin();
        IEnemyVisitor[] e = { Enemy(0, 0), Enemy(1, 3), Enemy(2, 8) };
        var rocket = new GameObject("rocket").AddComponent<RocketLine>();
        rocket.transform.position = new Vector3(0, 1, -108);
        rocket.m_Exp2 = Prefab("exp"); rocket.m_Mask = ~0; rocket.m_TotalTime = 5;
        rocket.SetShell(50, 6, 0);  // as RocketEmitter: speed, blast diameter, time
        Run(0.5f);
        Assert.Equal(new[] { 4, 4, 4 }, HP(e));  // damage follows the flash by 0.3 s
        Run(0.3f);
        // Radius 3, half the diameter: the boxes at x 0 and x 3 (near edge x 2) are hit, while x 8
        // (near edge x 7) is not.
        Assert.Equal(new[] { 0, 0, 4 }, HP(e));
        // The rocket removes itself after the blast.
        Assert.False(rocket);
    }

    [Fact]
    public void LobbedShellArcsToTheCentreAndDamagesWithinTwo()
    {
        Begin();
        IEnemyVisitor[] e = { Enemy(0, 0), Enemy(1, 3.5f) };
        var shell = new GameObject("shell").AddComponent<BoomShell>();
        shell.transform.position = new Vector3(0, 1, -110);
        shell.m_Exp = Prefab("exp"); shell.m_BezierValueY = 5;
        Run(1.6f);  // 1.5 s along the arc to the hit point 20 ahead
        Assert.False(shell);
        // The box at x 3.5 has its near edge at x 2.5, beyond radius 2, so it keeps its 4 HP.
        Assert.Equal(new[] { 0, 4 }, HP(e));
    }

    [Fact]
    public void AirStrikeBombsBlastWhereTheyLandOnceTheTutorialIsDone()
    {
        Begin();
        // At tutorial step 0 the air strike must not fire.
        Visitor.Items.TutorialStep = 0;
        var fx = new GameObject("fx").AddComponent<ScreenFX>();
        fx.m_BoomPrefab = Prefab("bomb", typeof(Rigidbody)); fx.m_BoomPrefab.tag = "ScreenFx";
        fx.m_ExpPrefab = Prefab("exp"); fx.m_Hole = Prefab("hole", typeof(MeshRenderer));
        Run(5.5f);  // the air strike weapon shoots every 5 s
        Assert.Empty(GameObject.FindGameObjectsWithTag("ScreenFx"));
        Visitor.Items.TutorialStep = 1;
        GameObject bomb = null;
        // Polls up to 120 frames (6 s) for the single bomb, more than the 5 s interval.
        for (int i = 0; i < 120 && bomb == null; i++) { PlayerLoop.Step(0.05f); bomb = GameObject.FindGameObjectsWithTag("ScreenFx").SingleOrDefault(); }
        // The bomb appears between 15 and 20 units up.
        Assert.InRange(bomb.transform.position.y, 15f, 20f);
        IEnemyVisitor[] e = { Enemy(0, 0), Enemy(1, 5) };
        int[] hp = HP(e);
        bomb.transform.position = new Vector3(0, -0.5f, -92);  // it falls (no physics engine here)
        PlayerLoop.Step(0.05f);
        Assert.Equal(new[] { hp[0] - 3, hp[1] }, HP(e));  // air strike attack 3 within 3 units
        Assert.False(bomb);
        // The blast leaves a hole, and the hole carries EnemyMissing.
        Assert.NotNull(GameObject.Find("hole(Clone)").GetComponent<EnemyMissing>());
    }

    [Fact]
    public void DropsFlyToTheirHudCounterAndFadeOrReportTheirIndex()
    {
        // No Begin: drops and HUD helpers need no stage.
        PlayerLoop.Reset();
        var hud = new GameObject("HUD");
        Child(hud, "ShellCounter").transform.position = new Vector3(100, 40, 0);
        GameObject pickup = Child(hud, "pickup"), label = new GameObject("label");
        var sprite = pickup.AddComponent<UISprite>();
        var drop = pickup.AddComponent<RewardShell>();
        // 0.5 s of blinking, then 1 s of flight to ShellCounter.
        drop.m_DestionName = "ShellCounter"; drop.m_Anitimer = 0.5f; drop.m_MoveTime = 1f;
        drop.SetObjs(new[] { label });
        var item = new GameObject("item").AddComponent<RewardItem>();
        item.m_TotalTime = 0.5f; item.index = 7;
        var heard = new List<int>();
        item.RewardDestroy += heard.Add;
        var alpha = new List<float>();
        // At 0.25 s the blink has the sprite hidden; at 0.5 s, when blinking ends, it is shown.
        for (int i = 0; i < 2; i++) { PlayerLoop.Step(0.25f); alpha.Add(sprite.alpha); }
        Assert.Equal(new[] { 0f, 1f }, alpha);  // blinks every 0.1 s, ends shown
        // The item's 0.5 s ran out within those frames: it reported index 7 through RewardDestroy
        // and removed itself.
        Assert.Equal(new[] { 7 }, heard);
        Assert.False(item);
        for (int i = 0; i < 4; i++) PlayerLoop.Step(0.25f);
        // At 1.5 s (0.5 s blink plus 1 s flight) the pickup sits at the counter, and the extra
        // label is gone.
        Assert.True((pickup.transform.position - new Vector3(100, 40, 0)).magnitude < 1e-3f);
        Assert.False(label);
        for (int i = 0; i < 10; i++) PlayerLoop.Step(0.25f);
        // At 4 s the fade is halfway, alpha 0.5; by 4.5 s the pickup is destroyed.
        Assert.Equal(0.5f, sprite.alpha, 3);
        for (int i = 0; i < 2; i++) PlayerLoop.Step(0.25f);
        Assert.False(pickup);
    }

    [Fact]
    public void HudHelpersShowHideFlashAndSlideTheFinger()
    {
        PlayerLoop.Reset();
        var hud = new GameObject("hud").AddComponent<HUDManager>();
        GameObject[] kids = { Child(hud.gameObject, "a"), Child(hud.gameObject, "b") };
        // Only the children are hidden; the HUD object itself stays active.
        hud.SendMessage("SetVisibility_HUD", false);
        Assert.True(hud.gameObject.activeSelf && kids.All(k => !k.activeSelf));
        hud.SendMessage("SetVisibility_HUD", true);
        Assert.True(kids.All(k => k.activeSelf));
        var flash = new GameObject("flash").AddComponent<HUDButtonFlash>();
        flash.sprite = flash.gameObject.AddComponent<UISprite>();
        var names = new List<string>();
        // Sampled every 0.125 s: the first frame leaves the name unset, then effect frames 1 to 3
        // follow, and the next frame removes the flasher.
        for (int i = 0; i < 4; i++) { PlayerLoop.Step(0.125f); names.Add(flash.sprite.spriteName); }
        Assert.Equal(new[] { null, "btn04_eff_1", "btn04_eff_2", "btn04_eff_3" }, names);
        PlayerLoop.Step(0.125f);
        Assert.False(flash);
        var finger = new GameObject("finger").AddComponent<FingerDrag>();
        finger.MoveSpeed = 80;  // slides 160 in 2 s, holds 1 s, starts over
        var xs = new List<float>();
        for (int i = 0; i < 6; i++) { PlayerLoop.Step(0.5f); xs.Add(finger.transform.localPosition.x); }
        Assert.Equal(new[] { 40f, 80f, 120f, 120f, 0f, 40f }, xs);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void JoyTutorialShowsTheModesHintAndCirclesTheLever(bool joystick)
    {
        PlayerLoop.Reset();
        // useJoystickAndroid decides which pair of hints shows.
        PublicStaticManage.useJoystickAndroid = joystick;
        // Inactive while the fields are set, so the tutorial's start sees them.
        var tut = new GameObject("tut"); tut.SetActive(false);
        var joy = tut.AddComponent<TutorialJoy>();
        GameObject[] hints = { joy.JoyShakeLabel = new GameObject("j"), joy.JoyObject = new GameObject("jo"), joy.DeviceShakeLabel = new GameObject("d"), joy.DeviceObject = new GameObject("do") };
        joy.joyLever = new GameObject("lever").AddComponent<UITexture>();
        tut.SetActive(true);
        var lever = new List<Vector3>();
        for (int i = 0; i < 5; i++) { PlayerLoop.Step(0.5f); lever.Add(joy.joyLever.transform.localPosition); }
        // Set back to true before asserting, so later tests start from the joystick setting.
        PublicStaticManage.useJoystickAndroid = true;
        Assert.Equal(new[] { joystick, joystick, !joystick, !joystick }, hints.Select(h => h.activeSelf));
        // With a joystick, the lever moves through up, right, down and left at 73 units, one
        // position per 0.5 s; without one, it stays at zero.
        Assert.Equal(joystick ? new[] { Vector3.zero, new Vector3(0, 73, 0), new Vector3(73, 0, 0), new Vector3(0, -73, 0), new Vector3(-73, 0, 0) }
            : Enumerable.Repeat(Vector3.zero, 5), lever);
    }
}
