using UnityEngine;

/// <summary>
/// Piercing bullet: deals damage on every tagged hit and is never destroyed here.
/// </summary>
public class BulletColHighLevel : MonoBehaviour
{
    public int damage;//damage a inimigos e boss
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Enemy1")
        {
            // Each trigger entry deals damage again, so passing through several enemies hits each
            // one once.
            col.gameObject.GetComponent<Enemy1>().LifeEnemy1(damage);//try no collider do enimigo para setar o dano nele
            
        }else if(col.gameObject.tag == "Enemy2")
        {
            col.gameObject.SendMessage("LifeEnemy2", damage);//Enemy2, BulletBoss1 e PowerPlayer recebem o dano
           
        }
        else if (col.gameObject.tag == "Enemy3")
        {
            col.gameObject.GetComponent<Enemy3>().LifeEnemy3(damage);//try no collider do enimigo para setar o dano nele
        }
        else if (col.gameObject.tag == "Enemy4")
        {
            col.gameObject.GetComponent<Enemy4>().LifeEnemy4(damage);//try no collider do enimigo para setar o dano nele
           
        }
        else if (col.gameObject.tag == "Enemy5")
        {
            col.gameObject.GetComponent<Enemy5>().LifeEnemy5(damage);//try no collider do enimigo para setar o dano nele
        }
        else if (col.gameObject.tag == "Enemy6")
        {
            col.gameObject.GetComponent<Enemy6>().LifeEnemy6(damage);//try no collider do enimigo para setar o dano nele
        }
        else if (col.gameObject.tag == "Enemy7")
        {
            col.gameObject.GetComponent<Enemy7>().LifeEnemy7(damage);//try no collider do enimigo para setar o dano nele
        }
        else if (col.gameObject.tag == "Enemy8")
        {
            col.gameObject.GetComponent<Enemy8>().LifeEnemy8(damage);//try no collider do enimigo para setar o dano nele
        }
        else if (col.gameObject.tag == "Boss1")
        {
            col.gameObject.GetComponent<Boss1>().LifeBoss1(damage);//try no collider do chefe 1 para setar o dano nele
            

        }
        else if (col.gameObject.tag == "Boss2")
        {
            col.gameObject.GetComponent<Boss2>().LifeBoss2(damage);//try no collider do chefe 2 para setar o dano nele
        }
    }
}
