/*
 * Tests drive the enemy MonoBehaviours in a scene put together by hand, with the data layer's
 * running stage supplying their models. Battle restarts the process, starts stage 0, records the
 * indices of created and firing enemies from Visitor events, and builds the camera, managers, HUD
 * pieces and inactive prefab shelf that GameStage and the enemies look up. Each enemy is assembled
 * by Prefab under that shelf. Spawn then steps the player loop until the data layer creates a
 * model, points all 18 prefab slots of GameStage at the prefab and calls CreateEnemy for the new
 * index. Time moves only through PlayerLoop.Step, mostly through Run. The last tests call
 * PlayerLoop.Reset and skip Battle because they exercise standalone components.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataCentral;
using UnityEngine;
using Xunit;
using Obj = UnityEngine.Object;

// Enemies: each kind is spawned by GameStage.CreateEnemy from a model of the data layer's
// running stage (GameStage's Update drives it), then driven by frames; the HP bar, signals, obstacles.
public class EnemyTests
{
    /// <summary>
    /// OnSignal counts the messages that reach its object, so a test can check how often and when a
    /// signal arrived.
    /// </summary>
    public class Heard : MonoBehaviour { public int n; void OnSignal() => n++; }

    /// <summary>
    /// This state is static and shared by the tests. Battle clears both lists and replaces the
    /// shelf and the stage.
    /// </summary>
    static GameStage stage;
    static GameObject shelf, hitFx;
    static readonly List<int> created = new List<int>(), fired = new List<int>();

    static void Battle()
    {
        TestHost.NewProcess();
        Visitor.start(); created.Clear(); fired.Clear();
        // The tutorial step is set before StartGame.
        Visitor.Items.TutorialStep = 4;
        Visitor.StageInfo.StartGame(0, null);
        // As GameStage's handlers: a created model is spawned by the test, a shot is recorded.
        Visitor.on(VisitEvent.EnemyCreated, o => created.Add((int)o["enemyindex"]));
        Visitor.on(VisitEvent.EnemyFire, o => fired.Add((int)o["enemyindex"]));
        // The camera sits at z = −116. Screen projection and tank aiming read its position.
        new GameObject("Main Camera", typeof(Camera), typeof(CF3Camera)) { tag = "MainCamera" }.transform.position = new Vector3(0, 3, -116);
        new GameObject("Spawner", typeof(Spawner)); new GameObject("HUDPlane");
        new GameObject("GameManager", typeof(GameManager)); // map 0; its Awake stops at the absent HUD
        var pm = new GameObject("Particles").AddComponent<ParticleManager>();
        // The player-hit system emits 2 particles a hit, which is the count the tank and ship
        // tests expect after a shot lands. hitFx is kept so a test can read where the hit was
        // placed.
        pm.m_PlayerHitSystem = new[] { Child(pm.gameObject, "hit", typeof(ParticleSystem)).GetComponent<ParticleSystem>() };
        pm.m_PlayerHitSystemNum = new[] { 2 }; pm.m_PlayerHitFx = hitFx = new GameObject("hitFx");
        Off<SoundManager>("Sound").isSoundOpen = false;
        // HUD and sound are only field holders here, and Off keeps their Start and Update from
        // ever running.
        var hud = Off<HUDController>("HUD");
        hud.m_AttackShipLable = new GameObject("label"); Child(hud.m_AttackShipLable, "lbl", typeof(UILabel));
        hud.m_MidPoint = new Vector3(480, 320, 0);
        // Children of this inactive object stay inactive, so the prefabs built under it never run
        // until they are cloned.
        shelf = new GameObject("prefabs"); shelf.SetActive(false);
        hud.mCrossController = Child(shelf, "cross", typeof(CrossController)).GetComponent<CrossController>();
        // The health bar prefab is registered under "HealthBar" for enemies that load one.
        Resources.Place("HealthBar", Child(shelf, "bar", typeof(UISlider), typeof(HealthBar)));
        stage = new GameObject("EnemyCreate").AddComponent<GameStage>();
        // One step runs GameStage.Start. The exceptions it raises are cleared so they do not count
        // against the test.
        PlayerLoop.Step(0.02f);
        PlayerLoop.Exceptions.Clear(); // GameStage.Start stops at the HUD as well
    }
    static T Off<T>(string name) where T : Behaviour
    {
        // The component is added while its object is inactive and disabled before the object is
        // activated, so its Start and Update never run.
        var go = new GameObject(name); go.SetActive(false);
        T c = go.AddComponent<T>(); c.enabled = false; go.SetActive(true); return c;
    }
    static GameObject Child(GameObject parent, string name, params Type[] types)
    {
        var go = new GameObject(name); go.transform.parent = parent.transform;
        foreach (Type t in types) go.AddComponent(t);
        return go;
    }
    // A prefab as the scene holds it: a spawner node with the enemy under it, kept on an inactive shelf.
    static T Prefab<T>(string name, float yaw = 180f, params Type[] more) where T : BaseEnemy
    {
        // Two levels, both named after the prefab: a spawner node on the shelf and, under it, the
        // enemy with a BoxCollider, EnemyHealth and any extra components.
        var go = Child(Child(shelf, name), name, new[] { typeof(BoxCollider), typeof(EnemyHealth) }.Concat(more).ToArray());
        // The default yaw of 180 turns the enemy round to face −z, toward the camera.
        go.transform.rotation = Quaternion.Euler(0, yaw, 0);
        return go.AddComponent<T>();
    }
    static T Spawn<T>(T prefab, int host = -1) where T : BaseEnemy
    {
        // The loop waits for the data layer's next EnemyCreated. It never ends if the running
        // stage creates no model.
        int n = created.Count;
        while (created.Count == n) PlayerLoop.Step(0.02f);
        // The same prefab fills all 18 slots, so whatever slot CreateEnemy picks for the model's
        // type, it gets this prefab.
        stage.m_EnemiesPrefab = Enumerable.Repeat(prefab.transform.parent.gameObject, 18).ToArray();
        // host is the index of an enemy that carries the new one; the default of −1 means none.
        stage.CreateEnemy(host, created[n]);
        return (T)stage.GetBaseEnemyByIndex(created[n]);
    }
    /// <summary>
    /// The step count is rounded: Run(1f) makes 20 steps of 0.05 s, and Run(3.5f, 0.5f) makes 7
    /// steps.
    /// </summary>
    static void Run(float seconds, float dt = 0.05f) { for (int i = 0; i < Math.Round(seconds / dt); i++) PlayerLoop.Step(dt); }
    /// <summary>
    /// An enemy counts as gone only when its spawner node is inactive and its model index no longer
    /// resolves in the data layer.
    /// </summary>
    static bool Gone(BaseEnemy e) => !e.transform.parent.gameObject.activeSelf && Visitor.StageInfo.GetEnemy(e.Model.Index) == null;
    /// <summary>
    /// The "blood" child sits 2 units above the enemy. The health-bar test expects the bar to be
    /// placed at that point.
    /// </summary>
    static void Bar(BaseEnemy e) => Child(e.gameObject, "blood").transform.localPosition = Vector3.up * 2;
    static int Count<T>() => Obj.FindObjectsOfType(typeof(T)).Length;

    [Fact]
    public void HelicopterFliesOffAndItsParatrooperLandsAsASoldierOfTheSameModel()
    {
        Battle();
        // The helicopter's aerial time is 4 s.
        var h = Prefab<HelicopterController>("Heli"); h.aerialtime = 4f; h.transform.localPosition = new Vector3(0, 6, -70);
        var p = Prefab<ParaController>("Para", 180f, typeof(Animation)); p.mAnim = p.GetComponent<Animation>(); p.m_EnemyType = EnemyType.ENEMY_PARABOY;
        var s = Prefab<SoldierController>("Soldier", 180f, typeof(NavMeshAgent), typeof(NavAgent), typeof(Animation), typeof(SoldierAnimation));
        s.m_NavAgent = s.GetComponent<NavAgent>(); s.m_SolderAnimation = s.GetComponent<SoldierAnimation>(); s.m_ParticleS = new ParticleSystem[0];
        var heli = Spawn(h);
        // The parachutist is spawned with the helicopter as its host, so it starts at the hatch.
        var para = Spawn(p, heli.Model.Index);
        // Slot 0 is switched to the soldier prefab only after both spawns. The landing is expected
        // to produce a soldier from it.
        stage.m_EnemiesPrefab[0] = s.transform.parent.gameObject;
        Vector3 hatch = para.transform.position;
        Assert.Equal(heli.GetHatchPos().y, hatch.y, 3);
        Run(1.9f); // it leaves its curve 2 s before its aerial time
        Assert.True(heli.transform.position.x < -10 && !Gone(heli));
        Run(0.2f);
        Assert.True(Gone(heli));
        // The loop steps for at most 200 × 0.05 s = 10 s, waiting for the parachutist's node to go
        // inactive.
        for (int i = 0; i < 200 && para.transform.parent.gameObject.activeSelf; i++) PlayerLoop.Step(0.05f);
        var soldier = Assert.IsType<SoldierController>(stage.GetBaseEnemyByIndex(para.Model.Index));
        // The soldier keeps the parachutist's model, so the data layer sees one enemy throughout.
        Assert.Same(para.Model, soldier.Model);
        Assert.True((para.transform.position - soldier.transform.position).magnitude < 0.2f); // its agent took a step
        // The landing point lies 17.5 to 19.5 units toward the camera from the hatch and 0.4 to
        // 0.55 above the ground.
        Assert.InRange(hatch.z - para.transform.position.z, 17.5f, 19.5f);
        Assert.InRange(para.transform.position.y, 0.4f, 0.55f);
        Run(0.1f);
        Assert.Contains(para.Model.Index, fired); // the model reached its target and fires
    }

    static NewTankController Tank()
    {
        var p = Prefab<NewTankController>("Tank", 180f, typeof(SplineInterpolator));
        p.m_TowerObj = Child(p.gameObject, "tower", typeof(ParticleSystem)); p.m_Tower = p.m_TowerObj.transform;
        p.m_ParticleS = p.m_TowerObj.GetComponents<ParticleSystem>(); p.m_ParticleN = new[] { 3 }; p.m_MoveSpeed = 10f;
        // The same "way" child serves as the spline root and as m_ChooseTrans.
        p.m_Spline = p.GetComponent<SplineInterpolator>(); p.m_Spline.SplineRoot = p.m_ChooseTrans = Child(p.transform.parent.gameObject, "way");
        return p;
    }

    [Fact]
    public void TankDrivesToTheLineIsHeldByItsTriggerWhileBlockedAndItsShotsHitThePlayer()
    {
        Battle();
        var p = Tank();
        Child(p.gameObject, "trigger").AddComponent<TankTrigger>().baseEnemy = p;
        var tank = Spawn(p);
        Run(0.5f);
        Vector3 at = tank.transform.position;
        // After 0.5 s the tank has stopped at z −95.
        Assert.Equal(-95f, at.z, 1);
        var block = new GameObject("block", typeof(BoxCollider)) { tag = "enemy" };
        block.transform.position = at + new Vector3(0, 0, -1.5f);
        // The trigger is sent an enemy-tagged collider 1.5 units ahead of the tank, as if another
        // enemy stood in its way.
        tank.GetComponentInChildren<TankTrigger>().SendMessage("OnTriggerEnter", block.GetComponent<Collider>());
        Run(0.5f);
        // While blocked, the tank does not move and switches to shooting.
        Assert.True(at.z == tank.transform.position.z && tank.enemyState == ENEMYSTATE.ENEMY_SHOT);
        Obj.Destroy(block);
        Run(2.2f);
        // With the block gone, the tank goes on to z −105 to −104.
        Assert.InRange(tank.transform.position.z, -105f, -104f);
        Assert.Equal(0, tank.m_ParticleS[0].particleCount);
        tank.OnShoot(true); // 3 s after its spawn
        Run(0.6f); // its muzzle fires 0.5 s after the shot
        // Its muzzle emits 3 particles, the count set in m_ParticleN. The player-hit system then
        // emits its 2.
        Assert.Equal(3, tank.m_ParticleS[0].particleCount);
        Assert.Equal(2, ParticleManager.Instance.m_PlayerHitSystem[0].particleCount);
    }

    [Fact]
    public void TankOnTheSnowMapFollowsItsSplineThenStaysShooting()
    {
        Battle();
        // The private map index is set to 1 by reflection, which selects the snow-map behaviour.
        typeof(GameManager).GetField("mMapIndex", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(GameManager.Instance, 1);
        var road = new GameObject("road");
        // The road points are at (0, 0.55, −90), (5, 0.55, −95) and (10, 0.55, −100).
        for (int i = 0; i < 3; i++) Child(road, "p" + i).transform.position = new Vector3(5 * i, 0.55f, -90 - 5 * i);
        GameManager.Instance.m_ChooseSplineRoots = new[] { road };
        var p = Tank(); p.m_Spline.Duration = 2f;
        for (int i = 0; i < 3; i++) Child(p.m_ChooseTrans, "w" + i);
        var tank = Spawn(p);
        // The tank is placed at the road's first point.
        Assert.Equal(new Vector3(0, 0.55f, -90), tank.transform.position);
        Run(1f);
        Assert.Equal(ENEMYSTATE.ENEMY_MOVE, tank.enemyState);
        Run(1.1f);
        Assert.True((tank.transform.position - road.transform.GetChild(2).position).magnitude < 3f);
        // Near the last point, the spline is switched off and the tank stays in the shooting
        // state.
        Assert.True(tank.enemyState == ENEMYSTATE.ENEMY_SHOT && !tank.m_Spline.enabled);
        // Parked, its tower keeps turning to the camera as the camera moves on (each aim within 5 degrees).
        Transform cam = Camera.main.transform;
        // Aim is the rotation looking from the camera to the tower, with the camera's height
        // levelled to the tower's.
        Quaternion Aim() => Quaternion.LookRotation(tank.m_Tower.position - new Vector3(cam.position.x, tank.m_Tower.position.y, cam.position.z));
        Run(6f);
        Quaternion tower = tank.m_Tower.rotation, aim = Aim();
        cam.position = new Vector3(30, 3, -100);
        Run(6f);
        float turn = Quaternion.Angle(aim, Aim());
        // The tower's turn after the camera moves must match the change in Aim to within 10
        // degrees.
        Assert.InRange(Quaternion.Angle(tower, tank.m_Tower.rotation), turn - 10f, turn + 10f);
    }

    [Fact]
    public void OldTankFiresOnlyOnceItsTowerFacesTheCameraAndIsParkedWhenDestroyed()
    {
        Battle();
        var p = Prefab<TankController>("OldTank", 180f, typeof(EnemyBoom));
        p.m_Boom = p.GetComponent<EnemyBoom>(); p.m_ParticlePool = Child(p.gameObject, "pool");
        p.m_Tower = Child(p.gameObject, "tower", typeof(ParticleSystem)).transform; p.m_TowerParticle = p.m_Tower.GetComponent<ParticleSystem>();
        var tank = Spawn(p);
        // The tank is moved to x 20 so its tower starts off facing away from the camera.
        tank.transform.position = new Vector3(20, 0.55f, -90);
        PlayerLoop.Step(0.05f);
        // Before the tower faces the camera, an attack adds no particle.
        tank.AddAttackParticle(true);
        Assert.Equal(0, tank.m_TowerParticle.particleCount);
        Run(4f);
        Assert.Equal(ENEMYSTATE.ENEMY_SHOT, tank.enemyState);
        // After 4 s the tank is shooting, and the same attack now emits 1 particle.
        tank.AddAttackParticle(true);
        Assert.Equal(1, tank.m_TowerParticle.particleCount);
        tank.DestroyGameObject();
        // Destroying the tank parks its spawner node at z 10000 and removes its model.
        Assert.Equal(10000f, tank.transform.parent.position.z);
        Assert.Null(Visitor.StageInfo.GetEnemy(tank.Model.Index));
    }

    [Fact]
    public void TruckDrivesToItsLineReportsArrivalAndFadesOutAfterItsHatch()
    {
        Battle();
        var p = Prefab<TruckController>("Truck", 180f, typeof(StatMessenger), typeof(MeshRenderer));
        // Each truck has three stopping lines in TargetZ.
        p.Avatar = Child(p.gameObject, "avatar"); p.BirthAni = Child(p.gameObject, "birth").transform; p.TargetZ = new[] { -95f, -99f, -95f };
        Bar(p);
        var truck = Spawn(p);
        // The truck is spawned at z −88.
        Assert.Equal(-88f, truck.transform.position.z);
        Run(3f);
        // After 3 s the truck has stopped within 0.2 of −95, and its arrival was reported through
        // EnemyFire.
        Assert.InRange(truck.transform.position.z, -95.2f, -95f);
        Assert.Contains(truck.Model.Index, fired);
        Assert.True((truck.GetHatchPos() - truck.BirthAni.position).magnitude < 0.43f);
        truck.EnemyHatchOver(); // the EnemyDied push once its hatch is over
        Run(1f);
        Assert.False(truck.collider.enabled);
        // One second into the fade-out, the collider is off and the alpha is about 0.5.
        Assert.Equal(0.5f, truck.GetComponent<MeshRenderer>().material.color.a, 1);
        Run(1.1f);
        // The truck is gone 2.1 s after its hatch ended.
        Assert.True(Gone(truck));
    }

    [Fact]
    public void TruckRocketHomesOnTheEnemyAtTheCrosshairAndItsBlastHitsIt()
    {
        Battle();
        // Near is straight ahead of the rocket at x 0. Far, a tank, is 60 units to its left.
        var p = Prefab<BaseEnemy>("Near"); p.gameObject.tag = "enemy"; p.transform.localPosition = new Vector3(0, 3, -80);
        var q = Prefab<BaseEnemy>("Far"); q.gameObject.tag = "enemy"; q.transform.localPosition = new Vector3(-60, 3, -80); q.m_EnemyType = EnemyType.ENEMY_TANK;
        BaseEnemy target = Spawn(p); Spawn(q); // a tank is preferred only on screen
        int hp = target.Model.HP;
        var rocket = new GameObject("rocket", typeof(BoxCollider)).AddComponent<TruckRocket>();
        rocket.transform.position = new Vector3(0, 3, -100);
        // m_Mask = ~0 lets every layer count. A life time of 0 and an attack ratio of 1000 are set
        // before SetShell.
        rocket.m_LifeTime = 0f; rocket.attackRatio = 1000f; rocket.m_Mask = ~0; rocket.SetShell(20f, 4f, 0f);
        Run(0.5f);
        // Keeping x at 0 shows the rocket homing on Near rather than on the off-screen tank.
        Assert.True(rocket.transform.position.z > -99f && Math.Abs(rocket.transform.position.x) < 1e-3f);
        while (rocket.transform.position.z < -80.5f) PlayerLoop.Step(0.05f);
        rocket.SendMessage("OnTriggerEnter", target.collider);
        Run(0.4f);
        // The blast lowered Near's HP, and the rocket object has been destroyed.
        Assert.True(target.Model.HP < hp && rocket == null);
    }

    [Fact]
    public void ShipSailsOffFadesComesBackAndItsShellHitsThePlayerWhenItLands()
    {
        Battle();
        // The stored key is deleted so the attack-ship label shows again on this spawn.
        PlayerPrefs.DeleteKey("Attack Lable Already Show");
        var p = Prefab<ShipController>("Ship", 270f, typeof(StatMessenger), typeof(MeshRenderer), typeof(ParticleSystem));
        p.transform.localPosition = new Vector3(0, 0, -70); p.m_Speed = 5f; p.m_StatMessenger = p.GetComponent<StatMessenger>(); Bar(p);
        p.mRocketBlastPar = p.GetComponents<ParticleSystem>(); p.mRocketBlastParIndex = new[] { 2 };
        p.m_Ammo = Child(shelf, "ammo", typeof(ShipAmmo)); p.m_Mesh = Child(shelf, "mesh");
        var ship = Spawn(p);
        Assert.True(HUDController.Instance.m_AttackShipLable.activeSelf);
        Run(1f);
        ship.OnShoot(true); // within 3 s of its spawn
        Run(2.2f);
        ship.OnShoot(false);
        // Neither the early shot nor the one turned off again left any ammo.
        Assert.Equal(0, Count<ShipAmmo>());
        ship.OnShoot(true);
        // The shot at 3.2 s launches one shell, and the blast emits the 2 particles set in
        // mRocketBlastParIndex.
        Assert.Equal(new[] { 1, 2 }, new[] { Count<ShipAmmo>(), ship.mRocketBlastPar[0].particleCount });
        Run(1.5f); // past x 23 at 4.6 s
        // Past x 23 the ship is missing and cannot be hit.
        Assert.True(ship.enemyState == ENEMYSTATE.ENEMY_MISSING && !ship.collider.enabled);
        Run(1.4f); // the shell lands 2.8 s after it left
        Assert.Equal(0, Count<ShipAmmo>());
        // The hit effect is placed at the ship's x, and the player-hit system emits its 2
        // particles.
        Assert.Equal(ship.transform.position.x, hitFx.transform.position.x, 3);
        Assert.Equal(2, ParticleManager.Instance.m_PlayerHitSystem[0].particleCount);
        Run(0.8f);
        // After 0.8 s more the ship is back and moving, near x 0, with its collider on.
        Assert.True(ship.enemyState == ENEMYSTATE.ENEMY_MOVE && ship.transform.position.x < 2f && ship.collider.enabled);
        ship.DestroyGameObject();
        // Destroying the ship hides the attack-ship label again.
        Assert.False(HUDController.Instance.m_AttackShipLable.activeSelf);
    }

    [Fact]
    public void LandingCraftWaitsBehindAnotherThenLandsAndReportsAfterItsStopClip()
    {
        Battle();
        // The landing slot is a child of "LandingPos", at z −90.
        Child(new GameObject("LandingPos"), "slot").transform.position = new Vector3(0, 0.55f, -90);
        var p = Prefab<LandingController>("LandingController", 180f, typeof(Animation));
        p.mAnim = p.GetComponent<Animation>(); p.m_Speed = 5f; p.m_HatchTrans = Child(p.gameObject, "hatch").transform;
        p.m_AttTarget = new GameObject("target").transform; p.m_AttTarget.position = new Vector3(0, 0, -100);
        var boat = Spawn(p);
        float z = boat.transform.position.z;
        // Another object named LandingController, 1.5 units ahead of the boat, holds it in place.
        var other = new GameObject("LandingController", typeof(BoxCollider));
        other.transform.position = boat.transform.position + new Vector3(0, 0.5f, -1.5f);
        Run(0.5f);
        Assert.Equal(z, boat.transform.position.z);
        Obj.Destroy(other);
        Run(2.5f);
        // After landing, the boat is still in its create state and has not reported.
        Assert.Equal(ENEMYSTATE.ENEMY_CREATE, boat.enemyState);
        Assert.DoesNotContain(boat.Model.Index, fired);
        Run(1f); // the Stop clip lasts 1 s
        Assert.Contains(boat.Model.Index, fired);
    }

    [Fact]
    public void SuicideBomberBlowsUpAtTheBarrierReportsAndIsRemovedWhenTheBlastEnds()
    {
        Battle();
        var p = Prefab<BoomSolider>("Bomber", 180f, typeof(NavMeshAgent), typeof(Animation), typeof(EnemyBoom));
        p.agent = p.GetComponent<NavMeshAgent>(); p.agent.speed = 12f; p.mAnim = p.GetComponent<Animation>(); p.m_Mesh = Child(p.gameObject, "mesh");
        var boom = p.m_Boom = p.mEnemyBoom = p.GetComponent<EnemyBoom>();
        boom.m_Target = p.gameObject; boom.m_ExpTime = 1f; boom.FunctionName = "BoomOver";
        boom.m_ExpPrefab = Child(shelf, "blast"); Child(boom.m_ExpPrefab, "fx", typeof(DestroyObj));
        var bomber = Spawn(p);
        // The bomber is spawned at 1.5 times its size.
        Assert.Equal(1.5f, bomber.transform.localScale.x);
        Run(1.5f);
        Assert.True(bomber.enabled && bomber.m_Mesh.activeSelf);
        Run(1f); // 22 to 25 units at 12 a second reach the line
        // At the line the bomber disables itself, hides its mesh and turns off its collider.
        Assert.False(bomber.enabled || bomber.m_Mesh.activeSelf || bomber.collider.enabled);
        Assert.True(GameObject.Find("blast(Clone)") && fired.Contains(bomber.Model.Index));
        Run(1.2f); // the blast lasts 1 s
        // Its mesh is shown again once it is gone.
        Assert.True(Gone(bomber) && bomber.m_Mesh.activeSelf);
    }

    [Fact]
    public void AirStrikePlaneDropsFourBombsThatExplodeBelowTheGround()
    {
        // This test runs without Battle, on a reset player loop and a new shelf, so no stage or
        // models exist.
        PlayerLoop.Reset();
        shelf = new GameObject("prefabs"); shelf.SetActive(false);
        var plane = new GameObject("plane").AddComponent<AttackPlane>();
        plane.transform.position = new Vector3(0, 20, -80);
        plane.Begin = 1f; plane.putTime = 0.5f; plane.isAirHelp = true;
        plane.boomShell = Child(shelf, "bomb", typeof(Rigidbody), typeof(AirAttackShell));
        plane.boomShell.GetComponent<AirAttackShell>()._expPrefab = Child(shelf, "exp");
        Run(1.45f);
        // With Begin 1 and putTime 0.5, no bomb has been dropped by 1.45 s.
        Assert.Equal(0, Count<AirAttackShell>());
        Run(3f);
        var bombs = Obj.FindObjectsOfType(typeof(AirAttackShell)).Cast<AirAttackShell>().ToArray();
        Assert.Equal(4, bombs.Length); // thrown 10 forward from 10 behind the plane
        // Every bomb starts at z −90, moving forward at 10 along z.
        Assert.All(bombs, b => Assert.Equal(new[] { -90f, 10f }, new[] { b.transform.position.z, b.rigidbody.velocity.z }));
        // One bomb is moved below the ground. After one step it explodes exactly there and the
        // other 3 remain.
        bombs[0].transform.position = new Vector3(1, -0.1f, -90);
        Run(0.1f);
        Assert.Equal(new Vector3(1, -0.1f, -90), GameObject.Find("exp(Clone)").transform.position);
        Assert.Equal(3, Count<AirAttackShell>());
    }

    [Fact]
    public void HealthBarFollowsTheModelsHealthAndHidesOnDeath()
    {
        Battle();
        var p = Prefab<BaseEnemy>("Soldier", 180f, typeof(StatMessenger)); Bar(p);
        var e = Spawn(p);
        Run(0.1f);
        var bar = GameObject.Find("HUDPlane").GetComponentInChildren<HealthBar>();
        // The bar shows at 0.15 scale.
        Assert.Equal(Vector3.one * 0.15f, bar.transform.localScale);
        // The bar's y is the screen y of the "blood" point less the HUD midpoint's 320.
        Assert.Equal(Camera.main.WorldToScreenPoint(Vector3.up * 2).y - 320f, bar.transform.localPosition.y, 2);
        e.GetComponent<EnemyHealth>().OnDamage(0, 1);
        PlayerLoop.Step(0.05f);
        // After 1 damage, the bar's value is the model's HP over its max HP.
        Assert.Equal((float)e.Model.HP / e.Model.MaxHP, bar.GetComponent<UISlider>().sliderValue, 3);
        // The bar stays visible only while the model has HP left.
        Assert.Equal(e.Model.HP > 0, bar.gameObject.activeSelf);
        e.EnemyDied(0);
        Assert.False(bar.gameObject.activeSelf);
    }

    [Fact]
    public void EnemyAttackClockAllowsAShotEveryFiveSecondsAndASecondWindowAfterTwo()
    {
        PlayerLoop.Reset();
        var a = new GameObject("attack").AddComponent<EnemyAttack>();
        a.m_Begin = 1f;
        // The clock starts on this first step, so the first shot is due 1 s later.
        PlayerLoop.Step(0.5f); // starts now: the first shot is due after 1 s
        Assert.False(a.ReachTime);
        PlayerLoop.Step(1.1f);
        Assert.True(a.ReachTime);
        // Reading ReachTime true uses up the window, so an immediate second read is false.
        Assert.False(a.ReachTime || a.ReachTime1);
        PlayerLoop.Step(2f);
        // The second window, ReachTime1, opens 2 s after the first shot.
        Assert.True(a.ReachTime1);
        a.IsCanShot = false;
        // With IsCanShot false, the second window reads false.
        Assert.False(a.ReachTime1);
        Run(3.5f, 0.5f);
        // Seven 0.5 s steps cover the 5 s to the next shot.
        Assert.True(a.ReachTime);
    }

    [Fact]
    public void SignalReachesEachReceiverAfterItsDelayAndOnlyOnceWhenAsked()
    {
        PlayerLoop.Reset();
        var r = new GameObject("r").AddComponent<Heard>();
        var relay = new GameObject("relay").AddComponent<Heard>();
        var sender = new SignalSender { onlyOnce = true, receivers = new[] { new ReceiverItem { receiver = r.gameObject, delay = 0.5f } } };
        // With onlyOnce set, the two sends deliver one signal, 0.5 s after the send.
        sender.SendSignals(relay); sender.SendSignals(relay);
        PlayerLoop.Step(0.25f);
        Assert.Equal(0, r.n);
        Run(1f, 0.25f);
        Assert.Equal(1, r.n);
        sender.onlyOnce = false;
        sender.SendSignals(relay); sender.SendSignals(relay);
        Run(1f, 0.25f);
        // Without onlyOnce, both sends arrive, bringing the count to 3.
        Assert.Equal(3, r.n);
    }

    [Fact]
    public void ObstacleManagerPlacesTheFirstLayoutUnderItself()
    {
        PlayerLoop.Reset();
        var m = new GameObject("Obstacles").AddComponent<ObstacleManager>();
        m.ObstaclePrefab = new GameObject("rock");
        PlayerLoop.Step(0.05f);
        // The first layout puts 4 obstacles under the manager, and its second one has a fixed
        // position.
        Assert.Equal(4, m.transform.childCount);
        Assert.Equal(new Vector3(8.25458f, 1f, -105.4453f), m.transform.GetChild(1).position);
    }
}
