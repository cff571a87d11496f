/*
 * Overrides UpdateAngle with an empty body, so this class never steers the enemy's rotation.
 */
using UnityEngine;

public class EnemyMoveNormal : EnemyMove {
    protected override void UpdateAngle() {
    }
}
