/*
 * Turns the enemy each update a little toward a random point on the line y = 0, changing only its
 * z rotation.
 */
using UnityEngine;

public class EnemyMoveCircle : EnemyMove {
    private Vector3 Target {
        get {
            // Each read returns a new random x within the middle half of the camera width, so
            // Target is not fixed between reads.
            return (new Vector3 (0, 0, 0))
                + new Vector3 (Random.Range (-CameraSize.width / 4f, CameraSize.width / 4f), 0, 0);
        }
    }

    protected override void UpdateAngle ()
    {
        //向きを計算する
        var diff = transform.position - Target;
        float fYAngle = 0;
        var fXAngle = Vector3.Angle (diff, new Vector3 (0, 10, 0));
        if (transform.position.x > Target.x) {
            fYAngle = 180 - fXAngle;
        } else {
            fYAngle = 180 + fXAngle;
        }
        // Moves the current z angle a fraction RealSpeed * 0.01 of the way toward the aim angle
        // per call.
        transform.eulerAngles = new Vector3 (0, 0, Mathf.LerpAngle (transform.eulerAngles.z, fYAngle, RealSpeed * 0.01f));

    }
}
