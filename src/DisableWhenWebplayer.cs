/*
 * Both methods are empty, so attaching this component has no effect.
 */
using UnityEngine;

public class DisableWhenWebplayer : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
