using UnityEngine;

public class EnemyBoom : MonoBehaviour 
{
	public float ScaleMin;
	public float ScaleMax;

	
	void Start () 
	{
		float Scale=Random.Range(ScaleMin,ScaleMax);
		gameObject.transform.localScale=new Vector3(Scale,Scale,1);
		gameObject.AddComponent<PolygonCollider2D>();

	}
	void Update () 
	{
		// Turned into a trigger one frame after the collider is added.
		if(!gameObject.GetComponent<PolygonCollider2D>().isTrigger)
		{
			gameObject.GetComponent<PolygonCollider2D>().isTrigger=true;
		}
		
	}
	void Explode()
	{
		Destroy(gameObject);
	}
}
