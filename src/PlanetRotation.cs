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
			// Writes raw quaternion components without normalising, so the rotation drifts rather
			// than turning at a fixed angle.
			this.gameObject.transform.rotation = new Quaternion (0,0,this.gameObject.transform.rotation.z + Speed,this.gameObject.transform.rotation.w);
		 }
	}
}
