/*
 * Bullet mover with no steering: it flies straight along its starting rotation.
 */
using UnityEngine;

public class BulletMoveNormal : BulletMove {
	protected override void UpdateAngle()
	{
		base.UpdateAngle();
	}
}
