/*
 * Fills each child row with a top-score entry, requesting as many entries as there are children.
 */
using UnityEngine;
using UnityEngine.UI;

public class ListPlayerProfileView : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Setup();
	}	
	// Update is called once per frame
	void Update () {		
	}

    void Setup() {

        TopScoreManager.Instance.GetTopScore(transform.childCount, (obj) =>
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                // Rows beyond the entries returned are cleared with empty name and score.
                if (i < obj.Length)
                {
                    transform.GetChild(i).GetComponent<PlayerProfileView>().Setup(obj[i].name, obj[i].score.ToString());
                }
                else
                {
                    transform.GetChild(i).GetComponent<PlayerProfileView>().Setup(string.Empty, string.Empty);
                }
            }
        });
    }
}
