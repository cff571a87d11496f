/*
 * Below 0.7 times the camera's bottom, hands off to a new EnemyMoveFollow with the same speed
 * settings.
 */
using UnityEngine;

public class EnemyMoveBackFollow : EnemyMove {
	protected override void UpdateAngle ()
	{
		if(transform.position.y<CameraSize.bottom*0.7f )
		{
			EnemyMoveFollow em=gameObject.AddComponent<EnemyMoveFollow>();
			em.SpeedPercent=SpeedPercent;
			em.SpeedIncrease=SpeedIncrease;
			em.Setup(Speed);
			// Removes only this component; the object stays.
			Destroy(this);
		}
	}
}
