/*
 * Base enemy mover, run like BulletMove. Speed is Speed×SpeedPercent plus a flat SpeedIncrease,
 * and nothing tracks vertical travel. Subclasses steer through StartAngle and UpdateAngle.
 */
using UnityEngine;
[RequireComponent(typeof(Rigidbody2D))]
public class EnemyMove : MonoBehaviour {
	bool initialized;
	protected float Speed;
	public float SpeedIncrease;
	public float SpeedPercent=1;
	/// <summary>
	/// Speed 4, SpeedPercent 0.5 and SpeedIncrease 1 give 3; with Speed 0, only SpeedIncrease
	/// remains.
	/// </summary>
	protected float RealSpeed{get{return Speed*SpeedPercent+SpeedIncrease;}}
	float antiC=0;
	void Start () {
		StartAngle();
		
	}
	
	public void Setup(float _speed)
	{
		Speed=_speed;
		
		initialized=true;
	}
	
	
	void Update () {
		if(!initialized)return;
		
		Vector2 wVelocity=new Vector2(Mathf.Cos(Mathf.Deg2Rad*(transform.eulerAngles.z+90)),Mathf.Sin(Mathf.Deg2Rad*(transform.eulerAngles.z+90)))*RealSpeed;
		GetComponent<Rigidbody2D>().velocity=wVelocity;
		// After 360° of total turning either way, steering stops and the spin is zeroed every
		// frame.
		antiC+=GetComponent<Rigidbody2D>().angularVelocity*Time.deltaTime;
		if(Mathf.Abs(antiC)<360)UpdateAngle();
		else GetComponent<Rigidbody2D>().angularVelocity=0;
		
		// Removed once past 1.3 times any camera edge coordinate.
		if(transform.position.x>CameraSize.right*1.3f || transform.position.x<CameraSize.left*1.3f
		   || transform.position.y>CameraSize.top*1.3f || transform.position.y<CameraSize.bottom*1.3f)Destroy(gameObject);
	}
	
	protected virtual void StartAngle()
	{}
	protected virtual void UpdateAngle()
	{}
}
