using UnityEngine;

public class TankTrigger : MonoBehaviour
{
	public BaseEnemy baseEnemy;

	
	private void OnTriggerEnter(Collider obj)
	{
		// Only a moving enemy is stopped. Its controller turns ENEMY_STOP into shooting.
		if (baseEnemy.enemyState != ENEMYSTATE.ENEMY_MOVE)
		{
			return;
		}

		if (obj.tag == "enemy" || obj.tag == "enemyTrigger" || obj.tag == "tankTrigger")
		{
			baseEnemy.enemyState = ENEMYSTATE.ENEMY_STOP;
		}
	}
}
