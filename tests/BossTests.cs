/*
 * Runs the boss fights and their props through timed engine steps and judges them by prefab spawn
 * counts, active flags and static counters. Each test, or each pass of a table loop, starts from
 * World.Reset(), builds objects with the World helpers and sets the scripts' public fields by
 * hand. It then alternates Engine.Run with assertions, so each check depends on the time summed
 * over the earlier calls. The Boss1 and Boss2 builders fix the numbers that the long fight tests
 * trace, and the two table tests pin the life values at which each phase begins.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BossTests
{
    /// <summary>
    /// Boss1 starts at the origin with patrol limits at x 1 (Right) and x -3 (Left), which the
    /// charge checks below measure against; bullets, up-bullets and the door point all use the
    /// boss's own transform.
    /// </summary>
    static Boss1 Boss1(float life)
    {
        var go = World.Obj("Boss1", 0, 0, tag: "Boss1").Box();
        go.Body();
        var b = go.AddComponent<Boss1>();
        b.lifeBoss = life; b.BossLifeSlide = World.Bar(100);
        b.timeDelayMin = 2; b.timeDelayMax = 3;
        b.canhao = World.Obj("Cannon"); b.canhaoUp = World.Obj("CannonUp");
        b.efeitoPiscaPiscaCentral = World.Obj("Blink"); b.spikeBoss = World.Obj("Spike");
        b.prefabBullet = World.Prefab("Shot"); b.prefabBulletUp = World.Prefab("ShotUp"); b.prefabEfeitoDisparo = World.Prefab("Flash");
        b.saidaBullet = b.saidaBulletUp = b.posPrefabPorta = go.transform;
        b.posLimite = new[] { World.Obj("Right", 1, 0).transform, World.Obj("Left", -3, 0).transform };
        b.prefabPortalFinal = World.Prefab("Portal");
        b.quantiaDoadaArgola = 5; b.valorXp = 40;
        return b;
    }

    [Fact]
    public void Boss1ShootsChargesBelowThirtyFiresUpBelowFifteenAndDiesWithPortalRingsAndXp()
    {
        World.Reset();
        var b = Boss1(50);
        Engine.Run(2.1f);
        Assert.Equal(1, World.Spawns(b.prefabBullet));

        // Read as damage, the hits 25, 11 and 14 sum to the starting 50 and leave 25, 14 and 0.
        // Per the table test, 25 is inside the charge band (30 or less), 14 is below the 15 that
        // enables upward fire, and 0 kills.
        b.LifeBoss1(25);
        // These runs follow one charge: spike shown and cannon hidden, then past the Left limit (x
        // < -2.5), moveSpeed back to 1, and finally beyond the Right limit at x 1 with
        // controleMoveBoss cleared.
        Engine.Run(10.1f);
        Assert.True(b.spikeBoss.activeSelf);
        Assert.False(b.canhao.activeSelf);
        Engine.Run(2.5f);
        Assert.True(b.X() < -2.5f);
        Engine.Run(1.3f);
        Assert.Equal(1, b.moveSpeed);
        Engine.Run(3.5f);
        Assert.False(b.controleMoveBoss);
        Assert.True(b.X() > 1);

        b.LifeBoss1(11);
        Engine.Run(16);
        Assert.True(b.shootUp);
        // Upward fire is counted as the difference over a 3 s window, so earlier up-shots are left
        // out; either 2 or 3 passes.
        int up = World.Spawns(b.prefabBulletUp);
        Engine.Run(3);
        Assert.InRange(World.Spawns(b.prefabBulletUp) - up, 2, 3);

        b.LifeBoss1(14);
        // b is still a live C# reference, so b == null can only hold through an overloaded
        // operator, and its prefab fields can still be read below.
        Engine.Run(0.1f);
        Assert.True(b == null);
        Assert.Equal(1, World.Spawns(b.prefabPortalFinal));
        Assert.Equal(5, ArgolasBanco.argolaColetada);
        Assert.Equal(40, PlayerXp.coletaPontosXp);
    }

    [Fact]
    public void Boss1PhasesBeginAtThirtyAndBelowFifteen()
    {
        // Rows are (starting life, charge expected, upward fire expected) after 10.2 s without
        // damage. 31/30 place the charge threshold at 30 inclusive, and 15/14 place upward fire
        // below 15.
        foreach (var (life, charge, up) in new[] { (31, false, false), (30, true, false), (15, true, false), (14, true, true) })
        {
            World.Reset();
            var b = Boss1(life);
            Engine.Run(10.2f);
            Assert.Equal(charge, b.spikeBoss.activeSelf);
            Assert.Equal(up, b.shootUp);
        }
    }

    [Fact]
    public void BulletBoss1ChasesDiesWithARingAndXpAndGoesWithALayerNineObject()
    {
        World.Reset();
        World.Player();
        BulletBoss1 Chaser(float x)
        {
            var c = World.Obj("Chaser", x, 3).Box().AddComponent<BulletBoss1>();
            c.gameObject.Body();
            // The shift turns the layer index into a one-bit mask; an unknown name would give 1 <<
            // -1, which C# evaluates as 1 << 31.
            c.HP = 2; c.moveSpeed = 2; c.playerRange = 5; c.playerLayer = 1 << LayerMask.NameToLayer("Player");
            c.prefabArgola = new[] { World.Prefab("Ring") }; c.quantiaDoadaArgola = 2; c.valorXp = 6;
            return c;
        }
        // Both chasers start at y 3. The expected drop to 2 in 0.5 s is moveSpeed 2 × 0.5, while
        // the one at x 20 must hold y 3.
        var chaser = Chaser(0);
        var other = Chaser(20);
        Engine.Run(0.5f);
        Assert.Equal(2, chaser.Y(), 1);
        Assert.Equal(3, other.Y(), 3);
        // Damage 2 equals HP 2, so this one call kills: one Ring, 2 rings banked and 6 XP.
        chaser.LifeEnemy2(2);
        Engine.Run(0.1f);
        Assert.True(chaser == null);
        Assert.Equal(1, World.Spawns(chaser.prefabArgola[0]));
        Assert.Equal(2, ArgolasBanco.argolaColetada);
        Assert.Equal(6, PlayerXp.coletaPontosXp);

        // A layer-9 box placed on the far chaser removes both, and the ring count stays at 2, so
        // this end pays nothing.
        var wall = World.Obj("Wall", 20, 3).Box();
        wall.layer = 9;
        Engine.Run(0.1f);
        Assert.True(other == null && wall == null);
        Assert.Equal(2, ArgolasBanco.argolaColetada);
    }

    [Fact]
    public void ThreeKeysOpenTheBossDoorAndThePortalLoadsTheFinalScene()
    {
        World.Reset();
        World.Player();
        var door = World.Obj("DoorLock").AddComponent<KeyBoss1>();
        door.portaOpen = World.Obj("Open");
        // Three trigger keys at the origin must leave the door closed after 0.01 s; after a fourth
        // key and 0.1 s, the static keyBoss reads 4 and portaOpen is active.
        for (int i = 0; i < 3; i++) World.Obj("Key", 0, 0).Box(0.5f, 0.5f, true).AddComponent<KeyDoorBoss1>();
        Engine.Run(0.01f);
        Assert.False(door.portaOpen.activeSelf);
        World.Obj("Key", 0, 0).Box(0.5f, 0.5f, true).AddComponent<KeyDoorBoss1>();
        Engine.Run(0.1f);
        Assert.Equal(4, KeyBoss1.keyBoss);
        Assert.True(door.portaOpen.activeSelf);

        World.Obj("Portal", 0, 0).Box(1, 1, true).AddComponent<PortalBoss>();
        Engine.Run(0.1f);
        Assert.Equal("FinalGame", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// The player stands far off at x 30. Boss2 at the origin walks at moveSpeed 2 with its
    /// FrontCheck child 1 ahead, and its lightning cloud's Bolt prefab carries RaioSeguePlayer
    /// aimed at that player.
    /// </summary>
    static Boss2 Boss2(float life, out GameObject player)
    {
        player = World.Obj("Player", 30, 0);
        var go = World.Obj("Boss2", 0, 0, tag: "Boss2");
        go.Body();
        var b = go.AddComponent<Boss2>();
        b.lifeBoss = life; b.BossLifeSlide = World.Bar(100);
        b.moveSpeed = 2; b.controleRetornoSpeed = 2;
        b.frontCheck = World.Obj("FrontCheck", 1, 0, go.transform).transform;
        b.olho1 = World.Obj("Eye1"); b.olho2 = World.Obj("Eye2");
        b.bullet = World.Prefab("Shot"); b.posBullet = b.posPortalFinal = go.transform;
        b.prefabDead = World.Prefab("Dead"); b.prefabPortalFinal = World.Prefab("Portal"); b.audioSendoAtacado = World.Prefab("Hit");
        b.valorXp = 50;
        b.EtapaNuvens = new[] { World.Obj("Clouds1"), World.Obj("Clouds2") };
        b.nuvemBoss2 = World.Obj("Storm");
        var storm = b.nuvemBoss2.AddComponent<NuvemRaioBoss2>();
        storm.prefabRaio = World.Prefab("Bolt");
        storm.prefabRaio.AddComponent<RaioSeguePlayer>();
        storm.posDisparo = new[] { b.nuvemBoss2.transform };
        storm.targetPlayer = player.transform;
        return b;
    }

    [Fact]
    public void Boss2PatrolsTurnsPausesToFireAndAtTenLifeCallsTheLightningThenDies()
    {
        World.Reset();
        var b = Boss2(30, out var player);
        Engine.Run(1);
        Assert.Equal(2, b.X(), 1);
        // After 1 s at speed 2 the boss is near x 2. The marker 1.5 beyond it is met by the
        // FrontCheck child, 1 ahead, within the next second, and the boss must then face the other
        // way.
        World.Obj("Marker", b.X() + 1.5f, 0, layer: "FrontCheck").Box(0.2f, 2);
        Engine.Run(1);
        Assert.True(b.transform.localScale.x < 0);
        Engine.Run(3.1f);
        // x is sampled. For 1.5 s the boss must hold it with olho2 shown and no shot, then fire
        // over 30 Shots within 1 s, then walk to the left of x with olho1 shown.
        float x = b.X();
        Engine.Run(1.5f);
        Assert.Equal(x, b.X(), 3);
        Assert.True(b.olho2.activeSelf);
        Assert.Equal(0, World.Spawns(b.bullet));
        Engine.Run(1);
        Assert.True(World.Spawns(b.bullet) > 30);
        Engine.Run(1);
        Assert.True(b.X() < x);
        Assert.True(b.olho1.activeSelf);

        // 20 damage from 30 leaves 10, the lightning stage, so the storm is active after 10.5 s;
        // the latest Bolt must close more than 5 units on the player over 2 s.
        b.LifeBoss2(20);
        Engine.Run(10.5f);
        Assert.True(b.nuvemBoss2.activeSelf);
        var bolt = World.Last(b.nuvemBoss2.GetComponent<NuvemRaioBoss2>().prefabRaio);
        float far = Vector2.Distance(bolt.transform.position, player.transform.position);
        Engine.Run(2);
        Assert.True(Vector2.Distance(bolt.transform.position, player.transform.position) < far - 5);

        // The last 10 kills Boss2: ativaRaio cleared, one Portal, one Dead and the 50 XP.
        b.LifeBoss2(10);
        Engine.Run(0.1f);
        Assert.True(b == null);
        Assert.False(NuvemRaioBoss2.ativaRaio);
        Assert.Equal(1, World.Spawns(b.prefabPortalFinal));
        Assert.Equal(1, World.Spawns(b.prefabDead));
        Assert.Equal(50, PlayerXp.coletaPontosXp);
    }

    [Fact]
    public void Boss2CloudStagesChangeAtTwentyAndTen()
    {
        // Rows are (life, second cloud stage, lightning) after 0.1 s. 21/20 fix the stage switch
        // at 20 inclusive and 11/10 fix the lightning at 10 inclusive; the two stage objects must
        // always be in opposite states.
        foreach (var (life, second, lightning) in new[] { (21, false, false), (20, true, false), (11, true, false), (10, true, true) })
        {
            World.Reset();
            var b = Boss2(life, out _);
            Engine.Run(0.1f);
            Assert.Equal(second, b.EtapaNuvens[1].activeSelf);
            Assert.Equal(!second, b.EtapaNuvens[0].activeSelf);
            Assert.Equal(lightning, b.nuvemBoss2.activeSelf);
            Assert.Equal(lightning, NuvemRaioBoss2.ativaRaio);
        }
    }

    [Fact]
    public void NuvemBoss2TurnsDarkForFiveSecondsWhenHitAndSpawnsMeanwhile()
    {
        World.Reset();
        var cloud = World.Obj("Cloud").Box(2, 1, true).AddComponent<NuvemBoss2>();
        cloud.nuvemClara = World.Obj("Light"); cloud.nuvemEscura = World.Obj("Dark");
        cloud.instancia = World.Prefab("Drop"); cloud.delayInstancia = 1;
        cloud.posInstancia = new[] { World.Obj("P1", -1, 0).transform, World.Obj("P2", 1, 0).transform };
        // The shot starts 5 units away, outside the 2 by 1 trigger cloud, so 2 s pass with no
        // drops.
        var shot = World.Obj("Shot", 5, 0, tag: "BulletBoss2").Box(0.3f, 0.3f, true);
        shot.Body();
        Engine.Run(2);
        Assert.Equal(0, World.Spawns(cloud.instancia));

        // Moving the shot into the cloud consumes it and swaps light for dark. With delayInstancia
        // 1, five Drops appear by 4.6 s, at P1 or P2 (x -1 or 1), and none are added once the
        // cloud is light again at 7.6 s.
        shot.transform.position = Vector3.zero;
        Engine.Run(0.1f);
        Assert.True(shot == null);
        Assert.True(cloud.nuvemEscura.activeSelf);
        Assert.False(cloud.nuvemClara.activeSelf);
        Engine.Run(4.5f);
        Assert.Equal(5, World.Spawns(cloud.instancia));
        Assert.Equal(1, System.Math.Abs(World.Last(cloud.instancia).transform.position.x), 3);
        Engine.Run(3);
        Assert.True(cloud.nuvemClara.activeSelf);
        Assert.Equal(5, World.Spawns(cloud.instancia));
    }

    [Fact]
    public void CloudsDriftAndGoAndSpawnInPairsOnRequest()
    {
        World.Reset();
        var drift = World.Obj("Drift").AddComponent<NuvemController>();
        drift.speed = 2; drift.autoDetroi = 1;
        var drop = World.Obj("Drop").Box(0.3f, 0.3f, true).AddComponent<NuvemCollider>();
        drop.gameObject.Body();
        World.Obj("Ball", 5, 0, tag: "Ball4").Box();
        var spawner = World.Obj("Spawner").AddComponent<SpawnNuvem>();
        spawner.prefabNuvem = new[] { World.Prefab("Low"), World.Prefab("High") };
        spawner.posSpawn = new[] { World.Obj("P1", 0, -2).transform, World.Obj("P2", 0, 2).transform };
        // The 1 expected after 0.5 s is speed 2 × 0.5; autoDetroi 1 has the drifter gone by 1.1 s.
        Engine.Run(0.5f);
        Assert.Equal(1, drift.X(), 1);
        Assert.True(drop != null);
        // Moving the drop onto the Ball4 box and raising nuvemAtivo1 must, within 0.6 s, destroy
        // the drop, spawn one Low and one High (High at P2, y 2) and lower the flag.
        drop.transform.position = new Vector3(5, 0, 0);
        SpawnNuvem.nuvemAtivo1 = true;
        Engine.Run(0.6f);
        Assert.True(drift == null);
        Assert.True(drop == null);
        Assert.Equal(1, World.Spawns(spawner.prefabNuvem[0]));
        Assert.Equal(2, World.Last(spawner.prefabNuvem[1]).transform.position.y, 3);
        Assert.False(SpawnNuvem.nuvemAtivo1);
    }
}
