using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIBTNChangeScene : MonoBehaviour
{
    /// <summary>
    /// Sahne yazan tüm Butonların içerisine scriptini ekleyiniz.
    /// </summary>
    public string SceneName;
    // Start is called before the first frame update
    void Start()
    {
        this.GetComponent<Button>().onClick.AddListener(() => { 
            // Going to SelectMap while the tutorial is unfinished sets Player1Buying to 1, but
            // only while it is still 0.
            if (SceneName == "SelectMap")
            {
                if (LocalVariable.Tutorial >= 0 && LocalVariable.Player1Buying == 0)
                    LocalVariable.Player1Buying = 1;
            }
            SceneManager.LoadScene(SceneName);
        });
    }

    // Update is called once per frame
    void Update()
    {
        // Only a Game button does this, every frame. An empty PlayerName becomes "Name", but null
        // is not string.Empty and stays null.
        if (SceneName=="Game")
        {
            if (LocalVariable.PlayerName== string.Empty)
            {
                LocalVariable.PlayerName = "Name"; 
            }
        }
    }

    /// <summary>
    /// Loads by name without the SelectMap tutorial check that the click listener does.
    /// </summary>
    public void ChangeSceneFonksiyon(string _SceneName)
    {
        SceneManager.LoadScene(_SceneName);
    }
}
