/*
 * Holds a player's name and score, and ToString returns them as JSON through Unity's JsonUtility.
 */
using UnityEngine;

[System.Serializable]
public class PlayerProfile 
{
	public string name;
	public int score;
	
	public PlayerProfile(string name,int score)
	{
	 this.name = name;
	 this.score = score;
	}
	
	public override string ToString()
	{
	return JsonUtility.ToJson (this);
	}
}
