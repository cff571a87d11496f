/*
 * Turns the enemy gradually toward the Player-tagged object each update. With no such object it
 * aims at the origin, and while the player's renderer is disabled it aims at the top-centre of the
 * camera.
 */
using UnityEngine;

public class EnemyMoveFollow : EnemyMove {
    private Vector3 Target {
        get {
            if (GameObject.FindGameObjectWithTag ("Player") == null) {
                return Vector3.zero;
            }
            if (GameObject.FindGameObjectWithTag ("Player").GetComponent<Renderer> ().enabled == false) {
                return new Vector3 (0, CameraSize.top, 0);
            } else {
                return GameObject.FindGameObjectWithTag ("Player").gameObject.transform.position;
            }
        }
    }

    protected override void UpdateAngle ()
    {
        var diff = transform.position - Target;
        float fYAngle = 0;
        // The angle from world up is unsigned, so the x comparison picks the side. For example, a
        // target straight below makes diff point up, angle 0, and the aim is 180.
        var fXAngle = Vector3.Angle (diff, new Vector3 (0, 10, 0));
        if (transform.position.x > Target.x) {
            fYAngle = 180 - fXAngle;
        } else {
            fYAngle = 180 + fXAngle;
        }

        // Interpolates toward the aim by RealSpeed * 0.01 per call rather than snapping.
        transform.eulerAngles = new Vector3 (0, 0, Mathf.LerpAngle (transform.eulerAngles.z, fYAngle, RealSpeed * 0.01f));
    }
}
