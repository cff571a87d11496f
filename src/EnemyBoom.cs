using UnityEngine;

public class EnemyBoom : MonoBehaviour 
{
	public float ScaleMin;
	public float ScaleMax;

	
	void Start () 
	{
		float Scale=Random.Range(ScaleMin,ScaleMax);
		gameObject.transform.localScale=new Vector3(Scale,Scale,1);
		gameObject.AddComponent<PolygonCollider2D>().isTrigger=true;

	}
	void Update () 
	{
		// Keeps the collider a trigger; Start already adds it as one.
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
