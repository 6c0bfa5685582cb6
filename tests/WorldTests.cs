/*
 * Each test resets the shared statics and the scene with World.Reset, builds a small scene from
 * World's helpers, advances it with Engine.Run or Engine.Step, and then checks positions,
 * velocities, spawn counts, destroyed objects or the active scene name. The tests share static
 * state through World, so each test must start with World.Reset and relies on test parallelization
 * being disabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Cameras;
using Xunit;

public class WorldTests
{
    /// <summary>
    /// Subclassing the rig gives the test read access to its protected m_Cam and m_Pivot fields.
    /// </summary>
    class Rig : PivotBasedCameraRig
    {
        public Transform Cam => m_Cam;
        public Transform Pivot => m_Pivot;
    }

    [Fact]
    public void CameraFollowsTheTargetWithinItsLimitsAndScrollsTheLayersAgainstIt()
    {
        World.Reset();
        var target = World.Obj("Target", 2, 0);
        var cam = World.Obj("Camera", 0, 3).AddComponent<CameraParallax>();
        cam.target = target.transform;
        cam.minLimit = 0; cam.maxLimit = 10;
        var layer = World.Obj("Layer", 0, 0, cam.transform);
        cam.itensParallax = new System.Collections.Generic.List<CameraParallax.ItemParallax>
        {
            new CameraParallax.ItemParallax { item = layer.transform, minLimit1 = -5, maxLimit1 = 5, moveFactor = 1 },
        };
        // The camera takes the target's x and keeps its own y and a z of -10, so a target at x 2
        // gives (2, 3, -10).
        Engine.Run(0.1f);
        Assert.Equal(new Vector3(2, 3, -10), cam.transform.position);

        float before = layer.transform.localPosition.x;
        target.transform.position = new Vector3(4, 0, 0);
        // The target moves 2 units during one 0.5 s step, and the layer, with moveFactor 1, is
        // expected to shift 0.5 to the left.
        Engine.Step(0.5f);
        Assert.Equal(before - 0.5f, layer.transform.localPosition.x, 3);
        // Targets at x 20 and then x -20 check that the camera stops at maxLimit 10 and minLimit
        // 0.
        target.transform.position = new Vector3(20, 0, 0);
        Engine.Run(0.1f);
        Assert.Equal(10, cam.transform.position.x, 3);
        target.transform.position = new Vector3(-20, 0, 0);
        Engine.Run(0.1f);
        Assert.Equal(0, cam.transform.position.x, 3);
    }

    [Fact]
    public void PivotBasedCameraRigFindsItsCameraAndPivotOnAwake()
    {
        World.Reset();
        var rigObject = World.Obj("Rig");
        var pivot = World.Obj("Pivot", 0, 1, rigObject.transform);
        var cam = World.Obj("Camera", 0, 0, pivot.transform);
        cam.AddComponent<Camera>();
        // The pivot and camera children must already exist here, because AddComponent runs Awake
        // at once and Awake looks them up.
        var rig = rigObject.AddComponent<Rig>();
        Assert.Same(cam.transform, rig.Cam);
        Assert.Same(pivot.transform, rig.Pivot);
    }

    [Fact]
    public void SceneTimersLoadTheirScenesOnScaledTime()
    {
        World.Reset();
        // The timer must still fire with timeScale at 0: the scene stays unnamed through 3.9 s,
        // and by 4.1 s it has loaded, timeScale is back to 1 and the counter is destroyed.
        Time.timeScale = 0;
        var counter = World.Obj("Contagem").AddComponent<ContagemTrocaCena>();
        Engine.Run(3.9f);
        Assert.Equal("", SceneManager.GetActiveScene().name);
        Engine.Run(0.2f);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("StartGame", SceneManager.GetActiveScene().name);
        Assert.True(counter == null);

        var show = World.Obj("Show").AddComponent<MudaCenaTempo>();
        show.TempoExibicao = 2; show.proxCena = "Menu";
        // With TempoExibicao at 2, the scene is still StartGame at 1.9 s and has become Menu by
        // 2.1 s.
        Engine.Run(1.9f);
        Assert.Equal("StartGame", SceneManager.GetActiveScene().name);
        Engine.Run(0.2f);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MoversStopAtAFrontcheckMarkerWaitTwoSecondsAndReverse()
    {
        World.Reset();
        var hor = World.Obj("Hor").AddComponent<HorObjetoColisor>();
        hor.gameObject.Body();
        hor.posCheckFlip = World.Obj("Check", 0.8f, 0, hor.transform).transform;
        hor.moveSpeed = 2; hor.controleSpeed = 3;
        // The check point sits 0.8 ahead of the mover and the marker is at x 2, so the mover
        // should stop near x 1.2.
        World.Obj("Marker", 2, 0, layer: "frontcheck").Box(0.2f, 2);
        var vert = World.Obj("Vert", 10, 0).AddComponent<VertObjetoCollider>();
        vert.gameObject.Body();
        vert.posCheckFlip = World.Obj("Check", 0, 0.8f, vert.transform).transform;
        vert.moveSpeed = 2; vert.controleSpeed = 3;
        World.Obj("Marker", 10, 2, layer: "frontcheck").Box(2, 0.2f);
        Engine.Run(1);
        Assert.Equal(0, hor.Vx(), 3);
        Assert.Equal(0, vert.Vy(), 3);
        Assert.Equal(1.2f, hor.X(), 1);
        // After the two-second wait, each mover reverses at controleSpeed 3 instead of moveSpeed
        // 2, giving a velocity of -3.
        Engine.Run(2);
        Assert.Equal(-3, hor.Vx(), 3);
        Assert.Equal(-3, vert.Vy(), 3);
    }

    [Fact]
    public void SpikeMovesBetweenItsLinesWithAPauseAndRotateObjtSpins()
    {
        World.Reset();
        var spike = World.Obj("Spike").AddComponent<SpikeUpDown>();
        spike.moveSpeed = 3; spike.lineDown = 0; spike.lineUp = 1.1f; spike.delayBreakSpike = 0.5f;
        var wheel = World.Obj("Wheel").AddComponent<RotateObjt>();
        wheel.speed = 90;
        // The spike rises at 3 units per second and pauses near lineUp. At 0.6 s the test expects
        // it at 1.14.
        Engine.Run(0.6f);
        Assert.Equal(1.14f, spike.Y(), 2);
        Engine.Run(0.4f);
        // After one second at 90 degrees per second, the wheel's up vector points along +x.
        Assert.Equal(1, wheel.transform.up.x, 2);
        Assert.Equal(-3, spike.moveSpeed);
        Assert.True(spike.Y() < 0.9f);
        Engine.Run(0.5f);
        Assert.Equal(0, spike.Y(), 1);
        Engine.Run(0.5f);
        Assert.Equal(3, spike.moveSpeed);
        Assert.True(spike.Y() > 0.5f);
    }

    [Fact]
    public void SpawnersSpawnOnTheirTimerAndOnALayerSevenEntry()
    {
        World.Reset();
        var bubbles = World.Obj("Bubbles").AddComponent<BolhasSpawn>();
        bubbles.delayTime = 0.5f; bubbles.prefabBolhas = World.Prefab("Bubble");
        bubbles.posLancador = new[] { World.Obj("L1", -3, 0).transform, World.Obj("L2", 3, 0).transform };
        // Only the body moved to layer 7 later should make this trigger spawn; Other sits on
        // Default and spawns nothing.
        var spawner = World.Obj("Spawner", 20, 0).Box(1, 1, true).AddComponent<ObjetosInstanciaObjetos>();
        spawner.prefabPosColetado = new[] { World.Prefab("Spawned") };
        var other = World.Obj("Other", 20, 0).Box();
        other.Body();
        Engine.Run(1.1f);
        // A 0.5 s delay over 1.1 s gives two bubbles, each at one of the launchers at x -3 or x 3.
        Assert.Equal(2, World.Spawns(bubbles.prefabBolhas));
        Assert.Equal(3, System.Math.Abs(World.Last(bubbles.prefabBolhas).transform.position.x), 3);
        Assert.Equal(0, World.Spawns(spawner.prefabPosColetado[0]));

        var seven = World.Obj("Seven", 20, 0).Box();
        seven.Body();
        seven.layer = 7;
        Engine.Run(0.1f);
        Assert.Equal(1, World.Spawns(spawner.prefabPosColetado[0]));
    }

    [Fact]
    public void SpawnEnemySpawnsTwoSecondsApartWhileThePlayerCrossesAndStopsAtItsCount()
    {
        World.Reset();
        var spawner = World.Obj("SpawnEnemy").AddComponent<SpawnEnemy>();
        spawner.posStartLineCol = World.Obj("Start", 0, -2).transform;
        spawner.posEndLineCol = World.Obj("End", 0, 2).transform;
        spawner.prefabEnemy = World.Prefab("Enemy"); spawner.posEnemy = World.Obj("At", 5, 0).transform;
        spawner.amoutSpawn = 2;
        Engine.Run(3);
        Assert.Equal(0, World.Spawns(spawner.prefabEnemy));

        // This object stands on the Player layer between Start at y -2 and End at y 2. The first
        // enemy appears at once at x 5, the second between 1.9 s and 2.2 s later, and none after
        // amoutSpawn 2.
        World.Obj("Player", 0, 0, layer: "Player").Box();
        Engine.Run(0.1f);
        Assert.Equal(1, World.Spawns(spawner.prefabEnemy));
        Assert.Equal(5, World.Last(spawner.prefabEnemy).transform.position.x, 3);
        Engine.Run(1.8f);
        Assert.Equal(1, World.Spawns(spawner.prefabEnemy));
        Engine.Run(0.3f);
        Assert.Equal(2, World.Spawns(spawner.prefabEnemy));
        Engine.Run(5);
        Assert.Equal(2, World.Spawns(spawner.prefabEnemy));
    }

    [Fact]
    public void UtilityCollidersDestroyOnTimeOrOnTheirTag()
    {
        World.Reset();
        var timed = World.Obj("Timed").AddComponent<AutoDestroiPadrao>();
        timed.timeDestroi = 0.5f;
        var sink = World.Obj("Sink", 10, 0).Box(1, 1, true).AddComponent<CollisorPadrao>();
        sink.qualObjetoColidido = "Lixo";
        var trash = World.Obj("Trash", 10, 0, tag: "Lixo").Box();
        trash.Body();
        var keep = World.Obj("Keep", 10, 0).Box();
        keep.Body();
        var fuse = World.Obj("Fuse", 20, 0).Box(1, 1, true).AddComponent<ColisorPadraoComEfeito>();
        fuse.qualObjetoColidido = "Lixo"; fuse.prefabEfeito = World.Prefab("Puff"); fuse.posEfeito = fuse.transform;
        Engine.Run(0.4f);
        Assert.True(timed != null);
        // The sink removes only objects tagged Lixo, so the untagged Keep object survives the same
        // overlap.
        Assert.True(trash == null && keep != null);
        Engine.Run(0.2f);
        Assert.True(timed == null);

        var more = World.Obj("More", 20, 0, tag: "Lixo").Box();
        more.Body();
        Engine.Run(0.1f);
        Assert.True(fuse == null);
        // The destroyed fuse's fields can still be read, since the == null check uses Unity's
        // destroyed-object equality while the managed object remains.
        Assert.Equal(20, World.Last(fuse.prefabEfeito).transform.position.x, 3);
    }

    [Fact]
    public void PowerPlayerChasesThePlayerInRangeAndGoesAtZeroHp()
    {
        World.Reset();
        World.Player();
        var power = World.Obj("Power", 3, 0).AddComponent<PowerPlayer>();
        power.HP = 2; power.moveSpeed = 2; power.playerRange = 4; power.playerLayer = 1 << LayerMask.NameToLayer("Player");
        // The player at x 0 is within playerRange 4 of x 3, so moving at 2 units per second for
        // 0.5 s brings the power to x 2.
        Engine.Run(0.5f);
        Assert.Equal(2, power.X(), 1);
        // Damage equal to HP 2 takes HP to zero, and the object is expected to be gone after the
        // next frames.
        power.LifeEnemy2(2);
        Engine.Run(0.1f);
        Assert.True(power == null);
    }

    [Fact]
    public void PlayerSimuladorMovesByHorizontalTimesVelocidade()
    {
        World.Reset();
        var sim = World.Obj("Sim").AddComponent<PlayerSimulador>();
        sim.gameObject.Body();
        sim.horizontal = -1; sim.velocidade = 5;
        Engine.Run(1);
        // The velocity is horizontal times velocidade, -1 × 5 = -5, so after one second x is about
        // -5.
        Assert.Equal(-5, sim.Vx(), 3);
        Assert.Equal(-5, sim.X(), 0);
    }
}
