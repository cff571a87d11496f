using UnityEngine;

public class PlanetRotation : MonoBehaviour {
	
	public float Speed;
	
	// Use this for initialization
	void Start () 
	{
		// Inspector value is scaled down 1000 times, so 5 becomes 0.005 per frame.
		Speed = Speed/1000;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Rotates only while the time scale flag is 1, that is, not paused.
		if(UIBTNPauseGame.Paused == 1)
		 {
			// Turns by a fixed 2 × Speed radians a frame, the turn that adding Speed to the rotation's
			// z gives from rest.
			this.gameObject.transform.eulerAngles = new Vector3 (0,0,this.gameObject.transform.eulerAngles.z + Speed*2*Mathf.Rad2Deg);
		 }
	}
}
