/*
 * Scales the smoke's start size as a fraction of its initial value, and starts hidden at 0.
 */
using UnityEngine;

public class Smoke : MonoBehaviour {

    public ParticleSystem SmokePS;

    private float ss;

	void Start () {
        ss = SmokePS.startSize;
        SetSmoke(0);
	}
	
	void Update () {
	
	}
   
   public void SetSmoke(float percent)
    {
        SmokePS.startSize = ss*percent;
    }
}
