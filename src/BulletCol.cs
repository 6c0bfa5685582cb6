using UnityEngine;

/// <summary>
/// Player bullet that damages the tagged enemy or boss and is destroyed on that hit.
/// </summary>
public class BulletCol : MonoBehaviour
{
	public int damage;//damage a inimigos e chefes
	private void OnTriggerEnter2D(Collider2D col)
	{
		// Tags must match exactly; an object with the tag but no matching component throws on
		// GetComponent.
		if (col.gameObject.tag == "Enemy1")
		{
			col.gameObject.GetComponent<Enemy1>().LifeEnemy1(damage);//try no collider do enimigo para setar o dano nele
			// Any other tag leaves the bullet alive, so walls do not remove it here.
			Destroy(this.gameObject);//bullet ao tocar no player ou bloqueio
		}
		else if (col.gameObject.tag == "Enemy2")
		{
			col.gameObject.SendMessage("LifeEnemy2", damage);//Enemy2, BulletBoss1 e PowerPlayer recebem o dano
			Destroy(this.gameObject);//bullet ao tocar no player ou bloqueio
		}
		else if (col.gameObject.tag == "Enemy3")
		{
			col.gameObject.GetComponent<Enemy3>().LifeEnemy3(damage);//try no collider do enimigo para setar o dano nele
			Destroy(this.gameObject);//bullet ao tocar no player ou bloqueio
		}
		else if (col.gameObject.tag == "Enemy4")
		{
			col.gameObject.GetComponent<Enemy4>().LifeEnemy4(damage);//try no collider do enimigo para setar o dano nele
			Destroy(this.gameObject);//bullet ao tocar no player ou bloqueio
		}
		else if (col.gameObject.tag == "Enemy5")
		{
			col.gameObject.GetComponent<Enemy5>().LifeEnemy5(damage);//try no collider do enimigo para setar o dano nele
			Destroy(this.gameObject);//bullet ao tocar no player ou bloqueio
		}
		else if (col.gameObject.tag == "Enemy6")
		{
			col.gameObject.GetComponent<Enemy6>().LifeEnemy6(damage);//try no collider do enimigo para setar o dano nele
			Destroy(this.gameObject);//bullet ao tocar no player ou bloqueio
		}
		else if (col.gameObject.tag == "Enemy7")
		{
			col.gameObject.GetComponent<Enemy7>().LifeEnemy7(damage);//try no collider do enimigo para setar o dano nele
			Destroy(this.gameObject);//bullet ao tocar no player ou bloqueio
		}
		else if (col.gameObject.tag == "Enemy8")
		{
			col.gameObject.GetComponent<Enemy8>().LifeEnemy8(damage);//try no collider do enimigo para setar o dano nele
			Destroy(this.gameObject);//bullet ao tocar no player ou bloqueio
		}
		else if (col.gameObject.tag == "Boss1")
		{
			col.gameObject.GetComponent<Boss1>().LifeBoss1(damage);//try no collider do chefe 1 para setar o dano nele
			Destroy(this.gameObject);//bullet ao tocar no player ou bloqueio

		}
		else if (col.gameObject.tag == "Boss2")
		{
			col.gameObject.GetComponent<Boss2>().LifeBoss2(damage);//try no collider do chefe 2 para setar o dano nele
			Destroy(this.gameObject);//bullet ao tocar no player ou bloqueio
		}
	}
}
