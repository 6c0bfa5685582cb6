using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProgressTests
{
    static ArgolasBanco Bank()
    {
        var bank = World.Obj("Bank").AddComponent<ArgolasBanco>();
        bank.coletadas = World.Obj("Rings").AddComponent<Text>();
        bank.playerLevelText = World.Obj("Level").AddComponent<Text>();
        return bank;
    }

    static BuySkills Shop()
    {
        var shop = World.Obj("Shop").AddComponent<BuySkills>();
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

        shop.Skill4(21);
        Engine.Run(0.1f);
        Assert.Equal(20, PlayerPrefs.GetInt("TotalArgola"));
        Assert.Equal(0, PlayerPrefs.GetInt("FreeSkill4"));
        Assert.True(shop.button4Skill[0].activeSelf);
    }

    /// <summary>The player's life with its five icons, and the XP bar.</summary>
    static PlayerXp Xp(out LifePlayer life)
    {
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
        enemy.valorXp = xp; enemy.porcentagemDrop = -1;
        enemy.prefabDead = World.Prefab("Dead");
        return enemy;
    }

    [Fact]
    public void KillsFillTheXpBarAndAFullBarRaisesTheLevel()
    {
        World.Reset();
        var xp = Xp(out var life);
        Doomed(10);
        Doomed(10);
        Engine.Run(0.1f);
        Assert.Equal(20, xp.xpBarraSlide.value);
        Assert.Equal(20, PlayerPrefs.GetFloat("PlayerBarraXp"));
        Assert.Equal(0, xp.controleLevels);
        Assert.Equal(2, life.LifeGetSet);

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
        Assert.Equal(0, PlayerPrefs.GetInt("SkillsLiberacao"));
    }
}
