/*
 * Shows the Enemy's health in a child TextMesh each frame and advances the stage when destroyed.
 */
using UnityEngine;

public class EnemyBot1 : MonoBehaviour {

	void Start () {
	}

	void Update () 
	{
		GetComponentInChildren<TextMesh>().text=GetComponent<Enemy>().Health.ToString();
	}
	void OnDestroy()
	{
		StageManager.Instance.NextStage();
	}
}
