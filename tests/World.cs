using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds the few objects a test needs, as a scene would hold them.</summary>
static class World
{
    /// <summary>A new scene, no saved values, and the scripts' statics as a fresh start leaves them.</summary>
    public static void Reset()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Spawned.all.Clear();
        PlayerXp.coletaPontosXp = 0;
        ArgolasBanco.argolaColetada = 0;
        MagiaLevel.powerUpControl = 0;
        KeyBoss1.keyBoss = 0;
        LifePlayer.chaveImunidadePlayer = false;
        NuvemRaioBoss2.ativaRaio = false;
        SpawnNuvem.nuvemAtivo1 = false;
        DeadPlayer.controleDead = false;
    }

    /// <summary>Counts the live copies of a prefab made by World.Prefab.</summary>
    public static int Spawns(GameObject prefab) => Spawned.all.Count(s => s != null && s.name == prefab.name + "(Clone)");

    public static GameObject Obj(string name, float x = 0, float y = 0, Transform parent = null, string tag = "Untagged", string layer = "Default")
    {
        var go = new GameObject(name) { tag = tag, layer = LayerMask.NameToLayer(layer) };
        go.transform.SetParent(parent);
        go.transform.localPosition = new Vector3(x, y, 0);
        go.transform.localScale = Vector3.one;
        return go;
    }

    public static GameObject Box(this GameObject go, float w = 1, float h = 1, bool trigger = false)
    {
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(w, h);
        box.isTrigger = trigger;
        return go;
    }

    public static Rigidbody2D Body(this GameObject go) => go.AddComponent<Rigidbody2D>();

    /// <summary>An object kept out of the scene, with a trigger box and a body; its copies are counted.</summary>
    public static GameObject Prefab(string name, string tag = "Untagged")
    {
        var go = Engine.Prefab(Obj(name, tag: tag).Box(0.5f, 0.5f, true));
        go.Body();
        go.AddComponent<Spawned>();
        return go;
    }

    public static GameObject Last(GameObject prefab) => Spawned.all.Last(s => s != null && s.name == prefab.name + "(Clone)").gameObject;

    public static GameObject[] Pair() => new[] { Obj("A"), Obj("B") };

    public static Slider Bar(float max)
    {
        var bar = Obj("Bar").AddComponent<Slider>();
        bar.maxValue = max;
        return bar;
    }

    public static GameObject Ground(float x, float y, float w = 40) => Obj("Ground", x, y, layer: "Ground").Box(w, 1);

    /// <summary>The player on its feet: body, box, PosGround and broom children, a fly bar of 100.</summary>
    public static PlayerController Player(float x = 0, float y = 0)
    {
        var go = Obj("Player", x, y, tag: "Player", layer: "Player").Box();
        go.Body();
        var pc = go.AddComponent<PlayerController>();
        pc.PosGround = Obj("PosGround", 0, -0.6f, go.transform).transform;
        pc.flyBroomObjeto = Obj("Broom", 0, 0, go.transform);
        pc.barraFlyEnergy = Bar(100);
        pc.velocidade = 3;
        pc.jumpControl = 6;
        pc.forceFly = 4;
        return pc;
    }

    public static float Vx(this Component c) => c.GetComponent<Rigidbody2D>().velocity.x;
    public static float Vy(this Component c) => c.GetComponent<Rigidbody2D>().velocity.y;
    public static float X(this Component c) => c.transform.position.x;
    public static float Y(this Component c) => c.transform.position.y;

    /// <summary>Presses the key for one frame, then releases it for the next.</summary>
    public static void Tap(KeyCode key)
    {
        Input.SetKey(key, true);
        Engine.Step(1f / 60f);
        Input.SetKey(key, false);
        Engine.Step(1f / 60f);
    }
}

/// <summary>Marks the copies of a prefab as they wake.</summary>
class Spawned : MonoBehaviour
{
    public static readonly List<Spawned> all = new List<Spawned>();
    void Awake() => all.Add(this);
}
