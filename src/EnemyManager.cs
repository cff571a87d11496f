/*
 * Spawns enemies according to StageManager's stage. EnemySpaw starts a wave each deltaTimeSpaw
 * seconds until EnemyTurn waves have begun. DrainBoom drops boom enemies from the top while no
 * Enemy-tagged object exists. Bot1 spawns one bot. A wave is a chain of coroutines, each placing
 * the next enemy once the previous one has moved distance from the spawn point or is gone. Level
 * data is indexed by GameManager.Level − 1, so Level must lie between 1 and the array length.
 */
using UnityEngine;
using System.Collections;


/// <summary>
/// Per-level data; distance has one entry for each EnemyArray entry, matched by position.
/// </summary>
[System.Serializable]
public class EnemyLevelStruct
{
	public string name;
	public GameObject[] EnemyArray;
	public float[] distance;
	public float deltaTimeSpaw;
	public int EnemyTurn;
}
public class EnemyManager : MonoBehaviour {

	public EnemyLevelStruct[] ListEnemyForLevel;	

	public GameObject BoomEnemyPrefabs;
	public GameObject EnemyBot1;
	public static EnemyManager Instance;
	/// <summary>
	/// DrainBoom counts qualifying frames, and a boom comes every 21st, since MeteorTime must
	/// exceed 20.
	/// </summary>
	int MeteorTimeAim=20;
	int enemySira;
	int MeteorTime;
	public int TurnSpawn;
	/// <summary>
	/// Spacing for the enemy type picked most recently; a wave takes it when it starts and keeps it.
	/// </summary>
	float distance { get { return CurrentEnemyLevel.distance [enemySira]; } }

	float DeltaTimeSpaw { get { return CurrentEnemyLevel.deltaTimeSpaw; } }

	[HideInInspector]
	public bool Wait;
	bool SpawnBot;
	int BoomDrain;
	public int LevelMaxScore;
	public static int MaxScore;
	/// <summary>
	/// The first wave waits until 6 + deltaTimeSpaw seconds after load.
	/// </summary>
	float TimeSpawn=6;
	public int maxBoomDrain=100;
	/// <summary>
	/// Level 1 maps to index 0.
	/// </summary>
	int levelID{ get { return GameManager.Instance.Level - 1; } }

	public EnemyLevelStruct CurrentEnemyLevel{ get { return ListEnemyForLevel [levelID]; } }

	void Awake()
	{
		// Set in Awake so other components' Start can already use Instance.
		Instance=this;
	}
	void Start () 
	{
		MaxScore=LevelMaxScore;
		// One level per ListEnemyForLevel entry.
		GameManager.LevelMax=ListEnemyForLevel.Length;
	}
	
	void Update () 
	{
		StageProcess();
	}
	
	void StageProcess()
	{	
		
		switch (StageManager.Instance.stage)
		{
		case STAGE.EnemySpaw:
			// Wait pauses spawning, and TurnSpawn caps waves at the current level's EnemyTurn.
			if(Time.timeSinceLevelLoad>TimeSpawn+DeltaTimeSpaw && !Wait && TurnSpawn<CurrentEnemyLevel.EnemyTurn)
			{
				AutoSpawEnemy();
				TimeSpawn=Time.timeSinceLevelLoad;
			}
			
			break;
		case STAGE.DrainBoom:
			// A boom needs 0.2 s since the last one, Wait off, and no Enemy-tagged object. Frames
			// failing this don't count toward MeteorTime.
			if(Time.timeSinceLevelLoad>TimeSpawn+0.2f && !Wait && GameObject.FindGameObjectWithTag("Enemy")==null)
			{
				
				MeteorTime++;
				if(MeteorTime>MeteorTimeAim)
				{
					MeteorTime=0;
					// After maxBoomDrain booms, the next trigger posts a notification and advances
					// the stage instead.
					if(BoomDrain<maxBoomDrain)
					{
						SpawBoom(new Vector3(Random.Range(CameraSize.left,CameraSize.right),CameraSize.top));
						BoomDrain++;
						TimeSpawn=Time.timeSinceLevelLoad;
					}
					else
					{
						Notification.Instance.AddNotify("Big Alien",2f);
						StageManager.Instance.NextStage();
					}
					
				}
				
			}
			break;
		case STAGE.Bot1:
			// SpawnBot is only ever set to true, so one bot spawns per manager.
			if(!SpawnBot && !Wait)
			{
				
				// Placed within 0.9 of the edge coordinates on the top edge. The 180° rotation
				// makes EnemyMove head down.
				GameObject g = Instantiate(this.EnemyBot1, new Vector3(Random.Range(CameraSize.left*0.9f,CameraSize.right*0.9f),CameraSize.top,0),Quaternion.Euler(0,0,180)) as GameObject;
				g.GetComponent<EnemyMove>().Setup(0);
				SpawnBot=true;
			}
			// Keeps TimeSpawn current while not waiting, so the spawn timers count from the latest
			// frame.
			if(Time.timeSinceLevelLoad>TimeSpawn && !Wait)
			{
				TimeSpawn=Time.timeSinceLevelLoad;
			}
			break;
		default:
			break;
		}
	}
	
	void SpawBoom(Vector3 p)
	{
		GameObject g = Instantiate(BoomEnemyPrefabs, p,Quaternion.Euler(0,0,180)) as GameObject;
		g.GetComponent<EnemyMove>().Setup(0);
	}
	void AutoSpawEnemy()
	{
		// One wave in three also drops a gift at a random x on the top edge.
		if(Random.Range(0,3) == 0)
		{
			GameManager.Instance.SpawGift(new Vector3(Random.Range(CameraSize.left,CameraSize.right),CameraSize.top,0));
		}
		Vector3 spawPosition=new Vector3(Random.Range(CameraSize.left,CameraSize.right),CameraSize.top,0);
		
		int EnemyRandom=Random.Range(0,ListEnemyForLevel[levelID].EnemyArray.Length);
		// The distance property reads enemySira, so this must be set before distance is read
		// below.
		enemySira=EnemyRandom;
		GameObject enemy=CurrentEnemyLevel.EnemyArray[EnemyRandom];
		int cout=enemy.GetComponent<Enemy>().Count;
		// Under Warning, Count values other than 1 grow by half, truncated: 5 becomes 7.
		if(GameManager.Instance.Warning && enemy.GetComponent<Enemy>().Count!=1)
		{
			cout=(int)(cout*1.5f);
		}
		StartCoroutine(SpawEnemyAfterTime(cout, enemy, spawPosition, distance));
		TurnSpawn++;
		// The level advances when its last wave starts, not when its enemies are gone.
		if(TurnSpawn>=ListEnemyForLevel[levelID].EnemyTurn)
		{
			GameManager.Instance.IncreaseLevel();
		}
	}

	IEnumerator SpawEnemyAfterTime(int count,GameObject enemy,Vector3 spawPosition,float distance)
	{
		
		// Ends the chain; a Count of 0 spawns nothing.
		if(count<=0)
			yield break;
		GameObject g = Instantiate(enemy, spawPosition,Quaternion.Euler(0,0,180)) as GameObject;
		// Wave enemies get GameManager's speed; booms and the bot get 0.
		g.GetComponent<EnemyMove>().Setup(GameManager.Instance.Speed);
		while (true) 
		{
			// Checked every frame. If the enemy is destroyed before reaching the spacing, the next
			// one spawns at once.
			if(g==null ||  Vector3.Distance(g.transform.position,spawPosition) > distance)
			{
				// Each enemy starts a fresh coroutine for the rest of the wave, so a wave of count
				// enemies runs count coroutines in turn.
				StartCoroutine(SpawEnemyAfterTime(count-1,enemy,spawPosition,distance));
				yield break;
			}
			yield return null;
		}
		
	}
}
