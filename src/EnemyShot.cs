/*
 * Repeatedly spawns EnemyBoomPrefab at the enemy's position and calls Setup(0) on its EnemyMove.
 */
using UnityEngine;

public class EnemyShot : MonoBehaviour {
    public GameObject EnemyBoomPrefab;
    public float DeltaTimeShot;

    private void Start() {
        // The random first delay staggers enemies, and DeltaTimeShot sets the period. Shot is
        // called by name, so renaming it breaks this call.
        InvokeRepeating("Shot", Random.Range(0, DeltaTimeShot), DeltaTimeShot);
    }

    private void Update() {
    }

    private void Shot() {
        var enemyObject = Instantiate (EnemyBoomPrefab, transform.position, Quaternion.identity) as GameObject;
        enemyObject.GetComponent<EnemyMove>().Setup(0);
    }
}
