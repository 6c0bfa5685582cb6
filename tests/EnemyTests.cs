/*
 * Runs the common enemies forward with Engine.Run or Engine.Step and judges them by prefab spawn
 * counts, active flags, static XP and numbers read off each enemy. The builders set public fields
 * by hand and add named children at fixed offsets from the body, and the turn checks rely on those
 * offsets: FrontCheck 0.8 ahead, posA 2 ahead, back checks 1.5 behind. Target and Marker make what
 * the enemies' queries look for: a body on the Player layer and a thin box on the FrontCheck
 * layer. Death tests set HP to 0 and count Dead, drop and XP results.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
    /// <summary>A body on the Player layer, all that the enemies' boxes and lines look for.</summary>
    static GameObject Target(float x, float y = 0)
    {
        var player = World.Obj("Player", x, y, tag: "Player", layer: "Player").Box();
        player.Body();
        return player;
    }

    /// <summary>
    /// A 0.2 by 2 box on the FrontCheck layer unless told otherwise; a walker's front child
    /// reaching it should turn the walker.
    /// </summary>
    static GameObject Marker(float x, float y = 0, string layer = "FrontCheck") => World.Obj("Marker", x, y, layer: layer).Box(0.2f, 2);

    /// <summary>
    /// With PosA 2 ahead and boxRadiusX 2, a target 2.5 ahead lies 0.5 from PosA; moveSpeed 3 and
    /// speedBullet 5 are the values the first test expects.
    /// </summary>
    static Enemy7 Enemy7(float x)
    {
        var go = World.Obj("Enemy7", x, 0, tag: "Enemy7").Box();
        go.Body();
        World.Obj("FrontCheck", 0.8f, 0, go.transform);
        World.Obj("PosA", 2, 0, go.transform);
        World.Obj("PosCheckCostas", -1.5f, 0, go.transform);
        var e = go.AddComponent<Enemy7>();
        e.boxRadiusX = 2; e.controleTempo = 0.5f; e.moveSpeed = 3; e.HP = 3; e.defaultEnemy7 = true; e.speedBullet = 5;
        e.prefabBullet = new[] { World.Prefab("Shot").GetComponent<Rigidbody2D>(), World.Prefab("Wave").GetComponent<Rigidbody2D>() };
        e.posDisparo = World.Obj("Gun", 0.6f, 0, go.transform).transform;
        e.prefabEfeitoDisparoEnemy7 = World.Prefab("Flash");
        e.prefabDead = World.Prefab("Dead");
        e.audioSendoAtacado = World.Prefab("Hit");
        e.prefabsItensDroped = new GameObject[0];
        return e;
    }

    /// <summary>
    /// posA 2 ahead and posB 2 above, with both box radii at 2, pair with the targets used below at
    /// (2, 0) and (0, 2).
    /// </summary>
    static Enemy8 Enemy8(float x)
    {
        var go = World.Obj("Enemy8", x, 0, tag: "Enemy8").Box();
        go.Body();
        World.Obj("posA", 2, 0, go.transform);
        World.Obj("posB", 0, 2, go.transform);
        var e = go.AddComponent<Enemy8>();
        e.frontCheck = World.Obj("FrontCheck", 0.8f, 0, go.transform).transform;
        e.boxRadiusX = 2; e.boxRadiusY = 2; e.controleTempo = 0.5f; e.HP = 3; e.speedDisparoReto = 5; e.speedDisparoCima = 6;
        e.eyesMove = World.Obj("EyesMove"); e.eyesIdle = World.Obj("EyesIdle");
        e.canhaoReto = World.Obj("Cannon"); e.canhaoCima = World.Obj("CannonUp");
        e.prefabBullet = World.Prefab("Shot").GetComponent<Rigidbody2D>();
        e.posDisparoCanhaoReto = World.Obj("Gun", 0.6f, 0, go.transform).transform;
        e.posDisparoCanhaoCima = World.Obj("GunUp", 0, 0.6f, go.transform).transform;
        e.prefabDead = World.Prefab("Dead8");
        e.audioSendoAtacado = World.Prefab("Hit");
        e.posItensDroped = go.transform;
        e.prefabsItensDroped = new GameObject[0];
        return e;
    }

    [Fact]
    public void Enemy7PatrolsStopsToFireAtThePlayerAndTurnsAtMarkers()
    {
        World.Reset();
        var e = Enemy7(0);
        Engine.Run(0.1f);
        Assert.Equal(3, e.Vx(), 3);

        // 0.6 s covers one controleTempo of 0.5: the enemy stops, and one Shot moving at
        // speedBullet 5 plus one Flash are expected.
        var player = Target(2.5f);
        Engine.Run(0.6f);
        Assert.Equal(0, e.Vx(), 3);
        Assert.Equal(1, World.Spawns(e.prefabBullet[0].gameObject));
        Assert.Equal(5, World.Last(e.prefabBullet[0].gameObject).GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(1, World.Spawns(e.prefabEfeitoDisparoEnemy7));

        Object.Destroy(player);
        // With the player gone, the FrontCheck child at 0.8 reaches a marker 1 ahead while walking
        // at 3, and the enemy must flip its scale and reverse to -3.
        Marker(e.X() + 1);
        Engine.Run(0.2f);
        Assert.True(e.transform.localScale.x < 0);
        Assert.Equal(-3, e.Vx(), 3);

        // Transform.TransformPoint multiplies child offsets by the now-negative scale, so
        // PosCheckCostas at local -1.5 sits 1.5 to the world right. A target 1.2 to the right is
        // therefore behind the enemy and must turn it back.
        Target(e.X() + 1.2f);
        Engine.Run(0.1f);
        Assert.True(e.transform.localScale.x > 0);
    }

    [Fact]
    public void Enemy8FiresTheForwardCannonBeforeTheUpwardOneAndTurnsOnceAtAMarker()
    {
        World.Reset();
        var e = Enemy8(0);
        // moveSpeed is not set here; 1 is expected while patrolling.
        Engine.Run(0.1f);
        Assert.Equal(1, e.Vx(), 3);

        // With targets above and ahead, the forward cannon fires first, at (5, 0),
        // speedDisparoReto along x. Removing the one ahead leaves the upper target: the next shot
        // goes up at speedDisparoCima 6, the cannons and eyes swap, and the enemy stands still.
        var above = Target(0, 2);
        var ahead = Target(2, 0);
        Engine.Run(0.6f);
        var shot = World.Last(e.prefabBullet.gameObject).GetComponent<Rigidbody2D>();
        Assert.Equal(5, shot.velocity.x, 3);
        Assert.Equal(0, shot.velocity.y, 3);
        Assert.True(e.canhaoReto.activeSelf);

        Object.Destroy(ahead);
        Engine.Run(0.6f);
        shot = World.Last(e.prefabBullet.gameObject).GetComponent<Rigidbody2D>();
        Assert.Equal(6, shot.velocity.y, 3);
        Assert.False(e.canhaoReto.activeSelf);
        Assert.True(e.canhaoCima.activeSelf);
        Assert.True(e.eyesIdle.activeSelf);
        Assert.Equal(0, e.Vx(), 3);

        World.Reset();
        e = Enemy8(0);
        Marker(1.5f);
        // 200 steps of 0.01 s make 2 s. The front child at 0.8 reaches the marker, which spans 1.4
        // to 1.6, when the body is near 0.6, and the enemy must end facing left at -1 and short of
        // 0.7.
        for (int i = 0; i < 200; i++) Engine.Step(0.01f);
        Assert.True(e.transform.localScale.x < 0);
        Assert.Equal(-1, e.Vx(), 3);
        Assert.True(e.X() < 0.7f);
    }

    [Fact]
    public void Enemy7AndEnemy8DieOnceWhateverTheyDrop()
    {
        foreach (int items in new[] { 0, 2 })
        {
            World.Reset();
            var drop = World.Prefab("Drop");
            var e7 = Enemy7(0);
            var e8 = Enemy8(10);
            // The chained assignment puts one array instance in both enemies, so filling e7's
            // entries fills e8's too; with 2 items each enemy drops 2, hence items * 2.
            e7.prefabsItensDroped = e8.prefabsItensDroped = new GameObject[items];
            for (int i = 0; i < items; i++) e7.prefabsItensDroped[i] = drop;
            // A chance of 100 always drops (see the next test), and the XP adds to 7 + 8 = 15.
            e7.porcentagemDrop = e8.porcentagemDrop = 100;
            e7.valorXp = 7; e8.valorXp = 8;
            e7.HP = e8.HP = 0;
            Engine.Run(0.1f);

            Assert.True(e7 == null);
            Assert.True(e8 == null);
            Assert.Equal(1, World.Spawns(e7.prefabDead));
            Assert.Equal(1, World.Spawns(e8.prefabDead));
            Assert.Equal(items * 2, World.Spawns(drop));
            Assert.Equal(15, PlayerXp.coletaPontosXp);
        }
    }

    static Enemy1 Enemy1(float x)
    {
        var e = World.Obj("Enemy1", x, 0, tag: "Enemy1").Box().AddComponent<Enemy1>();
        e.HP = 3; e.tempoDisparoMin = 1; e.tempoDisparoMax = 2;
        e.prefabBullet = World.Prefab("Shot").GetComponent<Rigidbody2D>();
        e.posicaoDisparo = e.transform; e.posItensDroped = e.transform;
        e.prefabDead = World.Prefab("Dead");
        e.prefabsItensDroped = new[] { World.Prefab("Drop") };
        return e;
    }

    [Fact]
    public void Enemy1FiresFirstAfterFiveSecondsThenOnRandomGapsAndDiesWithXp()
    {
        World.Reset();
        var e = Enemy1(0);
        var shot = e.prefabBullet.gameObject;
        // The first shot falls between 4.9 and 5.1 s. The next gap lies between tempoDisparoMin 1
        // and tempoDisparoMax 2, so one shot is expected at 6.0 s and two at 7.2 s.
        Engine.Run(4.9f);
        Assert.Equal(0, World.Spawns(shot));
        Engine.Run(0.2f);
        Assert.Equal(1, World.Spawns(shot));
        Engine.Run(0.9f);
        Assert.Equal(1, World.Spawns(shot));
        Engine.Run(1.2f);
        Assert.Equal(2, World.Spawns(shot));

        // Killed with porcentagemDrop 100: one Dead, one Drop and 12 XP.
        e.valorXp = 12; e.porcentagemDrop = 100;
        e.HP = 0;
        Engine.Run(0.1f);
        Assert.True(e == null);
        Assert.Equal(1, World.Spawns(e.prefabDead));
        Assert.Equal(1, World.Spawns(e.prefabsItensDroped[0]));
        Assert.Equal(12, PlayerXp.coletaPontosXp);
    }

    [Fact]
    public void DropRollOfHundredAlwaysDropsAndANegativeOneNever()
    {
        // Twenty Enemy1 spaced 3 apart die together; a chance of 100 gives 20 drops and -1 gives
        // none.
        foreach (int chance in new[] { 100, -1 })
        {
            World.Reset();
            var drop = World.Prefab("Drop");
            for (int i = 0; i < 20; i++)
            {
                var e = Enemy1(i * 3);
                e.prefabsItensDroped = new[] { drop };
                e.porcentagemDrop = chance;
                e.HP = 0;
            }
            Engine.Run(0.1f);
            Assert.Equal(chance > 0 ? 20 : 0, World.Spawns(drop));
        }
    }

    [Fact]
    public void Enemy2ChasesStopsAtContactAndAttacksAndItsBallHomes()
    {
        World.Reset();
        var pc = World.Player();
        var e = World.Obj("Enemy2", 3, 0, tag: "Enemy2").AddComponent<Enemy2>();
        e.playerLayer = 1 << LayerMask.NameToLayer("Player");
        e.HP = 3; e.playerRange = 4; e.limiteContato = 1; e.lv1 = true; e.controlleDisparoLV1 = 0.5f;
        e.atacaSensorColisorLV1 = World.Prefab("Bite");
        var ball = World.Obj("Ball", 0, 3).AddComponent<Enemy2BallAtaque>();
        ball.playerLayer = e.playerLayer; ball.playerRange = 4; ball.moveSpeed = 2;
        var far = World.Obj("Ball", 0, 9).AddComponent<Enemy2BallAtaque>();
        far.playerLayer = e.playerLayer; far.playerRange = 4; far.moveSpeed = 2;
        // Enemy2, 3 to the right, is expected at 2.5 after 0.5 s. The ball 3 up must cover 1 unit
        // at moveSpeed 2, while the ball at 9 stays put and no bite spawns yet.
        Engine.Run(0.5f);
        Assert.Equal(2.5f, e.X(), 1);
        Assert.Equal(2, ball.Y(), 1);
        Assert.Equal(9, far.Y(), 3);
        Assert.Equal(0, World.Spawns(e.atacaSensorColisorLV1));

        // distancia should settle at limiteContato 1; the enemy then holds its place for a full
        // second while bites at controlleDisparoLV1 0.5 bring the total to 2.
        Engine.Run(2);
        Assert.Equal(1, e.distancia, 1);
        float stopped = e.X();
        Engine.Run(1);
        Assert.Equal(stopped, e.X(), 3);
        Assert.Equal(2, World.Spawns(e.atacaSensorColisorLV1));

        World.Reset();
        // No player and no playerLayer: no bite in 1 s, yet HP 0 still destroys it;
        // porcentagemDrop -1 keeps the drop roll from passing.
        e = World.Obj("Enemy2", 3, 0, tag: "Enemy2").AddComponent<Enemy2>();
        e.HP = 1; e.limiteContato = 1; e.lv1 = true; e.porcentagemDrop = -1;
        e.atacaSensorColisorLV1 = World.Prefab("Bite"); e.prefabDead = World.Prefab("Dead");
        Engine.Run(1);
        Assert.Equal(0, World.Spawns(e.atacaSensorColisorLV1));
        e.HP = 0;
        Engine.Run(0.1f);
        Assert.True(e == null);
    }

    /// <summary>
    /// A child whose name contains Behind goes 1.5 back, FrontCheck goes 0.8 ahead and any other
    /// name 2 ahead; the walker's tag is its name.
    /// </summary>
    static GameObject Walker(string name, float x, params string[] children)
    {
        var go = World.Obj(name, x, 0, tag: name).Box();
        go.Body();
        foreach (string child in children)
            World.Obj(child, child.Contains("Behind") ? -1.5f : child == "FrontCheck" ? 0.8f : 2, 0, go.transform);
        return go;
    }

    static Enemy3 Enemy3()
    {
        var go = Walker("Enemy3", 0, "E3DetectPlayerBehind", "posA", "FrontCheck");
        var e = go.AddComponent<Enemy3>();
        e.frontCheck = go.transform.Find("FrontCheck");
        // Rigidbody2D.Step adds force / mass × dt, so a force of (0, 100) from jumpAttack ×
        // forceJump, held for one 0.02 s step at mass 1, would give the 2 expected below; as an
        // impulse it would give 100.
        e.HP = 3; e.moveSpeed = 2; e.boxRadiusX = 2; e.jumpAttack = new Vector2(0, 1); e.forceJump = 100;
        e.prefabPum = World.Prefab("Pum"); e.posPum = go.transform;
        return e;
    }

    [Fact]
    public void Enemy3PatrolsTurnsAndJumpAttacksAfterASecondThenWaitsFourSeconds()
    {
        World.Reset();
        var e = Enemy3();
        Engine.Run(0.1f);
        Assert.Equal(2, e.Vx(), 3);
        Marker(e.X() + 1);
        Engine.Run(0.1f);
        Assert.True(e.transform.localScale.x < 0);
        // After the turn, E3DetectPlayerBehind (local -1.5) lies 1.5 to the world right, so a
        // player 1.2 to the right is behind and must turn the enemy back.
        World.Obj("Player", e.X() + 1.2f, 0, layer: "Player").Box();
        Engine.Run(0.1f);
        Assert.True(e.transform.localScale.x > 0);

        World.Reset();
        e = Enemy3();
        // As a child 2 ahead, the player moves with the enemy and stays in range. The attack must
        // come between 0.9 and 1.1 s, and the next one after 5.6 s but by 6.6 s.
        World.Obj("Player", 2, 0, e.transform, layer: "Player").Box();
        Engine.Run(0.9f);
        Assert.Equal(0, e.Vx(), 3);
        Assert.Equal(0, World.Spawns(e.prefabPum));
        Engine.Run(0.2f);
        Assert.Equal(1, World.Spawns(e.prefabPum));
        Assert.Equal(2, e.Vy(), 3);
        Engine.Run(4.5f);
        Assert.Equal(1, World.Spawns(e.prefabPum));
        Engine.Run(1);
        Assert.Equal(2, World.Spawns(e.prefabPum));
    }

    static Enemy4 Enemy4(float limit)
    {
        var go = Walker("Enemy4", 0, "DetectPlayerBehind", "posA", "FrontCheck");
        var e = go.AddComponent<Enemy4>();
        e.moveSpeed = 2; e.boxRadiusX = 2; e.tempoExplode = 1; e.limiteContato = limit; e.valorXp = 9; e.HP = 2;
        e.ativaFaisca = World.Obj("Spark");
        e.prefabAutoExplosion = World.Prefab("Boom"); e.prefabDead = World.Prefab("Dead");
        e.prefabsItensDroped = new[] { World.Prefab("Loot") }; e.porcentagemDrop = 100; e.posItensDroped = go.transform;
        return e;
    }

    [Fact]
    public void Enemy4StartsItsFuseAtThePlayerChargesAndExplodesWithoutXp()
    {
        World.Reset();
        var pc = World.Player(2.5f);
        var e = Enemy4(0.5f);
        // limiteContato 0.5 lights the fuse: ativaFaisca shown and -8 expected while charging.
        // After tempoExplode 1 the enemy is gone with one Boom and no Dead or XP.
        Engine.Run(0.1f);
        Assert.True(e.ativaFaisca.activeSelf);
        Assert.Equal(-8, e.Vx(), 3);
        Engine.Run(1);
        Assert.True(e == null);
        Assert.Equal(1, World.Spawns(e.prefabAutoExplosion));
        Assert.Equal(0, World.Spawns(e.prefabDead));
        Assert.Equal(0, PlayerXp.coletaPontosXp);
    }

    [Fact]
    public void Enemy4StopsWithinContactAndKilledFirstGivesXpAndLootWithoutExplosion()
    {
        World.Reset();
        World.Player(2.5f);
        var e = Enemy4(5);
        // limiteContato 5 counts the player as already in contact, so the enemy stops unlit.
        // Killed there, it yields Dead, Loot (porcentagemDrop 100) and 9 XP, and no Boom in 1.5 s.
        Engine.Run(0.1f);
        Assert.Equal(0, e.Vx(), 3);
        Assert.False(e.ativaFaisca.activeSelf);
        e.HP = 0;
        Engine.Run(1.5f);
        Assert.Equal(0, World.Spawns(e.prefabAutoExplosion));
        Assert.Equal(1, World.Spawns(e.prefabDead));
        Assert.Equal(1, World.Spawns(e.prefabsItensDroped[0]));
        Assert.Equal(9, PlayerXp.coletaPontosXp);

        World.Reset();
        // Without a player the same enemy patrols at moveSpeed 2.
        e = Enemy4(5);
        Engine.Run(0.1f);
        Assert.Equal(2, e.Vx(), 3);
    }

    [Fact]
    public void Enemy5RushesAtThePlayerInFrontAndJumpsAndTurnsWhenItIsBehind()
    {
        World.Reset();
        var go = Walker("Enemy5", 0, "E5DetectPlayerBehind", "posA", "FrontCheck");
        var e = go.AddComponent<Enemy5>();
        e.posA = go.transform.Find("posA");
        e.HP = 3; e.boxRadiusX = 2; e.jumpAttack = new Vector2(0, 1); e.forceJump = 50;
        // moveSpeed is not set; 3 is expected on patrol and 9 once a player stands 2.5 ahead, 0.5
        // from posA.
        Engine.Run(0.1f);
        Assert.Equal(3, e.Vx(), 3);
        var player = World.Obj("Player", 2.5f, 0, layer: "Player").Box();
        Engine.Run(0.1f);
        Assert.Equal(9, e.Vx(), 3);

        // Moving the player 1.2 behind, near E5DetectPlayerBehind at -1.5, and taking two short
        // steps must flip the scale and start an upward move.
        player.transform.position = e.transform.position + new Vector3(-1.2f, 0, 0);
        Engine.Step(1f / 60f);
        Engine.Step(0.02f);
        Assert.True(go.transform.localScale.x < 0);
        Assert.True(e.Vy() > 0);
    }

    [Fact]
    public void Enemy6StopsAndFiresEveryIntervalWhileThePlayerIsInItsBox()
    {
        World.Reset();
        var go = Walker("Enemy6", 0, "posA", "FrontCheck");
        var e = go.AddComponent<Enemy6>();
        e.frontCheck = go.transform.Find("FrontCheck");
        e.HP = 3; e.moveSpeed = 2; e.boxRadiusX = 2; e.controleTempo = 0.5f;
        e.eyesMove = World.Obj("EyesMove"); e.eyesIdle = World.Obj("EyesIdle");
        e.prefabBullet = World.Prefab("Shot"); e.posBullet = go.transform;
        Engine.Run(0.1f);
        Assert.Equal(2, e.Vx(), 3);
        Assert.True(e.eyesMove.activeSelf);

        // A player 2 ahead sits at posA. Over 1.1 s, with controleTempo 0.5, two Shots are
        // expected, with the enemy stopped and the eyes swapped.
        World.Obj("Player", e.X() + 2, 0, layer: "Player").Box();
        Engine.Run(1.1f);
        Assert.Equal(0, e.Vx(), 3);
        Assert.Equal(2, World.Spawns(e.prefabBullet));
        Assert.True(e.eyesIdle.activeSelf);
        Assert.False(e.eyesMove.activeSelf);
    }

    [Fact]
    public void LaunchedShotsGetAnUpwardImpulseWithAPickedSideForce()
    {
        World.Reset();
        var prefabs = new[] { World.Prefab("Sides"), World.Prefab("Up"), World.Prefab("E12") };
        // With posLancadaMax 2, only the first two entries are expected in use: all 30 clones must
        // end one step later with |vx| 2, never 99, and vy 5, while the prefab's own body stays at
        // rest.
        float[] sides = { -2, 2, 99 };
        var a = prefabs[0].AddComponent<BulletLadosForce>(); a.rb = a.GetComponent<Rigidbody2D>(); a.posForceX = sides; a.posLancadaMax = 2;
        var b = prefabs[1].AddComponent<BulletUpBoss1>(); b.rb = b.GetComponent<Rigidbody2D>(); b.posX = sides; b.posLancadaMax = 2;
        var c = prefabs[2].AddComponent<ForceBulletE12>(); c.rb = c.GetComponent<Rigidbody2D>(); c.posX = sides; c.posLancadaMax = 2;
        for (int i = 0; i < 10; i++)
            foreach (var prefab in prefabs) Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
        Engine.Step(1f / 60f);
        foreach (var prefab in prefabs)
            for (int i = 0; i < 10; i++)
            {
                // Clones are found in Spawned.all by their name with the (Clone) suffix.
                var rb = Spawned.all.FindAll(s => s.name == prefab.name + "(Clone)")[i].GetComponent<Rigidbody2D>();
                Assert.Equal(5, rb.velocity.y, 3);
                Assert.Equal(2, System.Math.Abs(rb.velocity.x), 3);
            }
        Assert.Equal(new Vector2(0, 0), prefabs[0].GetComponent<Rigidbody2D>().velocity);
    }
}
