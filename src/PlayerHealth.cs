/*
 * Tracks the player's lives (Health) and a draining energy value (Strength), and redraws their
 * bars and numbers each frame through objects found by name. Start sets per-ship limits from
 * LocalVariable.CurrentPlayer, starts the drain and calls Respaw. Losing a life or running out of
 * Strength calls Explode, which hides the ship, turns off its parts and moves it to DeadPosition.
 * Respaw then shows the ship again three seconds later behind a shield that blocks life loss for
 * ProtectTime seconds. When Health reaches zero, GameManager.GameOver runs instead of a respawn.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealth : MonoBehaviour {
	
	/// <summary>
	/// Static, so the limit that Start sets for the chosen ship is shared by every instance. The
	/// Health setter clamps to it.
	/// </summary>
	public static int HealtMaxBar = 5;
	public Transform DeadPosition;
	public ParticleSystem ProtectionPrefab;
	public float ProtectTime = 3;
	public string[] ListEnemyTag;
	public GameObject Explosion;
    public GameObject SoundExplode;
    public Text TextHealth;
	public Text TextStrength;
	
	private int _health = 3;
	private int TimeMaxBar;
	private int _strength;
	private int _maxStrength;
	private int EskiHealth;
	private float AlfaH;
	private float defs; 
	
	private bool protecting;
	
	private GameObject HealthDeger{get{return GameObject.Find("HealthProgText");}}
	private GameObject HealthText{get{return GameObject.Find("HealthProgAdiText");}}
	private GameObject HealthBar{get{return GameObject.Find("HealthProgUst");}}
	private GameObject TimeDeger{get{return GameObject.Find("TimeProgText");}}
	private GameObject TimeBar{get{return GameObject.Find("TimeProgUst");}}
	
	public int Health
	{
		get
		{
			return _health;
		}
		set
		{
			// While shielded, the value is stored as given, with no clamp and no explosion.
			// OnTriggerEnter2D and DescreaseStrength also skip shielded frames.
			if(!protecting)
			{
				// egr u an kacın(value) mevcut cannımızdan (_health) küçükse
				if(value < _health)
				{
					Explode();
					
					if(value >0)
					{
						Invoke("Respaw",3);
					}
					else
					{
						GameManager.Instance.GameOver();
					}
				}
				// Example: with HealtMaxBar 10 and Health 3, setting 2 explodes the ship and
				// schedules Respaw. Setting 14 stores 10.
				_health = Mathf.Clamp(value,0,HealtMaxBar);
			}
			else
			{
				_health = value; //=> korunma durumunda bir can artışı
			}	
		}
	}
	
	public int Strength
	{
		get
		{
		 // A _maxStrength of 0 means it has not been set yet. The first read fills it for the
		 // current ship and starts Strength full, for example at 70 for ship 2.
		 if (_maxStrength == 0) {
			if(LocalVariable.CurrentPlayer==1)
			{
				_maxStrength = 50;
			}else if(LocalVariable.CurrentPlayer==2)
			{
				_maxStrength = 70;
			}else if(LocalVariable.CurrentPlayer==3)
			{
				_maxStrength = 100;
			} else if(LocalVariable.CurrentPlayer==4)
			{
				_maxStrength = 150;
			}
			
			return _strength = _maxStrength;
		 }
		 return _strength;
		}
		set
		{
		if(LocalVariable.CurrentPlayer==1)
			{
				_maxStrength = 50;
			}else if(LocalVariable.CurrentPlayer==2)
			{
				_maxStrength = 70;
			}else if(LocalVariable.CurrentPlayer==3)
			{
				_maxStrength = 100;
			} else if(LocalVariable.CurrentPlayer==4)
			{
				_maxStrength = 150;
			}
			_strength = Mathf.Clamp(value,0,_maxStrength);
			// Once Strength reaches 0 the ship explodes. Explode refills Strength to the maximum,
			// and Respaw follows 3 seconds later.
			if(Strength <= 0)
			{
				Explode();
				Invoke("Respaw",3);
			}
		}
	}
	
	

	// Use this for initialization
	void Start () 
	{
		if(LocalVariable.CurrentPlayer==1)
		{
			 HealtMaxBar = 10;
			 _health = 3;
			 TimeMaxBar = 50;
		}else if(LocalVariable.CurrentPlayer==2)
		{
			 HealtMaxBar = 15;
			 _health = 5;
			 TimeMaxBar = 70;
		}else if(LocalVariable.CurrentPlayer==3)
		{
			 HealtMaxBar = 20;
			 _health = 8;
			 TimeMaxBar = 100;
		} else if(LocalVariable.CurrentPlayer==4)
		{
			 HealtMaxBar = 25;
			 _health = 12;
			 TimeMaxBar = 150;
		}
		
		// Drains one Strength every 0.75 s after a 1 s start, so ship 1's 50 lasts about 38 s of
		// visible, unshielded play.
		InvokeRepeating("DescreaseStrength",1,.75f);
		// Keeps the shield's particle size so TurnOnProtect can restore it after TurnOffProtect
		// sets it to 0.
		defs = ProtectionPrefab.startSize;
		Respaw();
		EskiHealth = Health;
	}

	// Update is called once per frame
	void Update () 
	{
		if(EskiHealth != Health)
		{
		 HealthText.GetComponent<Text>().color = new Color(255,255,255,0);
		 EskiHealth = Health;
		}
		AlfaH = HealthText.GetComponent<Text>().color.a;
		// * Fade Out/In
		if(AlfaH < 255)
		{
		 AlfaH += 0.012f;
		 HealthText.GetComponent<Text>().color = new Color(255,255,255,AlfaH);
		}
		
		HealthDeger.GetComponent<Text>().text = Health.ToString();
		// Health 3 out of 10 fills 0.3 of the bar. The float cast keeps integer division from
		// giving 0.
		HealthBar.GetComponent<Image>().fillAmount = Health/(float)HealtMaxBar;
		TimeDeger.GetComponent<Text>().text = Strength.ToString();
		TimeBar.GetComponent<Image>().fillAmount = Strength/(float)TimeMaxBar;
		
	}
	
	//Colled
	void OnTriggerEnter2D(Collider2D coll)
	{
		if(System.Array.IndexOf(ListEnemyTag, coll.tag) != -1
		   && !protecting)
		{
			Health--;
			// The enemy is told, through its TakeDame method, to take 20 damage.
			coll.gameObject.SendMessage("TakeDame",20);
		}
	}
	
	//Dame....
	public void TakeDame(int dame)
	{
	   Health-=dame;
	}
	
	//Strength
	public void StrengthSetZero()
	{
		Strength = _maxStrength;
	}
	
	
	void Explode()
	{
	    Strength = _maxStrength;
	    SetupPlayer(false);

	    Instantiate(SoundExplode, transform.position, Quaternion.identity);
        Instantiate(Explosion, transform.position, Quaternion.identity);
	    transform.position = DeadPosition.position;
	}	
	
	void Respaw()
	{
		SetupPlayer(true);
		TurnOnProtect();
		Invoke("TurnOffProtect", ProtectTime);
	}
	
	void SetupPlayer(bool status)
	{
	    GetComponent<Renderer>().enabled = status;
		GetComponent<PolygonCollider2D>().enabled = status;
		GetComponent<PlayerMove>().enabled = status;
		GetComponent<PlayerShot>().enabled = status;
	}
	
	void TurnOnProtect()
	{
		protecting = true;
		ProtectionPrefab.startSize = defs;
	}
	
	void TurnOffProtect()
	{
		protecting = false;
		ProtectionPrefab.startSize = 0;
	}
	
	//Dec Str
	void DescreaseStrength()
	{
		if(GetComponent<Renderer>().enabled && !protecting)
		{
			Strength--;
		}
	}
}
