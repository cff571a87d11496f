using UnityEngine;

public class MeteorEnemy : MonoBehaviour {
	
	public int Score;
	[HideInInspector]
	public float Health;
	public float ScaleMin, ScaleMax;
	public GameObject SoundExplode;
    public GameObject Explosion;
    public GameObject EnemyBoom;

    private float aralik1,aralik2,aralik3,aralik4;
	private float Scale;
	private bool Exploded;

	// Use this for initialization
	void Start () {
		Scale = Random.Range(ScaleMin,ScaleMax);
		this.gameObject.transform.localScale = new Vector3(Scale,Scale,1);
		this.gameObject.AddComponent<PolygonCollider2D>().isTrigger = true;
		
		// Splits the scale range into quarters; e.g. min 1, max 2 gives thresholds 1.25, 1.5,
		// 1.75, 2, so bigger meteors get 1 to 4 health.
		aralik1 = (ScaleMax-ScaleMin)/4 + ScaleMin;
		aralik2 = (ScaleMax-ScaleMin)/2 + ScaleMin;
		aralik3 = (ScaleMax-ScaleMin)*3/4 + ScaleMin;
		aralik4 = (ScaleMax-ScaleMin)+ScaleMin;
		 
		if(Scale < aralik1){Health = 1;}
		else if(Scale < aralik2){Health = 2;}
		else if(Scale < aralik3){Health = 3;}
		else if(Scale < aralik4){Health = 4;}
	}
	
	// Update is called once per frame
	void Update () {
        // Every meteor writes the global time scale each frame from the pause flag.
        Time.timeScale = UIBTNPauseGame.Paused;
        if (this.gameObject.GetComponent<PolygonCollider2D>().isTrigger == false) {
			this.gameObject.GetComponent<PolygonCollider2D>().isTrigger = true;
		}
	}
	public void TakeDame(float _temp)
	{
		Health--;
		
		// Explodes once, though later hits in the same frame still reach it.
		if(Health <= 0 && !Exploded)
		{
			Explode();
		}
		
		// Each hit shrinks by 85% of a quarter range; dropping below ScaleMin clamps to 80% of
		// ScaleMin.
		Scale-=((ScaleMax-ScaleMin)/4)*0.85f;
		if(Scale < ScaleMin)
		 {
		  Scale = ScaleMin*0.8f;
		 }
		this.gameObject.transform.localScale = new Vector3(Scale,Scale,1);
		// The polygon collider is rebuilt so its shape matches the new scale, as a trigger at once:
		// the old one is only destroyed after the frame, so Update would find that one.
		Destroy(GetComponent<PolygonCollider2D>());
		this.gameObject.AddComponent<PolygonCollider2D>().isTrigger = true;
	}
	
	void Explode()
	{
        Exploded = true;
        Instantiate(SoundExplode, transform.position, Quaternion.identity);
        Instantiate(Explosion, transform.position, Quaternion.identity);
        GameManager.Instance.Score += Score;

        // Round-robin counter shared across meteors: one gift spawns for every three explosions.
        if (GameManager.GiftSira == 0) {
            GameManager.GiftSira = 1;
            GameManager.Instance.SpawGift(this.transform.position);
        } else if (GameManager.GiftSira == 1) {
            GameManager.GiftSira = 2;
        } else {
            GameManager.GiftSira = 0;
        }
        
        Destroy(this.gameObject);
    }
	
	
	void SpawBoom()
	{
	  GameObject TmpPrefab = Instantiate(EnemyBoom,transform.position, transform.rotation) as GameObject;
	  TmpPrefab.gameObject.GetComponent<EnemyMove>().Setup(0);

	}
}
