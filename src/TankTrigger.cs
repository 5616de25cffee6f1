using UnityEngine;

public class TankTrigger : MonoBehaviour
{
	public BaseEnemy baseEnemy;

	
	private void OnTriggerEnter(Collider obj)
	{
		// Only an idle enemy is stopped. Its controller turns ENEMY_STOP into shooting.
		if (baseEnemy.m_State != ENEMYSTATE.ENEMY_IDLE)
		{
			return;
		}

		if (obj.tag == "enemy" || obj.tag == "enemyTrigger" || obj.tag == "tankTrigger")
		{
			baseEnemy.m_State = ENEMYSTATE.ENEMY_STOP;
		}
	}
}
