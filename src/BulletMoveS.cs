/*
 * Weaves the bullet between about ±30° by flipping the angular velocity, at a rate that grows with
 * speed.
 */
using UnityEngine;

public class BulletMoveS : BulletMove {
	/// <summary>
	/// For example, RealSpeed 3 gives 70°/s.
	/// </summary>
	protected float vAngle{get{return 70*RealSpeed/3;}}
	protected float zAngle
	{
		get{
			float a=transform.eulerAngles.z;
			// Maps 0..360 to -180..180, so 350 reads as -10.
			if(a>180)a=a-360;
			return a;
		}
	}
	protected override void StartAngle()
	{
		// Starts turning back toward 0; at exactly 0 the side is random.
		if(zAngle>0)
			GetComponent<Rigidbody2D>().angularVelocity=-vAngle;
		else if(zAngle<0)
			GetComponent<Rigidbody2D>().angularVelocity=vAngle;
		else
			GetComponent<Rigidbody2D>().angularVelocity=(Random.Range(0,2)==0?1:-1)*vAngle;
	}
	protected override void UpdateAngle()
	{
		if(zAngle>30)
			GetComponent<Rigidbody2D>().angularVelocity=-vAngle;
		else if(zAngle<-30)
			GetComponent<Rigidbody2D>().angularVelocity=vAngle;
	}
}
