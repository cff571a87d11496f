/*
 * Mirror of the left turn: it spins clockwise below CameraSize.bottom * 0.7 and stops elsewhere.
 */
using UnityEngine;

public class EnemyMoveTurnRight : EnemyMove {
    private const float LengthAngel = 180f;

    private bool NeedRotate {
        get { return transform.position.y < CameraSize.bottom * 0.7f; }
    }
    private float vAngle {
        get { return RealSpeed * LengthAngel * 0.4f; }
    }

    protected override void UpdateAngle()
    {
        if (NeedRotate) {
            // Negative angular velocity turns clockwise; RealSpeed 1 gives -72.
            GetComponent<Rigidbody2D>().angularVelocity = -vAngle;
        } else {
            GetComponent<Rigidbody2D>().angularVelocity = 0;
        }
    }
}
