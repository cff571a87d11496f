/*
 * Flies straight until vertical travel since Setup exceeds 0.6 camera heights, then turns
 * counterclockwise at a speed-based rate.
 */
using UnityEngine;

public class BulletMoveTurnLeft : BulletMove {
	const float LengthAngel=180;
	bool NeedRotate{get{return DeltaY>0.6f*CameraSize.height;}}
	/// <summary>
	/// For example, RealSpeed 5 gives 5*180*0.4 = 360°/s.
	/// </summary>
	protected float vAngle{get{return RealSpeed*LengthAngel*0.4f;}}
	protected override void StartAngle()
	{
	}
	protected override void UpdateAngle()
	{
		if(NeedRotate)GetComponent<Rigidbody2D>().angularVelocity=vAngle;
		else GetComponent<Rigidbody2D>().angularVelocity=0;
	}
}
