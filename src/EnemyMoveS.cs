/*
 * Drives the enemy's rotation only through Rigidbody2D angular velocity. The start call turns it
 * back toward zero, and each update pushes it further from zero while it is within 120 degrees
 * either side.
 */
using UnityEngine;

public class EnemyMoveS : EnemyMove {
    private float vAngle
    {
        // Degrees per second scaled by RealSpeed, e.g. RealSpeed 3 gives 70.
        get { return 70 * RealSpeed / 3; }
    }

    private float zAngle
    {
        get {
            var z = transform.eulerAngles.z;
            // Maps eulerAngles.z from 0..360 to the signed range -180..180, so 350 reads as -10.
            if (z > 180) {
                z -= 360;
            }
            return z;
        }
    }

    protected override void StartAngle() {
        if (zAngle > 0) {
            GetComponent<Rigidbody2D>().angularVelocity = -vAngle;
        } else if (zAngle < 0) {
            GetComponent<Rigidbody2D>().angularVelocity = vAngle;
        } else {
            // At exactly zero the rotation starts positive, the same as for a negative angle.
            GetComponent<Rigidbody2D>().angularVelocity = vAngle;
        }
    }

    protected override void UpdateAngle()
    {
        if (zAngle > 0 && zAngle < 120) {
            GetComponent<Rigidbody2D>().angularVelocity = vAngle;
        } else if (zAngle < 0 && zAngle > -120) {
            GetComponent<Rigidbody2D>().angularVelocity = -vAngle;
        }
    }
}
