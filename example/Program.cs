// The host's part: builds one small level in code, as a scene would hold it, and runs it with
// keyboard input through the stand-in engine. Everything printed is computed by the scripts in src/.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a small test level in code (ground, checkpoint, player with wand, three rings, the ring
/// bank and XP bar, and one shooting enemy), then runs 300 frames with scripted keyboard input.
/// After each frame it prints the banked rings, the enemy's HP, the XP bar and the level whenever
/// one of them changes.
/// </summary>
static class Program
{
    /// <summary>
    /// Sets the local position after attaching to the parent, so x and y are relative to the parent
    /// when one is given; scale is reset to one on every object built here.
    /// </summary>
    static GameObject Obj(string name, float x, float y, Transform parent = null, string tag = "Untagged", string layer = "Default")
    {
        var go = new GameObject(name) { tag = tag, layer = LayerMask.NameToLayer(layer) };
        go.transform.SetParent(parent);
        go.transform.localPosition = new Vector3(x, y, 0);
        go.transform.localScale = Vector3.one;
        return go;
    }

    /// <summary>
    /// Adds the collider before T, so the collider already exists when T is added and woken;
    /// returning the new T lets the caller set its fields in the same expression.
    /// </summary>
    static T Box<T>(GameObject go, float w, float h, bool trigger) where T : Component
    {
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.isTrigger = trigger;
        return go.AddComponent<T>();
    }

    /// <summary>An effect that removes itself after a moment, kept out of the scene.</summary>
    static GameObject Effect(string name)
    {
        var go = Obj(name, 0, 0);
        // timeDestroi is set before the object is marked as a prefab, and Instantiate copies
        // fields, so every copy made from it carries the same 0.5.
        go.AddComponent<AutoDestroiPadrao>().timeDestroi = 0.5f;
        return Engine.Prefab(go);
    }

    static void Main()
    {
        // The engine's Debug.Log output goes to standard error; sending that to a temporary file
        // keeps the console to the lines this program prints.
        string log = Path.Combine(Path.GetTempPath(), "broom-example.log");
        Console.SetError(File.CreateText(log));
        // Reset clears the scene list, so it has to come before the first GameObject is built; it
        // also reseeds Random so runs repeat. DeleteAll makes the banked rings and the level start
        // from 0.
        Engine.Reset();
        PlayerPrefs.DeleteAll();

        // Ground and the checkpoint at the start.
        Box<Transform>(Obj("Ground", 15, -1, layer: "Ground"), 60, 1, false);
        Obj("SpawnCheckin", 0, 0).AddComponent<SpawnCheckin>();
        Box<Checkin>(Obj("Checkin", 0, 0), 1, 2, true);

        // The player: walking and flight, life with five icons, the wand with its shot.
        var player = Obj("Player", 0, 0, tag: "Player", layer: "Player");
        player.AddComponent<Rigidbody2D>();
        var pc = Box<PlayerController>(player, 1, 1, false);
        pc.velocidade = 3; pc.jumpControl = 6; pc.forceFly = 4;
        // PosGround sits 0.6 below the player's centre, 0.1 under the bottom edge of its 1×1 box.
        pc.PosGround = Obj("PosGround", 0, -0.6f, player.transform).transform;
        pc.flyBroomObjeto = Obj("Broom", 0, 0, player.transform);
        pc.barraFlyEnergy = Obj("FlyEnergy", 0, 0).AddComponent<Slider>();
        pc.barraFlyEnergy.maxValue = 100;
        player.AddComponent<AudioSource>();
        var life = player.AddComponent<LifePlayer>();
        life.LifeIcon = new GameObject[5];
        for (int i = 0; i < 5; i++) life.LifeIcon[i] = Obj("LifeIcon" + i, 0, 0);
        life.efeitoDead = Effect("DeadEffect");

        var bullet = Obj("PlayerBullet", 0, 0);
        bullet.AddComponent<Rigidbody2D>();
        Box<BulletCol>(bullet, 0.3f, 0.3f, true).damage = 1;
        bullet.AddComponent<AutoDestroiPadrao>().timeDestroi = 2;
        // Everything the shot needs is added before Engine.Prefab, because copies are built from
        // the template's components and field values.
        Engine.Prefab(bullet);
        // The wand is a child 0.6 to the right of the player and serves as both the firing point
        // and the effect point.
        var wand = Obj("Varinha", 0.6f, 0, player.transform).AddComponent<PlayerRoxoLv0>();
        // prefabBullet holds the template's Rigidbody2D; Instantiate on a component returns the
        // matching component of the new copy.
        wand.prefabBullet = new[] { bullet.GetComponent<Rigidbody2D>() };
        wand.speedBullet = 8; wand.controleRecarga = 0.3f;
        wand.posDisparo = new[] { wand.transform };
        wand.posEfeito = wand.transform;
        wand.prefabEfeitoDisparo = Effect("ShotEffect");

        // Three rings, the ring bank with its two texts, and the XP bar.
        var pickup = Effect("RingEffect");
        for (int i = 0; i < 3; i++)
        {
            // Rings are placed at x = 2, 3 and 4, half a unit up.
            var ring = Box<ArgolaColetada>(Obj("Argola" + i, 2 + i, 0.5f), 0.5f, 0.5f, true);
            ring.prefabPosColetado = new[] { pickup };
            // A mask with only the bit of the Player layer set, the layer Obj gave the player
            // object.
            ring.playerLayer = 1 << LayerMask.NameToLayer("Player");
            ring.playerRange = 1.5f; ring.moveSpeed = 4;
        }
        var bank = Obj("ArgolasBanco", 0, 0).AddComponent<ArgolasBanco>();
        bank.coletadas = Obj("TextArgolas", 0, 0).AddComponent<Text>();
        bank.playerLevelText = Obj("TextLevel", 0, 0).AddComponent<Text>();
        var xp = Obj("PlayerXp", 0, 0).AddComponent<PlayerXp>();
        xp.xpBarraSlide = Obj("XpBar", 0, 0).AddComponent<Slider>();

        // Enemy1 ahead of the player, with its shot and its death and hit effects.
        var enemyShot = Obj("EnemyBullet", 0, 0);
        // A velocity of -4 points left, from the enemy at x = 10 toward the player's start at x =
        // 0.
        enemyShot.AddComponent<Rigidbody2D>().velocity = new Vector2(-4, 0);
        Box<ColisorContraPlayer>(enemyShot, 0.3f, 0.3f, true).potencia = 200;
        Engine.Prefab(enemyShot);
        var enemyObj = Obj("Enemy1", 10, 0, tag: "Enemy1");
        enemyObj.AddComponent<Rigidbody2D>();
        var enemy = Box<Enemy1>(enemyObj, 1, 1, false);
        enemy.HP = 3; enemy.valorXp = 30; enemy.porcentagemDrop = -1;
        enemy.prefabsItensDroped = new GameObject[0];
        enemy.prefabBullet = enemyShot.GetComponent<Rigidbody2D>();
        // The firing point is 0.7 left of the enemy's centre, just past the left edge of its 1×1
        // box, on the side facing the player.
        enemy.posicaoDisparo = Obj("PosDisparo", -0.7f, 0, enemyObj.transform).transform;
        enemy.tempoDisparoMin = 2; enemy.tempoDisparoMax = 3;
        enemy.prefabDead = Effect("EnemyDeath");
        enemy.audioSendoAtacado = Effect("HitSound");

        Console.WriteLine("Hold right for 2.5 s, then press K every 0.4 s.");
        // The -1 values force the first frame to print the banked rings, the XP bar and the level;
        // hp starts at the enemy's HP, so only changes to it print.
        int rings = -1, hp = enemy.HP, level = -1;
        float bar = -1;
        // 300 frames of 1/60 s make 5 s. t is computed before Step, so it trails Time.time by one
        // frame. Frames 0 to 149 hold right (t < 2.5), and K is down on frames 168, 192, 216, 240,
        // 264 and 288.
        for (int frame = 0; frame < 300; frame++)
        {
            float t = frame / 60f;
            Input.SetAxis("Horizontal", t < 2.5f ? 1 : 0);
            // K is set for a single frame and released on the next, so each press gives a fresh
            // key-down.
            Input.SetKey(KeyCode.K, t >= 2.5f && frame % 24 == 0);
            Engine.Step(1f / 60f);

            string when = $"t={Time.time:F2}s";
            if (PlayerPrefs.GetInt("TotalArgola") != rings)
                Console.WriteLine($"{when} rings banked: {rings = PlayerPrefs.GetInt("TotalArgola")}");
            // A destroyed enemy compares equal to null, so this branch stops once it dies and the
            // next one reports the death; int.MinValue marks the death as reported so it prints
            // only once.
            if (enemy != null && enemy.HP != hp)
                Console.WriteLine($"{when} Enemy1 hit, HP {hp = enemy.HP}");
            if (enemy == null && hp != int.MinValue)
            {
                Console.WriteLine($"{when} Enemy1 took its last hit and is dead");
                hp = int.MinValue;
            }
            // A change in either the level or the bar value prints both.
            if (PlayerPrefs.GetInt("PlayeLeveis") != level || xp.xpBarraSlide.value != bar)
                Console.WriteLine($"{when} XP bar {bar = xp.xpBarraSlide.value}/{xp.xpBarraSlide.maxValue}, level {level = PlayerPrefs.GetInt("PlayeLeveis")}");
        }
        Console.WriteLine($"End: rings {PlayerPrefs.GetInt("TotalArgola")}, Enemy1 {(enemy == null ? "dead" : "HP " + enemy.HP)}, " +
            $"XP bar {xp.xpBarraSlide.value}/{xp.xpBarraSlide.maxValue}, level {PlayerPrefs.GetInt("PlayeLeveis")}, " +
            $"player at {player.transform.position}, life {life.LifeGetSet}");
        // The writer from File.CreateText buffers its output, so without this flush the log file
        // can be left incomplete when the program exits.
        Console.Error.Flush();
        Console.WriteLine($"(engine log: {log})");
    }
}
