/*
 * Keeps the game's saved settings as static properties, each one reading or writing a single
 * PlayerPrefs key and returning a default while that key has never been set. Nothing is cached
 * here, so every get reads PlayerPrefs anew, and a value set by one script is seen at once by any
 * other script that reads the same property.
 */
using UnityEngine;

public class LocalVariable 
{
	public static int BestScore
	{
		get
		{
			return PlayerPrefs.GetInt("BestScore", 0);
		}
		set
		{
			PlayerPrefs.SetInt("BestScore", value);
		}
	}
	//isim
	public static string PlayerName
	{
		get
		{
			return PlayerPrefs.GetString("PlayerName", string.Empty);
		}
		set
		{
		 PlayerPrefs.SetString("PlayerName", value);
		}
	}
	//Main Coin
	public static int MainCoin
	{
		get
		{
			// The key is "Coin", not the property name, and a fresh install starts with 100 gold.
			return PlayerPrefs.GetInt("Coin", 100);
		}
		set
		{
		 PlayerPrefs.SetInt("Coin", value);
		}
	}
	//CurrentPlayer
	public static int CurrentPlayer
	{
		get
		{
			// Defaults to ship 1. PlayerHealth maps values 1 to 4 to its health, time and strength
			// limits.
			return PlayerPrefs.GetInt("CurrentPlayer", 1);
		}
		set
		{
		 PlayerPrefs.SetInt("CurrentPlayer", value);
		}
	}
	//StartPlayer
	public static int StartPlayer
	{
		get
		{
			return PlayerPrefs.GetInt("StartPlayer", 1);
		}
		set
		{
		 PlayerPrefs.SetInt("StartPlayer", value);
		}
	}
	//Player 1
	public static int Player1Buying
	{
		get
		{
			// Read as a flag: MainGoldText compares each of these four values with 1 to pick its
			// store reward.
			return PlayerPrefs.GetInt("Player1Buying",0);
		}
		set
		{
		 PlayerPrefs.SetInt("Player1Buying", value);
		}
	}
	//Player 2
	public static int Player2Buying
	{
		get
		{
			return PlayerPrefs.GetInt("Player2Buying",0);
		}
		set
		{
		 PlayerPrefs.SetInt("Player2Buying", value);
		}
	}
	//Player 3
	public static int Player3Buying
	{
		get
		{
			return PlayerPrefs.GetInt("Player3Buying",0);
		}
		set
		{
		 PlayerPrefs.SetInt("Player3Buying", value);
		}
	}
	//Player 4
	public static int Player4Buying
	{
		get
		{
			return PlayerPrefs.GetInt("Player4Buying",0);
		}
		set
		{
		 PlayerPrefs.SetInt("Player4Buying", value);
		}
	}
	
	//İSTATİK VARİABLE
	
	//Son Açılan MAP
	public static int LastMapNo
	{
		get
		{
			return PlayerPrefs.GetInt("LastMapNo",1);
		}
		set
		{
		 PlayerPrefs.SetInt("LastMapNo", value);
		}
	}
	
	//Seçili Olan Map
	public static int CurrentMapNo{
		get
		{
			return PlayerPrefs.GetInt("CurrentMapNo",1);
		}
		set
		{
		 PlayerPrefs.SetInt("CurrentMapNo", value);
		}
	}
	
	//İnternal
	public static int InsternalAllow{
		get
		{
			return PlayerPrefs.GetInt("InsternalAllow",0);
		}
		set
		{
		 PlayerPrefs.SetInt("InsternalAllow", value);
		}
	}
	
	
	//Tutorial
	public static int Tutorial{
		get
		{
			return PlayerPrefs.GetInt("Tutorial", 0);
		}
		set
		{
		 PlayerPrefs.SetInt("Tutorial", value);
		}
	}
	
	//Store
	public static int PlayStore
	{
		get
		{
			// Stays 0 until MainGoldText's store button first runs, which sets it to 1 so its
			// reward is paid only once.
			return PlayerPrefs.GetInt("PlayStore", 0);
		}
		set
		{
		 PlayerPrefs.SetInt("PlayStore", value);
		}
	}
}
