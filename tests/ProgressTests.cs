/*
 * Checks progress kept in PlayerPrefs: the ring bank and shop, XP and levels, ring pickup, box
 * drops, skill buttons, panels and magic selection. The keys are seeded before the components are
 * created, Engine.Run lets them start, and the tests then read back keys, texts, slider values and
 * active objects. The helpers Bank, Shop, Xp and Doomed build components with their UI fields
 * filled in.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProgressTests
{
    static ArgolasBanco Bank()
    {
        var bank = World.Obj("Bank").AddComponent<ArgolasBanco>();
        // The coletadas text shows the ring total and playerLevelText shows the level, as asserted
        // in the ring test.
        bank.coletadas = World.Obj("Rings").AddComponent<Text>();
        bank.playerLevelText = World.Obj("Level").AddComponent<Text>();
        return bank;
    }

    static BuySkills Shop()
    {
        var shop = World.Obj("Shop").AddComponent<BuySkills>();
        // Each skill has a pair of objects. Element 0 is expected shown while the skill is unowned
        // and element 1 once it is bought.
        shop.button0Skill = World.Pair(); shop.button1Skill = World.Pair(); shop.button2Skill = World.Pair();
        shop.button3Skill = World.Pair(); shop.button4Skill = World.Pair();
        return shop;
    }

    [Fact]
    public void BuyingSkillsPaysRingsAndShowsEachSkillAsOwned()
    {
        World.Reset();
        PlayerPrefs.SetInt("TotalArgola", 100);
        var bank = Bank();
        var shop = Shop();
        Engine.Run(0.1f);

        // From 100 rings, skills costing 30 and 40 leave 30. Skill 0 also sets PlayerBroomXp to 1,
        // while skills 2 and 4, not bought, keep element 0 shown.
        shop.Skill0(30);
        shop.Skill3(40);
        Engine.Run(0.1f);
        Assert.Equal(30, PlayerPrefs.GetInt("TotalArgola"));
        Assert.Equal("30", bank.coletadas.text);
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerBroomXp"));
        Assert.False(shop.button0Skill[0].activeSelf);
        Assert.True(shop.button0Skill[1].activeSelf);
        Assert.False(shop.button3Skill[0].activeSelf);
        Assert.True(shop.button3Skill[1].activeSelf);
        Assert.True(shop.button2Skill[0].activeSelf);
        Assert.False(shop.button2Skill[1].activeSelf);
        Assert.True(shop.button4Skill[0].activeSelf);
        Assert.False(shop.button4Skill[1].activeSelf);
    }

    [Fact]
    public void APurchaseWithTooFewRingsChangesNothing()
    {
        World.Reset();
        PlayerPrefs.SetInt("TotalArgola", 20);
        Bank();
        var shop = Shop();
        Engine.Run(0.1f);

        // A cost of 21 against 20 rings leaves the total, the FreeSkill4 key and the button
        // unchanged.
        shop.Skill4(21);
        Engine.Run(0.1f);
        Assert.Equal(20, PlayerPrefs.GetInt("TotalArgola"));
        Assert.Equal(0, PlayerPrefs.GetInt("FreeSkill4"));
        Assert.True(shop.button4Skill[0].activeSelf);
    }

    /// <summary>The player's life with its five icons, and the XP bar.</summary>
    static PlayerXp Xp(out LifePlayer life)
    {
        // The player is tagged and layered "Player" so that LifePlayer and the XP bar can act on
        // it.
        var player = World.Obj("Player", tag: "Player", layer: "Player");
        player.AddComponent<AudioSource>();
        life = player.AddComponent<LifePlayer>();
        life.LifeIcon = new GameObject[5];
        for (int i = 0; i < 5; i++) life.LifeIcon[i] = World.Obj("Icon" + i);
        var xp = World.Obj("Xp").AddComponent<PlayerXp>();
        xp.xpBarraSlide = World.Obj("XpBar").AddComponent<Slider>();
        return xp;
    }

    static Enemy1 Doomed(float xp)
    {
        var enemy = World.Obj("Enemy1", tag: "Enemy1").AddComponent<Enemy1>();
        // These enemies are expected to die in the first frames and hand over valorXp, as the XP
        // test shows.
        enemy.valorXp = xp; enemy.porcentagemDrop = -1;
        enemy.prefabDead = World.Prefab("Dead");
        return enemy;
    }

    [Fact]
    public void KillsFillTheXpBarAndAFullBarRaisesTheLevel()
    {
        World.Reset();
        var xp = Xp(out var life);
        // Two kills at 10 each fill the bar to 20 of the first threshold of 25. The value is saved
        // as PlayerBarraXp while the level stays 0 with 2 lives.
        Doomed(10);
        Doomed(10);
        Engine.Run(0.1f);
        Assert.Equal(20, xp.xpBarraSlide.value);
        Assert.Equal(20, PlayerPrefs.GetFloat("PlayerBarraXp"));
        Assert.Equal(0, xp.controleLevels);
        Assert.Equal(2, life.LifeGetSet);

        // A third kill reaches 30, past 25: the level becomes 1, the extra 5 carries over, the
        // maximum becomes 45, the lives rise to 3 and the power to 1.
        Doomed(10);
        Engine.Run(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("PlayeLeveis"));
        Assert.Equal(45, xp.xpBarraSlide.maxValue);
        Assert.Equal(5, xp.xpBarraSlide.value);
        Assert.Equal(3, life.LifeGetSet);
        Assert.Equal(1, MagiaLevel.powerUpControl);
    }

    [Fact]
    public void EachLevelSetsItsThresholdLifeBroomAndPower()
    {
        // The arrays hold the per-level threshold (levels 0 to 3), lives and broom value. Level 1
        // keeps the seeded broom value of 7, while the other levels overwrite it.
        float[] next = { 25, 45, 80, 100 };
        int[] lives = { 2, 3, 3, 4, 5 }, broom = { 0, 0, 1, 1, 1 };
        for (int level = 0; level < 5; level++)
        {
            World.Reset();
            PlayerPrefs.SetInt("PlayeLeveis", level);
            PlayerPrefs.SetInt("PlayerBroomXp", 7);
            var xp = Xp(out var life);
            Engine.Run(0.1f);
            if (level < 4) Assert.Equal(next[level], PlayerPrefs.GetFloat("PlayerNextLevel"));
            Assert.Equal(lives[level], life.LifeGetSet);
            Assert.Equal(lives[level], PlayerPrefs.GetInt("LifePlayer"));
            Assert.Equal(level == 1 ? 7 : broom[level], PlayerPrefs.GetInt("PlayerBroomXp"));
            Assert.Equal(level, MagiaLevel.powerUpControl);
        }
        // SkillsLiberacao stays 0 across every level.
        Assert.Equal(0, PlayerPrefs.GetInt("SkillsLiberacao"));
    }

    [Fact]
    public void RingsInRangeArePulledToThePlayerAndBankedOnContact()
    {
        World.Reset();
        PlayerPrefs.SetInt("TotalArgola", 4);
        PlayerPrefs.SetInt("PlayeLeveis", 2);
        var bank = Bank();
        World.Player();
        var effect = World.Prefab("Sparkle");
        ArgolaColetada Ring(float x)
        {
            var ring = World.Obj("Ring", x, 0).Box(0.5f, 0.5f, true).AddComponent<ArgolaColetada>();
            ring.prefabPosColetado = new[] { effect };
            // The layer mask limits the ring's search to the Player layer, with a range of 2 and a
            // move speed of 2.
            ring.playerLayer = 1 << LayerMask.NameToLayer("Player");
            ring.playerRange = 2; ring.moveSpeed = 2;
            return ring;
        }
        // The near ring at x = 2 is within range of the player at the origin, while the far one at
        // 6 is not.
        var near = Ring(2);
        var far = Ring(6);
        Engine.Run(0.1f);
        Assert.True(near.X() < 2);
        Engine.Run(1);

        // Touching the player destroys the near ring, spawns one sparkle and takes the total from
        // 4 to 5. The far ring never moves.
        Assert.True(near == null);
        Assert.Equal(6, far.X(), 3);
        Assert.Equal(1, World.Spawns(effect));
        Assert.Equal(5, PlayerPrefs.GetInt("TotalArgola"));
        Assert.Equal("5", bank.coletadas.text);
        Assert.Equal("2", bank.playerLevelText.text);
        // CalcShopping(3) takes 3 rings from the total, leaving 2.
        bank.CalcShopping(3);
        Engine.Run(0.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("TotalArgola"));
    }

    [Fact]
    public void BoxStarsDropsEveryPrefabOnEachHitThenGoes()
    {
        World.Reset();
        var box = World.Obj("Box").Box(1, 1, true).AddComponent<BoxStars>();
        box.repeatDrop = 2;
        box.prefabsItensDroped = new[] { World.Prefab("Star"), World.Prefab("Heart") };
        box.posItensDroped = box.transform;
        // The magic object and the player start at x = 5, away from the box, and are moved onto it
        // one at a time.
        var magic = World.Obj("Magic", 5, 0, tag: "Magia").Box(0.3f, 0.3f, true);
        magic.Body();
        var player = World.Obj("Player", 5, 0, tag: "Player").Box(0.3f, 0.3f, true);
        player.Body();
        Engine.Run(0.1f);

        // With repeatDrop 2, each hit drops every prefab once, and the box is gone after the
        // second hit.
        magic.transform.position = new Vector3(0, 0, 0);
        Engine.Run(0.1f);
        Assert.Equal(1, World.Spawns(box.prefabsItensDroped[0]));
        Assert.Equal(1, World.Spawns(box.prefabsItensDroped[1]));
        player.transform.position = new Vector3(0, 0, 0);
        Engine.Run(0.1f);
        Assert.Equal(2, World.Spawns(box.prefabsItensDroped[0]));
        Assert.True(box == null);
    }

    [Fact]
    public void ControleLevelSkillLocksTheButtonsAboveTheUnlockedLevel()
    {
        World.Reset();
        // Only the first two buttons, up to the unlocked level of 2, stay interactable.
        PlayerPrefs.SetInt("SkillsLiberacao", 2);
        var control = World.Obj("Skills").AddComponent<ControleLevelSkill>();
        control.levelButton = new Button[4];
        for (int i = 0; i < 4; i++) control.levelButton[i] = World.Obj("Button" + i).AddComponent<Button>();
        Engine.Run(0.1f);
        Assert.Equal(new[] { true, true, false, false }, System.Array.ConvertAll(control.levelButton, b => b.interactable));
    }

    [Fact]
    public void ControlePanelWorldShowsOnePanelAtATime()
    {
        World.Reset();
        var panels = World.Obj("Panels").AddComponent<ControlePanelWorld>();
        panels.panelConteudo = new[] { World.Obj("Varinha"), World.Obj("Skill"), World.Obj("Campanha") };
        Engine.Run(0.1f);
        bool[] Shown() => System.Array.ConvertAll(panels.panelConteudo, p => p.activeSelf);
        // All panels start hidden, and each call shows only its own panel.
        Assert.Equal(new[] { false, false, false }, Shown());
        panels.SkillPanel();
        Assert.Equal(new[] { false, true, false }, Shown());
        panels.CampanhaPanel();
        Assert.Equal(new[] { false, false, true }, Shown());
        panels.VarinhaPanel();
        Assert.Equal(new[] { true, false, false }, Shown());
    }

    [Fact]
    public void MagicOpenShowsItsButtonAndLevelObject()
    {
        World.Reset();
        // With MagicOpen set to 1, element 1 is shown in both arrays and the others are hidden.
        PlayerPrefs.SetInt("MagicOpen", 1);
        var buttons = World.Obj("Buttons").AddComponent<ButtonMagicMobile>();
        buttons.buttonMagicLevels = new[] { World.Obj("M0"), World.Obj("M1"), World.Obj("M2") };
        var levels = World.Obj("Levels").AddComponent<PlayerMagicLevel>();
        levels.m_Levels = new[] { World.Obj("L0"), World.Obj("L1"), World.Obj("L2") };
        Engine.Run(0.1f);
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(buttons.buttonMagicLevels, b => b.activeSelf));
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(levels.m_Levels, b => b.activeSelf));
    }
}
