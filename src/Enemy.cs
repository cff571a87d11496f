/*
 * Enemy health and death. Start sets health from GameManager's health scale, and TakeDame
 * subtracts damage. When health first reaches zero, the enemy adds its Score, spawns effects, may
 * drop a gift or an EnemyBoom, and destroys itself.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	public int HealthIncrease;
	public int HealthPercent;
	public int Score;
	[HideInInspector]
	public float Health;
	/// <summary>
	/// At t seconds since load, the chance is 1 in 5 + ⌊t^0.7⌋ − ⌊t^0.4⌋. At t=100 that is 5+25−6 =
	/// 24, so 1 in 24.
	/// </summary>
	bool HaveGift{get{return Random.Range(0,5+(int)Mathf.Pow(Time.timeSinceLevelLoad,0.7f)-(int)Mathf.Pow(Time.timeSinceLevelLoad,0.4f)) == 0;}}
	/// <summary>
	/// 1 in 4.
	/// </summary>
	bool HaveBoom{get{return Random.Range(0,4)==0;}}
	public GameObject SoundExplode;
	public GameObject Explosion;
	public int Count=5;
	public GameObject EnemyBoom;
	bool Exploded;
	void Start () {
		// For example, HealthIncrease 10, HealthPercent 2 and GameManager Health 5 give 20.
		Health=HealthIncrease+GameManager.Instance.Health*HealthPercent;
	}

	void Update()
	{
		Time.timeScale=UIBTNPauseGame.Paused;
		
	}

	public void TakeDame(int dame)
	{
		Health-=dame;
		// Explodes once: Destroy only takes effect after the frame, so later hits in the same frame
		// find it already exploded.
		if(Health<=0 && !Exploded)
			Explode();
	}
	void Explode()
	{
		Exploded=true;
		Instantiate(SoundExplode, transform.position, Quaternion.identity);
		Instantiate(Explosion, transform.position, Quaternion.identity);
		GameManager.Instance.Score+=Score;
		if(HaveGift)
		{
			GameManager.Instance.SpawGift(transform.position);
		}
		if(HaveBoom)
		{
			SpawBoom();
		}
		Destroy(gameObject);
	}
	void SpawBoom()
	{
		GameObject g = Instantiate(this.EnemyBoom, transform.position,transform.rotation) as GameObject;
		// With speed 0, the boom moves only by its prefab's SpeedIncrease.
		g.GetComponent<EnemyMove>().Setup(0);
	}
}
