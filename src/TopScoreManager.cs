using UnityEngine;

/// <summary>
/// The leaderboard: every submitted name and score, kept on the device through PlayerPrefs best
/// first, as LocalVariable keeps the rest of the saved data.
/// </summary>
public class TopScoreManager
{
	public static readonly TopScoreManager Instance = new TopScoreManager();

	public void SubmitScore(string name, int score, System.Action<bool> callback)
	{
		int count = PlayerPrefs.GetInt("TopScoreCount", 0);
		// Moves every lower score one row down; a tie keeps the older score above the new one.
		int row = count;
		while (row > 0 && PlayerPrefs.GetInt("TopScore" + (row - 1) + "Score") < score)
		{
			PlayerPrefs.SetString("TopScore" + row + "Name", PlayerPrefs.GetString("TopScore" + (row - 1) + "Name", string.Empty));
			PlayerPrefs.SetInt("TopScore" + row + "Score", PlayerPrefs.GetInt("TopScore" + (row - 1) + "Score"));
			row--;
		}
		PlayerPrefs.SetString("TopScore" + row + "Name", name);
		PlayerPrefs.SetInt("TopScore" + row + "Score", score);
		PlayerPrefs.SetInt("TopScoreCount", count + 1);
		callback(true);
	}

	public void GetTopScore(int count, System.Action<PlayerProfile[]> callback)
	{
		PlayerProfile[] top = new PlayerProfile[Mathf.Clamp(PlayerPrefs.GetInt("TopScoreCount", 0), 0, count)];
		for (int i = 0; i < top.Length; i++)
		{
			top[i] = new PlayerProfile(PlayerPrefs.GetString("TopScore" + i + "Name", string.Empty), PlayerPrefs.GetInt("TopScore" + i + "Score"));
		}
		callback(top);
	}
}
