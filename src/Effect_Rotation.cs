/*
 * Spins about z by Speed degrees per frame, so the rate follows frame rate.
 */
using UnityEngine;

public class Effect_Rotation : MonoBehaviour {
	public float Speed;
	float Aci;
	void Start () {
	Aci=0;
	}
	void Update () {
		Aci+=Speed;
		transform.eulerAngles=new Vector3(0,0,Aci);
	}
}
