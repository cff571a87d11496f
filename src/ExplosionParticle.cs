/*
 * Destroys the explosion object once its ParticleSystem's duration has passed.
 */
using UnityEngine;

public class ExplosionParticle : MonoBehaviour {
    private void Start() {
        Invoke("Disappear", GetComponent<ParticleSystem>().duration);
    }

    private void Update() {
    }

    private void Disappear() {
        Destroy(gameObject);
    }
}
