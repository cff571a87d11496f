/*
 * Base mover for bullets. Once Setup has run, it drives the Rigidbody2D each frame along the
 * transform's facing and lets subclasses steer through StartAngle and UpdateAngle. It destroys the
 * object once it leaves a margin around the camera view.
 */
using UnityEngine;
[RequireComponent(typeof(Rigidbody2D))]
public class BulletMove : MonoBehaviour {
	bool initialized;
	protected float Speed;
	public float SpeedPercent=1;
	protected float RealSpeed{get{return Speed*SpeedPercent;}}
	float defaultY;
	protected float DeltaY{get{return Mathf.Abs(transform.position.y-defaultY);}}
	void Start () {
		StartAngle();

	}
	public void Setup(float _speed)
	{
		// DeltaY measures vertical travel from this point; the turning subclasses read it.
		defaultY=transform.position.y;
		Speed=_speed;
		initialized=true;
	}
	float antiC=0;

	void Update () {
		if(!initialized)return;
		// Adding 90 makes z=0 point along +y: cos 90° is 0 and sin 90° is 1, giving (0,
		// RealSpeed). With z=180 the bullet moves down.
		Vector2 wVelocity=new Vector2(Mathf.Cos(Mathf.Deg2Rad*(transform.eulerAngles.z+90)),Mathf.Sin(Mathf.Deg2Rad*(transform.eulerAngles.z+90)))*RealSpeed;
		GetComponent<Rigidbody2D>().velocity=wVelocity;
		// antiC sums the rotation so far. After a full 360° in either direction, steering stops
		// and the spin is zeroed every frame.
		antiC+=GetComponent<Rigidbody2D>().angularVelocity*Time.deltaTime;
		if(Mathf.Abs(antiC)<360)UpdateAngle();
		else GetComponent<Rigidbody2D>().angularVelocity=0;


		// The 1.3 factor scales edge coordinates: with the camera at x=0 and right=10, removal
		// happens past x=13.
		if(transform.position.x>CameraSize.right*1.3f || transform.position.x<CameraSize.left*1.3f
		   || transform.position.y>CameraSize.top*1.3f || transform.position.y<CameraSize.bottom*1.3f)Destroy(gameObject);
	}
	protected virtual void StartAngle()
	{
	}
	protected virtual void UpdateAngle()
	{
	}
}
