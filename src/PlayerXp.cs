using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// XP bar saved in PlayerPrefs; filling it raises the level, and overflow XP carries into the next
/// bar.
/// </summary>
public class PlayerXp : MonoBehaviour
{
    // Start is called before the first frame update

    public  int controleLevels;
    //Calculo Nivel UP
    public float xpCalculoLevelUp;
    public  float xpContinuo;
    public float  xpContinuoFinal;


    // Coletar XP e Verificar level UP
    public static float coletaPontosXp;
    public  Slider xpBarraSlide;
    float SetValorBarra;

    
    void Start()
    {
        
        // Valor Jogador LevelAtual.
        controleLevels = (PlayerPrefs.GetInt("PlayeLeveis"));

        //Level inicial
        LevelUpRecursoInicial(controleLevels);

        // Atribuir o valor salvo ao slider.
        xpBarraSlide.value = PlayerPrefs.GetFloat("PlayerBarraXp");
        
        // cálculo para a adição de xp  em cima da barra slaider.
        xpContinuo = PlayerPrefs.GetFloat("PlayerNextLevel") - PlayerPrefs.GetFloat("PlayerBarraXp");

    }

    // Update is called once per frame
    void Update()
    {   
        //adição de valores no slaider
        xpBarraSlide.value += coletaPontosXp;
        // adiciona as váriaveis contador negativo 
        xpContinuo -= coletaPontosXp;
        //Zera o valor
        coletaPontosXp = 0f;
        
        // Salva valor da barra na Variavel
        SetValorBarra = xpBarraSlide.value;
        
        // Salva valor da  variavel no banco
        PlayerRoxoBancoXp(SetValorBarra);

        // verificar se a barraslide atingiu o valor máximo para ejatar o player novo level.
        if(xpBarraSlide.value >= PlayerPrefs.GetFloat("PlayerNextLevel")) 
        { 

            //Passa o level 
            controleLevels++;
            
            //salva valor de leveis e Parte para a função dentro do LevelUpLevelBarraSlid- level  para criar novos interação
            PlayerPrefs.SetInt("PlayeLeveis" , controleLevels);
            
            //função que envia para a mecanica o barraslider  novo valor a nova visualização dos valores
            
            LevelUpRecursoInicial(PlayerPrefs.GetInt("PlayeLeveis"));
            
            // coloca o valor negativo
            xpContinuoFinal = xpContinuo *-1;
            
            // barraslide recebe o valor negativo
            xpBarraSlide.value = xpContinuoFinal;
            
            // "90 - 0 = 90" 
            // "xpBarraSlide recebe o valor de porem é negativo e é adicionado ao pergário todo a soma visual para + não foi resetado" 
            xpContinuo = PlayerPrefs.GetFloat("PlayerNextLevel") - xpBarraSlide.value;

            xpContinuoFinal = 0f;
            
            // "Exemplo: xpContinuo = 12  - (-80)   =   92 
            // "objetivo chegar no valor de 100 no valor máximo para um próximo level +- cálculos em cima do que já foi feito anteriormente.

            
            
        }
    }
    void PlayerRoxoBancoXp(float valorXp) // Salva no banco o valor da  "variavel setValorBarra"
    {
        PlayerPrefs.SetFloat("PlayerBarraXp" , valorXp);

    }
    /// <summary>
    /// Applies a level's threshold, maximum life, broom flag and magic power; levels above 4 change
    /// nothing.
    /// </summary>
    void LevelUpRecursoInicial(int level)
    {
        switch(level)
        {
            case 0:
            PlayerPrefs.SetFloat("PlayerNextLevel" , 25);
            xpBarraSlide.maxValue = PlayerPrefs.GetFloat("PlayerNextLevel");
            PlayerPrefs.SetInt("LifePlayer" , 2);
            FindObjectOfType<LifePlayer>().LifeLevelUp(PlayerPrefs.GetInt("LifePlayer"));
            PlayerPrefs.SetInt("SkillsLiberacao" , 0);
            PlayerPrefs.SetInt("PlayerBroomXp", 0);
            MagiaLevel.powerUpControl = 0;
            
            Debug.Log("Lv0");
            break;
            case 1:
            PlayerPrefs.SetFloat("PlayerNextLevel" , 45);
            xpBarraSlide.maxValue = PlayerPrefs.GetFloat("PlayerNextLevel");
            PlayerPrefs.SetInt("LifePlayer" , 3);
            FindObjectOfType<LifePlayer>().LifeLevelUp(PlayerPrefs.GetInt("LifePlayer"));
            MagiaLevel.powerUpControl = 1;
            Debug.Log("Lv1");
            break;
            case 2:
            PlayerPrefs.SetFloat("PlayerNextLevel" , 80);
            xpBarraSlide.maxValue = PlayerPrefs.GetFloat("PlayerNextLevel");
            PlayerPrefs.SetInt("PlayerBroomXp", 1);
            PlayerPrefs.SetInt("LifePlayer" , 3);
            FindObjectOfType<LifePlayer>().LifeLevelUp(PlayerPrefs.GetInt("LifePlayer"));
            MagiaLevel.powerUpControl = 2;
            Debug.Log("Lv2");
            break;
            case 3:
            PlayerPrefs.SetFloat("PlayerNextLevel" , 100);
            xpBarraSlide.maxValue = PlayerPrefs.GetFloat("PlayerNextLevel");
            PlayerPrefs.SetInt("PlayerBroomXp", 1);
            PlayerPrefs.SetInt("LifePlayer" , 4);
            FindObjectOfType<LifePlayer>().LifeLevelUp(PlayerPrefs.GetInt("LifePlayer"));
            MagiaLevel.powerUpControl = 3;
            Debug.Log("Lv3");
            break;
            case 4:
            // Level 4 is the last level; this threshold is too large for the bar to reach.
            PlayerPrefs.SetFloat("PlayerNextLevel" , 50000000000000000000f);
            xpBarraSlide.maxValue = PlayerPrefs.GetFloat("PlayerNextLevel");
            PlayerPrefs.SetInt("PlayerBroomXp", 1);
            PlayerPrefs.SetInt("LifePlayer" , 5);
            FindObjectOfType<LifePlayer>().LifeLevelUp(PlayerPrefs.GetInt("LifePlayer"));
            MagiaLevel.powerUpControl = 4;

            Debug.Log("Lv4");
            break;
        }
    }
}
