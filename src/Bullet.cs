/*
 * Gives a bullet its damage through Setup. When its trigger touches an object whose tag is in
 * Targets, it damages that object, spawns explosion and sound objects, adds the damage to the
 * player's Strength and destroys itself.
 */
using UnityEngine;
public class Bullet : MonoBehaviour {
	const float BulletSpeed=15f;
	bool initialized;
	protected GameObject PlayerGameObject{get{return GameObject.FindGameObjectWithTag("Player");}}
	public string[] Targets;
	public GameObject ExplodePrefab;
	public GameObject ExplodeSound;
	float dame;
	void Start () {
	}
	void Update()
	{
		Time.timeScale=UIBTNPauseGame.Paused;
	}
	public void Setup(float _dame)
	{
		dame=_dame;
		initialized=true;
	}
	void OnTriggerEnter2D(Collider2D coll)
	{
		// Contacts before Setup are ignored.
		if(!initialized)return;
			foreach(var t in Targets)
			{
				if(coll.tag==t )
				{
					coll.gameObject.SendMessage("TakeDame",dame);
					ExplodeBullet();
				}
			}
	}
	void ExplodeBullet()
	{
		Instantiate(ExplodePrefab, transform.position, Quaternion.identity);
		Instantiate(ExplodeSound, transform.position, Quaternion.identity);
		// The cast truncates, so a dame of 2.7 adds 2 to Strength.
		PlayerGameObject.GetComponent<PlayerHealth>().Strength+=(int)dame;
		Destroy(gameObject);
	}
}
