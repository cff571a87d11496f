/*
 * Points the enemy at the player once, when it starts, snapping instead of interpolating. It falls
 * back to the origin when there is no Player-tagged object or its renderer is disabled.
 */
using UnityEngine;

public class EnemyMoveStartFollow : EnemyMove {
    private Vector3 Target
    {
        get
        {
            if (GameObject.FindGameObjectWithTag("Player") == null) {
                return Vector3.zero;
            }
            if (GameObject.FindGameObjectWithTag("Player").GetComponent<Renderer>().enabled == false) {
                return Vector3.zero;
            } else {
                return GameObject.FindGameObjectWithTag("Player").gameObject.transform.position;
            }
        }
    }

    protected override void StartAngle()
    {
        var diff = transform.position - Target;
        float fYAngle = 0;
        // The unsigned angle from world up is mirrored around 180 by side; a target directly below
        // gives 180.
        var fXAngle = Vector3.Angle(diff, new Vector3(0, 10, 0));
        if (transform.position.x > Target.x) {
            fYAngle = 180 - fXAngle;
        } else {
            fYAngle = 180 + fXAngle;
        }

        // Sets the angle outright, so the heading is fixed at spawn unless other code turns it.
        transform.eulerAngles = new Vector3(0, 0, fYAngle);
    }
}
