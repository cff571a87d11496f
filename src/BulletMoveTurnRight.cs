/*
 * Like the left-turning mover, but the angular velocity is negative, so it turns clockwise after
 * 0.6 camera heights of vertical travel.
 */
using UnityEngine;

public class BulletMoveTurnRight : BulletMove {
	const float LengthAngel=180;
	bool NeedRotate{get{return DeltaY>0.6f*CameraSize.height;}}
	protected float vAngle{get{return RealSpeed*LengthAngel*0.4f;}}
	protected override void UpdateAngle()
	{
		if(NeedRotate)GetComponent<Rigidbody2D>().angularVelocity=-vAngle;
		else GetComponent<Rigidbody2D>().angularVelocity=0;
	}

}
