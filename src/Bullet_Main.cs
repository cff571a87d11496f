/*
 * Player bullet whose look is chosen at Start: PlayerSetToData.PlayerLevel 1–4 picks the B, Y, G
 * or R sprite set, and PlayerShot.BulletCesidi 1–6 picks the shape and its scale. A trigger
 * PolygonCollider2D is added after the sprite is set. After Setup, a hit on a target-tagged object
 * drawn in the Enemy sorting layer sends TakeDame, spawns explosion effects, resets the player's
 * Strength and destroys the bullet.
 */
using UnityEngine;


public class Bullet_Main : MonoBehaviour {
	const float BulletSpeed=15f;
	/// <summary>
	/// Four prefixed sets of the same six shapes; Start reads one set and one shape.
	/// </summary>
	public Sprite B_BigLaser,B_MiniLaser,B_Dot,B_Flame,B_Plus,B_Star,
	Y_BigLaser,Y_MiniLaser,Y_Dot,Y_Flame,Y_Plus,Y_Star,
	
	G_BigLaser,G_MiniLaser,G_Dot,G_Flame,G_Plus,G_Star,
	
	R_BigLaser,R_MiniLaser,R_Dot,R_Flame,R_Plus,R_Star;
	bool initialized;
	protected GameObject PlayerGameObject{get{return GameObject.FindGameObjectWithTag("Player");}}
	public string[] Targets;
	public GameObject ExplodePrefab;
	public GameObject ExplodeSound;
	float dame;
	void Start () {

		// A level outside 1–4, or a BulletCesidi outside 1–6, leaves the prefab's own sprite and
		// scale in place.
		if(PlayerSetToData.PlayerLevel==1)
		{
			if(PlayerShot.BulletCesidi==1)
			{
				(GetComponent<SpriteRenderer>()).sprite=B_Dot;
				// Scale depends only on the shape, never on the level: Dot is always 1.85 by 1.85,
				// Star always 4.2 by 4.2.
				gameObject.transform.localScale=new Vector3(1.85f,1.85f,0f);
			}
			else if(PlayerShot.BulletCesidi==2)
			{
				(GetComponent<SpriteRenderer>()).sprite=B_Flame;
				gameObject.transform.localScale=new Vector3(2.5f,3f,0f);
			}
			else if(PlayerShot.BulletCesidi==3)
			{
				(GetComponent<SpriteRenderer>()).sprite=B_MiniLaser;
				gameObject.transform.localScale=new Vector3(1.4f,2.5f,0f);
			}
			else if(PlayerShot.BulletCesidi==4)
			{
				(GetComponent<SpriteRenderer>()).sprite=B_BigLaser;
				gameObject.transform.localScale=new Vector3(1.2f,1.5f,0f);
			}
			else if(PlayerShot.BulletCesidi==5)
			{
				(GetComponent<SpriteRenderer>()).sprite=B_Plus;
				gameObject.transform.localScale=new Vector3(3f,3f,0f);
			}
			else if(PlayerShot.BulletCesidi==6)
			{
				(GetComponent<SpriteRenderer>()).sprite=B_Star;
				gameObject.transform.localScale=new Vector3(4.2f,4.2f,0f);
			}
		}
		else if(PlayerSetToData.PlayerLevel==2)
		{
			// Level 2 repeats the level-1 mapping with the Y sprites.
			if(PlayerShot.BulletCesidi==1)
			{
				(GetComponent<SpriteRenderer>()).sprite=Y_Dot;
				gameObject.transform.localScale=new Vector3(1.85f,1.85f,0f);
			}
			else if(PlayerShot.BulletCesidi==2)
			{
				(GetComponent<SpriteRenderer>()).sprite=Y_Flame;
				gameObject.transform.localScale=new Vector3(2.5f,3f,0f);
			}
			else if(PlayerShot.BulletCesidi==3)
			{
				(GetComponent<SpriteRenderer>()).sprite=Y_MiniLaser;
				gameObject.transform.localScale=new Vector3(1.4f,2.5f,0f);
			}
			else if(PlayerShot.BulletCesidi==4)
			{
				(GetComponent<SpriteRenderer>()).sprite=Y_BigLaser;
				gameObject.transform.localScale=new Vector3(1.2f,1.5f,0f);
			}
			else if(PlayerShot.BulletCesidi==5)
			{
				(GetComponent<SpriteRenderer>()).sprite=Y_Plus;
				gameObject.transform.localScale=new Vector3(3f,3f,0f);
			}
			else if(PlayerShot.BulletCesidi==6)
			{
				(GetComponent<SpriteRenderer>()).sprite=Y_Star;
				gameObject.transform.localScale=new Vector3(4.2f,4.2f,0f);
			}
		}
		else if(PlayerSetToData.PlayerLevel==3)
		{
			// Level 3 uses the G sprites with the same scales.
			if(PlayerShot.BulletCesidi==1)
			{
				(GetComponent<SpriteRenderer>()).sprite=G_Dot;
				gameObject.transform.localScale=new Vector3(1.85f,1.85f,0f);
			}
			else if(PlayerShot.BulletCesidi==2)
			{
				(GetComponent<SpriteRenderer>()).sprite=G_Flame;
				gameObject.transform.localScale=new Vector3(2.5f,3f,0f);
			}
			else if(PlayerShot.BulletCesidi==3)
			{
				(GetComponent<SpriteRenderer>()).sprite=G_MiniLaser;
				gameObject.transform.localScale=new Vector3(1.4f,2.5f,0f);
			}
			else if(PlayerShot.BulletCesidi==4)
			{
				(GetComponent<SpriteRenderer>()).sprite=G_BigLaser;
				gameObject.transform.localScale=new Vector3(1.2f,1.5f,0f);
			}
			else if(PlayerShot.BulletCesidi==5)
			{
				(GetComponent<SpriteRenderer>()).sprite=G_Plus;
				gameObject.transform.localScale=new Vector3(3f,3f,0f);
			}
			else if(PlayerShot.BulletCesidi==6)
			{
				(GetComponent<SpriteRenderer>()).sprite=G_Star;
				gameObject.transform.localScale=new Vector3(4.2f,4.2f,0f);
			}
		}
		else if(PlayerSetToData.PlayerLevel==4)
		{
			// Level 4 uses the R sprites with the same scales.
			if(PlayerShot.BulletCesidi==1)
			{
				(GetComponent<SpriteRenderer>()).sprite=R_Dot;
				gameObject.transform.localScale=new Vector3(1.85f,1.85f,0f);
			}
			else if(PlayerShot.BulletCesidi==2)
			{
				(GetComponent<SpriteRenderer>()).sprite=R_Flame;
				gameObject.transform.localScale=new Vector3(2.5f,3f,0f);
			}
			else if(PlayerShot.BulletCesidi==3)
			{
				(GetComponent<SpriteRenderer>()).sprite=R_MiniLaser;
				gameObject.transform.localScale=new Vector3(1.4f,2.5f,0f);
			}
			else if(PlayerShot.BulletCesidi==4)
			{
				(GetComponent<SpriteRenderer>()).sprite=R_BigLaser;
				gameObject.transform.localScale=new Vector3(1.2f,1.5f,0f);
			}
			else if(PlayerShot.BulletCesidi==5)
			{
				(GetComponent<SpriteRenderer>()).sprite=R_Plus;
				gameObject.transform.localScale=new Vector3(3f,3f,0f);
			}
			else if(PlayerShot.BulletCesidi==6)
			{
				(GetComponent<SpriteRenderer>()).sprite=R_Star;
				gameObject.transform.localScale=new Vector3(4.2f,4.2f,0f);
			}
		}


		// Added last so the generated outline follows the sprite chosen above. isTrigger routes
		// contacts to OnTriggerEnter2D.
		gameObject.AddComponent<PolygonCollider2D>().isTrigger=true;
	}
	void Update()
	{

		// Copies the pause value into the global time scale every frame.
		Time.timeScale=UIBTNPauseGame.Paused;
		
		// Keeps the collider a trigger; Start already adds it as one.
		if(!gameObject.GetComponent<PolygonCollider2D>().isTrigger)
		{
			gameObject.GetComponent<PolygonCollider2D>().isTrigger=true;
		}
	}
	public void Setup(float _dame)
	{
		// The bullet ignores all contacts until this has run.
		dame=_dame;
		initialized=true;

	}

	
	void OnTriggerEnter2D(Collider2D coll)
	{
		// Hits before Setup are ignored.
		if(!initialized)return;
		foreach(var t in Targets)
		{

			if(coll.tag==t)
			{
				
				// Besides the tag, the hit object's SpriteRenderer must be in the "Enemy" sorting
				// layer. A tagged object drawn in another layer is passed through without damage.
				if(coll.gameObject.GetComponent<SpriteRenderer>().sortingLayerName=="Enemy")
				{
					// SendMessage invokes TakeDame on each component of the hit object that
					// defines it.
					coll.gameObject.SendMessage("TakeDame",dame);
					ExplodeBullet();
				}
			}
		}
	}

	void ExplodeBullet()
	{
		Instantiate(ExplodePrefab, transform.position, Quaternion.identity);
		Instantiate(ExplodeSound, transform.position, Quaternion.identity);
		// Unlike Bullet, which adds its damage to Strength, this bullet resets Strength through
		// StrengthSetZero.
		PlayerGameObject.GetComponent<PlayerHealth>().StrengthSetZero();
		Destroy(gameObject);
	}
}
