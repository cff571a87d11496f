/*
 * Gives the enemy a random starting z rotation between 0 and 359 degrees.
 */
using UnityEngine;

public class EnemyMoveStartRandom : EnemyMove {
    private float algle {
        get { return Random.Range(0f, 359f); }
    }

    protected override void StartAngle()
    {
        transform.eulerAngles = new Vector3(0, 0, algle);
    }
}
