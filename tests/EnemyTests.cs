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

    static GameObject Marker(float x, float y = 0, string layer = "FrontCheck") => World.Obj("Marker", x, y, layer: layer).Box(0.2f, 2);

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

        var player = Target(2.5f);
        Engine.Run(0.6f);
        Assert.Equal(0, e.Vx(), 3);
        Assert.Equal(1, World.Spawns(e.prefabBullet[0].gameObject));
        Assert.Equal(5, World.Last(e.prefabBullet[0].gameObject).GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(1, World.Spawns(e.prefabEfeitoDisparoEnemy7));

        Object.Destroy(player);
        Marker(e.X() + 1);
        Engine.Run(0.2f);
        Assert.True(e.transform.localScale.x < 0);
        Assert.Equal(-3, e.Vx(), 3);

        Target(e.X() + 1.2f);
        Engine.Run(0.1f);
        Assert.True(e.transform.localScale.x > 0);
    }

    [Fact]
    public void Enemy8FiresTheForwardCannonBeforeTheUpwardOne()
    {
        World.Reset();
        var e = Enemy8(0);
        Engine.Run(0.1f);
        Assert.Equal(1, e.Vx(), 3);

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
            e7.prefabsItensDroped = e8.prefabsItensDroped = new GameObject[items];
            for (int i = 0; i < items; i++) e7.prefabsItensDroped[i] = drop;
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
}
