using UnityEngine;

public class PlayerSetToData : MonoBehaviour {
	
	public Sprite Player1, Player2, Player3, Player4;
	
	public static int PlayerLevel;
	private int CurrentLevel;
	
	/// <summary>
	/// Damage multiplier by ship level: 1, 1.5, 2 and 3 for levels 1 to 4.
	/// </summary>
	public static float DamegeLevelGain;
	
	// Use this for initialization
	void Start () {
		PlayerLevel = LocalVariable.StartPlayer;
	}
	
	// Update is called once per frame
	void Update () {
  	// CurrentLevel starts at 0, so the first frame always applies the level chosen in Start.
  	if(PlayerLevel != CurrentLevel)
	{
		if(PlayerLevel == 1)
		 {
			GetComponent<SpriteRenderer>().sprite = Player1;
			gameObject.transform.localScale = new Vector3(1f,1f,1f);
			DamegeLevelGain = 1f;
		 }
		else if(PlayerLevel ==2)
		 {
			GetComponent<SpriteRenderer>().sprite = Player2;
			gameObject.transform.localScale = new Vector3(1f,1f,1f);
			DamegeLevelGain = 1.5f;
		 }
		else if(PlayerLevel ==3)
		 {
			GetComponent<SpriteRenderer>().sprite = Player3;
			gameObject.transform.localScale = new Vector3(1.2f,1.2f,1f);
			DamegeLevelGain = 2f;
		 }
		else if(PlayerLevel ==4)
		 {
			GetComponent<SpriteRenderer>().sprite = Player4;
			gameObject.transform.localScale = new Vector3(1f,1f,1f);
			DamegeLevelGain = 3f;
		 }
		// The sprite changes shape, so the collider is rebuilt to fit it, as a trigger at once: the
		// old one is only destroyed after the frame, so the check below would find that one.
		Destroy(GetComponent<PolygonCollider2D>());
		this.gameObject.AddComponent<PolygonCollider2D>().isTrigger = true;
		 // ? Carpışma hatasından dolayı 
			
		CurrentLevel = PlayerLevel;
	}
	
	
		
	// Keeps the collider a trigger.
	if(gameObject.GetComponent<PolygonCollider2D>().isTrigger == false)
	{
		gameObject.GetComponent<PolygonCollider2D>().isTrigger = true;
	}
	}
}
