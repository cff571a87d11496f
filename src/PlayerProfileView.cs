using UnityEngine;
using UnityEngine.UI;

public class PlayerProfileView : MonoBehaviour {
	
	/// <summary>
	/// Looked up by child name on every access; children named Name and Score must exist.
	/// </summary>
	Text txtName
	{
		get
		{
			return transform.FindChild("Name").GetComponent<Text>();
		}
	}
	
	Text txtScore
	{
		get
		{
			return transform.FindChild("Score").GetComponent<Text>();
		}
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Setup(string Name, string Score)
	{
		txtName.text = Name;
		txtScore.text = Score;
	}
}
