using UnityEngine;

public class TankTrigger : MonoBehaviour
{
	public BaseEnemy baseEnemy;

	
	private void OnTriggerEnter(Collider obj)
	{
		// Only an idle enemy is stopped. Its controller turns ENEMY_STOP into shooting.
		if (baseEnemy.enemyState != ENEMYSTATE.ENEMY_IDLE)
		{
			return;
		}

		if (obj.tag == "enemy" || obj.tag == "enemyTrigger" || obj.tag == "tankTrigger")
		{
			baseEnemy.enemyState = ENEMYSTATE.ENEMY_STOP;
		}
	}
}
