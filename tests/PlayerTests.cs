/*
 * Drives the player's walking, jumping, broom flight, wand shots, bullet hits, water, lives,
 * checkpoints and death through a simulated scene, checking velocities, positions, tags, active
 * objects and spawn counts. Each test calls World.Reset and then builds its scene with World
 * helpers. Input is fed through Input.SetAxis, Input.SetTouches, Input.SetKey and World.Tap, and
 * time is advanced either by Engine.Run over a span or by Engine.Step for a single step. The
 * helpers SpaceInTheAir, Wand and Life build the shared setups, and static fields such as
 * MagiaLevel.powerUpControl and DeadPlayer.controleDead are set directly by the tests.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class PlayerTests
{
    [Fact]
    public void WalksLeftAndTurnsToFaceLeft()
    {
        World.Reset();
        World.Ground(0, -1);
        var pc = World.Player();
        // The axis is held at -1 for half a second. At speed 3 that would cover 1.5 units, so the
        // bound of x below -1.2 is looser than the full distance.
        Input.SetAxis("Horizontal", -1);
        Engine.Run(0.5f);

        Assert.Equal(-3, pc.Vx(), 3);
        Assert.True(pc.X() < -1.2f);
        // Turning left is checked two ways: as a negative x scale and as facingRight being false.
        Assert.True(pc.transform.localScale.x < 0);
        Assert.False(pc.facingRight);
        Assert.True(pc.WhatIsGround);
        Assert.False(pc.flyBroomObjeto.activeSelf);
    }

    [Fact]
    public void DpadTouchOnTheRightButtonMovesThePlayerUntilReleased()
    {
        World.Reset();
        World.Ground(0, -1);
        var pc = World.Player();
        var cam = World.Obj("Camera", 0, 0);
        cam.transform.localPosition = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        cam.AddComponent<Dpad>();
        var button = World.Obj("Direito", 2, -3);
        button.AddComponent<BoxCollider>();
        var comandos = button.AddComponent<Game1.Comandos>();
        comandos.nomeBotao = "direito";
        comandos.colorPress = World.Obj("Press");
        // This short run lets the camera, the Dpad and the button start before any touch arrives.
        Engine.Run(0.1f);
        // Orthographic size 5 on 720 pixels: 72 pixels a unit from the centre (640, 360).
        var at = new Vector2(640 + 2 * 72, 360 - 3 * 72);

        // The touch point maps to the button at world (2, -3): 640 + 144 = 784 and 360 - 216 =
        // 144. The Began touch lasts one step and then the touches are cleared, yet the player is
        // expected to keep moving at 3 with the press object shown, so the press stays on until
        // the Ended touch further down.
        Input.SetTouches(new Touch { position = at, phase = TouchPhase.Began });
        Engine.Step(1f / 60f);
        Input.SetTouches();
        Engine.Run(0.2f);
        Assert.Equal(3, pc.Vx(), 3);
        Assert.True(comandos.colorPress.activeSelf);

        Input.SetTouches(new Touch { position = at, phase = TouchPhase.Ended });
        Engine.Run(0.1f);
        Assert.Equal(0, pc.Vx(), 3);
        Assert.False(comandos.colorPress.activeSelf);
    }

    [Fact]
    public void SpaceOnGroundJumps()
    {
        World.Reset();
        World.Ground(0, -1);
        var pc = World.Player();
        Engine.Run(0.1f);
        // A Space tap on the ground is expected to give an upward speed of 6, which is more than
        // the 4 the broom gives in the air.
        World.Tap(KeyCode.Space);
        Assert.Equal(6, pc.Vy(), 3);
    }

    /// <summary>A new scene with the player in the air, the broom unlocked or not, after one Space press.</summary>
    static PlayerController SpaceInTheAir(int broom, bool inWater = false)
    {
        World.Reset();
        // The unlock is written to PlayerPrefs before the player is created at height 5, so it is
        // already in place on the first frame.
        PlayerPrefs.SetInt("PlayerBroomXp", broom);
        var pc = World.Player(0, 5);
        // Setting aguaSlow directly stands for being in water without needing a water trigger.
        pc.aguaSlow = inWater;
        Engine.Run(0.1f);
        World.Tap(KeyCode.Space);
        return pc;
    }

    [Fact]
    public void BroomFlightNeedsTheUnlockAndSpendsEnergy()
    {
        // With the unlock, one Space press in the air shows the broom and sets an upward speed of
        // 4, a speed of 6, gravity scale 0.5 and drag 5, and it leaves the energy bar at 80.
        var pc = SpaceInTheAir(1);
        Assert.True(pc.flyBroomObjeto.activeSelf);
        Assert.Equal(4, pc.Vy(), 3);
        Assert.Equal(6, pc.velocidade);
        var rb = pc.GetComponent<Rigidbody2D>();
        Assert.Equal(0.5f, rb.gravityScale);
        Assert.Equal(5, rb.drag);
        Assert.Equal(80, pc.barraFlyEnergy.value, 2);
        // One second later the bar reads 86, so it rises by about 6 a second after the press.
        Engine.Run(1);
        Assert.Equal(86, pc.barraFlyEnergy.value, 1);

        // Without the unlock the same press shows no broom and gives no lift.
        pc = SpaceInTheAir(0);
        Assert.False(pc.flyBroomObjeto.activeSelf);
        Assert.Equal(0, pc.Vy(), 3);
    }

    [Fact]
    public void NoFlightAtTwentyEnergyOrLessOrInWater()
    {
        var pc = SpaceInTheAir(1);
        // After four more presses the bar is at 0.4. A fifth press only moves it to 0.6, so that
        // press spends nothing and the broom does not fly.
        for (int i = 0; i < 4; i++) World.Tap(KeyCode.Space);
        Assert.Equal(0.4f, pc.barraFlyEnergy.value, 2);
        World.Tap(KeyCode.Space);
        Assert.Equal(0.6f, pc.barraFlyEnergy.value, 2);

        // In water no flight happens even with the unlock.
        pc = SpaceInTheAir(1, inWater: true);
        Assert.False(pc.flyBroomObjeto.activeSelf);
        Assert.Equal(0, pc.Vy(), 3);
    }

    [Fact]
    public void TouchFlightJumpsOnGroundPushesSevenTimesInTheAirAndLandingRecharges()
    {
        World.Reset();
        var ground = World.Ground(0, -1);
        var pc = World.Player();
        var button = World.Obj("FlyButton").AddComponent<VirtualButton>();
        button.ObjetoDestino = pc.gameObject;
        // The "FlyAndroid" command sends the button's press to the player object set as
        // ObjetoDestino.
        button.comando = "FlyAndroid";
        button.mudaCor = World.Pair();
        Engine.Run(0.1f);
        var rb = pc.GetComponent<Rigidbody2D>();

        // On the ground a press acts as a jump at 6. It also swaps the colour pair, hiding element
        // 0 and showing element 1, and the release shows element 0 again.
        button.OnPointerDown(new PointerEventData());
        Assert.Equal(6, rb.velocity.y, 3);
        Assert.False(button.mudaCor[0].activeSelf);
        Assert.True(button.mudaCor[1].activeSelf);
        button.OnPointerUp(new PointerEventData());
        Assert.True(button.mudaCor[0].activeSelf);

        // In the air the velocity is zeroed before each of nine presses, with one step between
        // them. Only seven presses give the flight speed of 4, which caps the pushes at seven per
        // flight.
        int pushes = 0;
        pc.transform.position = new Vector3(0, 5, 0);
        for (int i = 0; i < 9; i++)
        {
            rb.velocity = new Vector2(0, 0);
            Engine.Step(1f / 60f);
            button.OnPointerDown(new PointerEventData());
            if (rb.velocity.y == 4) pushes++;
        }
        Assert.Equal(7, pushes);

        // One step back on the ground counts as a landing. After it, the next press in the air
        // pushes at 4 again.
        pc.transform.position = new Vector3(0, 0, 0);
        Engine.Step(1f / 60f);
        pc.transform.position = new Vector3(0, 5, 0);
        Engine.Step(1f / 60f);
        rb.velocity = new Vector2(0, 0);
        button.OnPointerDown(new PointerEventData());
        Assert.Equal(4, rb.velocity.y, 3);
    }

    /// <summary>A wand child on the player with the shot T: five bullet prefabs at speed 8, the effect, a sprite of its own.</summary>
    static T Wand<T>(PlayerController pc, out GameObject[] bullets, out GameObject effect) where T : MonoBehaviour
    {
        // The wand is a child placed 0.6 units to the side of the player. Its own SpriteRenderer
        // is for the shot's colour display.
        var wand = World.Obj("Wand", 0.6f, 0, pc.transform);
        wand.AddComponent<SpriteRenderer>();
        bullets = new GameObject[5];
        for (int i = 0; i < 5; i++) bullets[i] = World.Prefab("Bullet" + i);
        effect = World.Prefab("Effect");
        // Using dynamic lets the same named fields be set on whichever shot type T is.
        dynamic shot = wand.AddComponent<T>();
        shot.prefabBullet = System.Array.ConvertAll(bullets, b => b.GetComponent<Rigidbody2D>());
        shot.speedBullet = 8;
        // The single firing point and the effect point are both the wand's own transform.
        shot.posDisparo = new[] { wand.transform };
        shot.posEfeito = wand.transform;
        shot.prefabEfeitoDisparo = effect;
        return (T)shot;
    }

    [Fact]
    public void LevelZeroShotFollowsTheFacingAndWaitsForTheReload()
    {
        World.Reset();
        var pc = World.Player();
        // The negative x scale together with facingRight false, set after the run, make the player
        // face left.
        pc.transform.localScale = new Vector3(-1, 1, 1);
        var shot = Wand<PlayerRoxoLv0>(pc, out var bullets, out var effect);
        shot.controleRecarga = 0.5f;
        Engine.Run(1);
        pc.facingRight = false;

        // The second tap falls inside the 0.5 s reload, so only one bullet and one effect are
        // spawned. The bullet moves at -8 and appears left of the origin.
        World.Tap(KeyCode.K);
        World.Tap(KeyCode.K);
        Assert.Equal(1, World.Spawns(bullets[0]));
        Assert.Equal(1, World.Spawns(effect));
        var bullet = World.Last(bullets[0]);
        Assert.Equal(-8, bullet.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.True(bullet.transform.position.x < 0);
        // Once the 0.5 s reload has passed, a further tap fires the second bullet.
        Engine.Run(0.5f);
        World.Tap(KeyCode.K);
        Assert.Equal(2, World.Spawns(bullets[0]));
    }

    [Fact]
    public void LevelOneHeldShotTurnsMagentaAndFiresTheChargedShotOnRelease()
    {
        World.Reset();
        var pc = World.Player();
        var shot = Wand<PlayerRoxoLv1>(pc, out var bullets, out var effect);
        Engine.Run(0.1f);

        // A tap on its own fires only the plain bullet (index 0). Holding the key for 2.5 s turns
        // colorPower magenta.
        World.Tap(KeyCode.K);
        Assert.Equal(0, World.Spawns(bullets[1]));
        Input.SetKey(KeyCode.K, true);
        Engine.Run(2.5f);
        Assert.Equal(Color.magenta, shot.colorPower.color);
        // Releasing the key fires a second plain bullet and one charged bullet (index 1) at +8,
        // since the player faces right, and the colour goes back to gray.
        Input.SetKey(KeyCode.K, false);
        Engine.Run(0.1f);
        Assert.Equal(2, World.Spawns(bullets[0]));
        Assert.Equal(1, World.Spawns(bullets[1]));
        Assert.Equal(8, World.Last(bullets[1]).GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(Color.gray, shot.colorPower.color);
    }

    [Fact]
    public void DisparoPlayerChargesWhileHeldAndFiresTheChargedShotOnlyPastTwo()
    {
        World.Reset();
        var pc = World.Player();
        var shot = Wand<DisparoPlayer>(pc, out var bullets, out var effect);
        Engine.Run(0.1f);

        // A 1.5 s hold stays grey, and its release fires only a plain bullet. A 2.5 s hold turns
        // magenta and fires the charged bullet, so the threshold lies between those two hold
        // times.
        Input.SetKey(KeyCode.K, true);
        Engine.Run(1.5f);
        Assert.Equal(Color.grey, shot.colorPower.color);
        Input.SetKey(KeyCode.K, false);
        Engine.Run(0.1f);
        Assert.Equal(1, World.Spawns(bullets[0]));
        Assert.Equal(0, World.Spawns(bullets[1]));

        Input.SetKey(KeyCode.K, true);
        Engine.Run(2.5f);
        Assert.Equal(Color.magenta, shot.colorPower.color);
        Input.SetKey(KeyCode.K, false);
        Engine.Run(0.1f);
        Assert.Equal(1, World.Spawns(bullets[1]));
    }

    [Fact]
    public void MagiaLevelPowerPicksBulletAndCostAndNeedsTenEnergy()
    {
        World.Reset();
        var pc = World.Player();
        var shot = Wand<MagiaLevel>(pc, out var bullets, out var effect);
        shot.controlePowerSlide = World.Bar(100);
        Engine.Run(0.1f);

        // Each power level fires the bullet with its own index and has its own cost. The expected
        // energy is 50 minus the cost plus 0.1; for level 2 that is 50 - 10 + 0.1 = 40.1.
        float[] costs = { 20, 15, 10, 20, 15 };
        for (int level = 0; level < 5; level++)
        {
            MagiaLevel.powerUpControl = level;
            MagiaLevel.controlePlayerRoxoSlidePower = 50;
            World.Tap(KeyCode.K);
            Assert.Equal(1, World.Spawns(bullets[level]));
            Assert.Equal(50 - costs[level] + 0.1f, MagiaLevel.controlePlayerRoxoSlidePower, 3);
        }

        // At 9.5 energy, below ten, a tap spawns no new bullet and the energy reads 9.7, so
        // nothing is spent.
        MagiaLevel.controlePlayerRoxoSlidePower = 9.5f;
        World.Tap(KeyCode.K);
        Assert.Equal(1, World.Spawns(bullets[4]));
        Assert.Equal(9.7f, MagiaLevel.controlePlayerRoxoSlidePower, 3);
    }

    [Fact]
    public void BulletsDamageByTagAndOnlyTheLowLevelOneGoes()
    {
        World.Reset();
        var sound = World.Prefab("HitSound");
        var enemy = World.Obj("Enemy1", 0, 0, tag: "Enemy1").Box().AddComponent<Enemy1>();
        enemy.HP = 3; enemy.audioSendoAtacado = sound;
        var chaser = World.Obj("BulletBoss1", 5, 0, tag: "Enemy2").Box().AddComponent<BulletBoss1>();
        chaser.HP = 5;
        var power = World.Obj("PowerPlayer", 10, 0, tag: "Enemy2").Box().AddComponent<PowerPlayer>();
        power.HP = 5;
        var low = World.Obj("Low", 0, 0).Box(0.3f, 0.3f, true);
        low.Body();
        low.AddComponent<BulletCol>().damage = 1;
        var high = World.Obj("High", 4, 0).Box(0.3f, 0.3f, true);
        // The high bullet moves at 25, so in 0.3 s it travels 7.5 units from x = 4. That carries
        // it through the chaser at 5 and the power object at 10.
        high.Body().velocity = new Vector2(25, 0);
        high.AddComponent<BulletColHighLevel>().damage = 2;
        Engine.Run(0.3f);

        // The low bullet takes 1 from the Enemy1-tagged enemy (3 to 2), plays one hit sound and is
        // destroyed. The high bullet takes 2 from each Enemy2-tagged object (5 to 3) and survives.
        Assert.Equal(2, enemy.HP);
        Assert.Equal(1, World.Spawns(sound));
        Assert.True(low == null);
        Assert.Equal(3, chaser.HP);
        Assert.Equal(3, power.HP);
        Assert.True(high != null);
    }

    [Fact]
    public void WaterSlowsWalkingAndBlocksFlightUntilThePlayerLeaves()
    {
        World.Reset();
        PlayerPrefs.SetInt("PlayerBroomXp", 1);
        var pc = World.Player(0, 5);
        // The water box spans x from 2 to 4 at the player's height.
        World.Obj("Water", 3, 5).Box(2, 2, true).AddComponent<AguaSlow>();
        Input.SetAxis("Horizontal", 1);
        Engine.Run(0.2f);
        // After 0.2 s the player has not yet reached the water and walks at 3.
        Assert.Equal(3, pc.Vx(), 3);

        // By 0.6 s the player is in the water: the speed drops to 1 and Space gives no broom.
        Engine.Run(0.4f);
        Assert.True(pc.aguaSlow);
        Assert.Equal(1, pc.Vx(), 3);
        World.Tap(KeyCode.Space);
        Assert.False(pc.flyBroomObjeto.activeSelf);

        // Three more seconds at speed 1 carry the player past the water's right edge at x = 4,
        // which clears the flag and restores speed 3.
        Engine.Run(3);
        Assert.False(pc.aguaSlow);
        Assert.Equal(3, pc.Vx(), 3);
    }

    /// <summary>A player with LifePlayer, five icons and a sound source, at a checkpoint.</summary>
    static LifePlayer Life(int saved, out SpawnCheckin spawn)
    {
        // The saved life count goes into PlayerPrefs before LifePlayer is added.
        PlayerPrefs.SetInt("LifePlayer", saved);
        spawn = World.Obj("Spawn").AddComponent<SpawnCheckin>();
        // The checkpoint at x = -5 is the respawn point that later assertions check.
        spawn.currentCheckPoint = World.Obj("Checkpoint", -5, 0);
        var pc = World.Player();
        pc.gameObject.AddComponent<AudioSource>();
        var life = pc.gameObject.AddComponent<LifePlayer>();
        life.LifeIcon = new GameObject[5];
        for (int i = 0; i < 5; i++) life.LifeIcon[i] = World.Obj("Icon" + i);
        life.efeitoDead = World.Prefab("DeadEffect");
        return life;
    }

    [Fact]
    public void HazardsTakeALifePushAwayAndGiveImmunityAndZeroGoesBackToTheCheckpoint()
    {
        World.Reset();
        var life = Life(5, out _);
        var effect = World.Prefab("Effect");
        Engine.Run(0.1f);

        var hazards = new MonoBehaviour[]
        {
            World.Obj("Hazard", 0.8f, 0).Box(0.5f, 0.5f, true).AddComponent<ColisorContraPlayer>(),
            World.Obj("Hazard", 0.8f, 0).Box(0.5f, 0.5f, true).AddComponent<ColisorContraPlayerEfeito>(),
            World.Obj("Hazard", 0.8f, 0).Box(0.5f, 0.5f, true).AddComponent<ColisorAutoDestroiEnemy>(),
            World.Obj("Hazard", 0.8f, 0).Box(0.5f, 0.5f, true).AddComponent<ColisorNaoAutoDestroi>(),
        };
        ((ColisorContraPlayer)hazards[0]).potencia = 100;
        ((ColisorContraPlayerEfeito)hazards[1]).prefabEfeito = effect;
        ((ColisorAutoDestroiEnemy)hazards[2]).prefabExplosion = effect;
        // Each hazard is switched off and placed just below the player, so each one hits only when
        // it is switched on.
        for (int i = 0; i < 4; i++)
        {
            hazards[i].gameObject.SetActive(false);
            hazards[i].transform.position = life.transform.position + new Vector3(0.3f, -0.5f, 0);
        }

        // The first hazard, with potencia 100, takes one life (5 to 4) within two 0.02 s steps. It
        // retags the player "Neutro", hides icon 4, pushes the player up at about 1.715 and is
        // destroyed.
        hazards[0].gameObject.SetActive(true);
        Engine.Step(0.02f);
        Engine.Step(0.02f);
        Assert.Equal(4, life.LifeGetSet);
        Assert.Equal("Neutro", life.gameObject.tag);
        Assert.True(life.LifeIcon[3].activeSelf);
        Assert.False(life.LifeIcon[4].activeSelf);
        Assert.Equal(1.715f, life.Vy(), 0.01f);
        Assert.True(hazards[0] == null);
        life.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        Engine.Run(0.5f);
        // Within 0.5 s the tag is back to "Player", so immunity ends before the next hit.
        Assert.Equal("Player", life.gameObject.tag);

        // The other three hazards take one life each, 0.5 s apart, bringing the count from 4 to 1.
        // Two of them spawn the effect and are destroyed; the last one stays.
        for (int i = 1; i < 4; i++)
        {
            hazards[i].transform.position = life.transform.position + new Vector3(0.3f, -0.5f, 0);
            hazards[i].gameObject.SetActive(true);
            Engine.Run(0.5f);
        }
        Assert.Equal(1, life.LifeGetSet);
        Assert.Equal(2, World.Spawns(effect));
        Assert.True(hazards[1] == null && hazards[2] == null && hazards[3] != null);
        Assert.False(life.LifeIcon[1].activeSelf);

        // Moving the remaining hazard away and back starts a new contact. That takes the last
        // life, so the lives reset to 5, the player moves to the checkpoint at x = -5, all icons
        // show and one death effect is spawned.
        hazards[3].transform.position = new Vector3(50, 0, 0);
        Engine.Run(0.1f);
        hazards[3].transform.position = life.transform.position + new Vector3(0.3f, -0.5f, 0);
        Engine.Run(0.1f);
        Assert.Equal(5, life.LifeGetSet);
        Assert.Equal(-5, life.X(), 3);
        Assert.True(life.LifeIcon[4].activeSelf);
        Assert.Equal(1, World.Spawns(life.efeitoDead));
    }

    [Fact]
    public void HitsDuringImmunityTakeNoLifeAndLayerTwelveKills()
    {
        World.Reset();
        var life = Life(3, out _);
        Engine.Run(0.1f);
        World.Obj("Spike", 0.5f, 0).Box(0.5f, 0.5f, true).AddComponent<ColisorNaoAutoDestroi>();
        Engine.Run(0.1f);
        Assert.Equal(2, life.LifeGetSet);
        // The second spike arrives during immunity and takes nothing.
        var second = World.Obj("Spike", -0.5f, 0).Box(0.5f, 0.5f, true).AddComponent<ColisorNaoAutoDestroi>();
        Engine.Run(0.1f);
        Assert.Equal(2, life.LifeGetSet);

        // Contact with layer 12 sends the player to the checkpoint and puts the lives back to 3,
        // the saved count, rather than to 5.
        World.Obj("Pit", 0, -0.5f, layer: "Default").Box(2, 1).layer = 12;
        Engine.Run(0.1f);
        Assert.Equal(-5, life.X(), 3);
        Assert.Equal(3, life.LifeGetSet);
    }

    [Fact]
    public void CheckinBecomesTheRespawnPointAndSpawnCheckinMovesThePlayerThere()
    {
        World.Reset();
        var spawn = World.Obj("Spawn").AddComponent<SpawnCheckin>();
        var pc = World.Player();
        var checkin = World.Obj("Checkin", 3, 0).Box(1, 2, true).AddComponent<Checkin>();
        checkin.fazSom = true;
        checkin.prefabCheckin2Som = new[] { World.Prefab("Sound") };
        checkin.checkin2Some = new[] { World.Obj("Flag") };
        // Walking right for 1 s brings the player through the check-in at x = 3.
        Input.SetAxis("Horizontal", 1);
        Engine.Run(1);
        Input.SetAxis("Horizontal", 0);
        Engine.Run(0.5f);

        // The check-in becomes the spawn's currentCheckPoint, plays its sound once and hides its
        // flag object. CheckPoint then moves the player to x = 3.
        Assert.Same(checkin.gameObject, spawn.currentCheckPoint);
        Assert.Equal(1, World.Spawns(checkin.prefabCheckin2Som[0]));
        Assert.False(checkin.checkin2Some[0].activeSelf);
        spawn.CheckPoint();
        Assert.Equal(3, pc.X(), 3);
    }

    [Fact]
    public void DeadPlayerClearsTheFlagAtStartAndRemovesThePlayerWhenItIsSetLater()
    {
        World.Reset();
        World.Obj("Spawn").AddComponent<SpawnCheckin>();
        var pc = World.Player();
        var dead = World.Obj("Dead").AddComponent<DeadPlayer>();
        dead.player = pc.gameObject;
        dead.efeitoDead = World.Prefab("DeadEffect");
        // The flag is set before start, yet the player survives with no effect, so start clears
        // the flag.
        DeadPlayer.controleDead = true;
        Engine.Run(0.1f);
        Assert.True(pc.gameObject.activeSelf);
        Assert.Equal(0, World.Spawns(dead.efeitoDead));

        // Setting the flag after start removes the player on the next step and spawns one death
        // effect.
        DeadPlayer.controleDead = true;
        Engine.Step(1f / 60f);
        Assert.True(pc == null);
        Assert.Equal(1, World.Spawns(dead.efeitoDead));
    }
}
