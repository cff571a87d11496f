/*
 * Spins the enemy counter-clockwise while its y is below CameraSize.bottom * 0.7 and stops
 * spinning otherwise.
 */
using UnityEngine;

public class EnemyMoveTurnLeft : EnemyMove {
    private const float LengthAngel = 180f;

    private bool NeedRotate {
        get { return transform.position.y < CameraSize.bottom * 0.7f; }
    }
    private float vAngle {
        // RealSpeed 1 gives 180 * 0.4 = 72 degrees per second.
        get { return RealSpeed * LengthAngel * 0.4f; }
    }

    protected override void StartAngle() {
    }

    protected override void UpdateAngle() {
        if (NeedRotate) {
            GetComponent<Rigidbody2D>().angularVelocity = vAngle;
        } else {
            GetComponent<Rigidbody2D>().angularVelocity = 0;
        }
    }
}
