using UnityEngine;
using UnityEngine.SceneManagement;

public class TutorialFinish : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Loading Map_1 ends the tutorial: any step of 0 or more becomes -1, and negative values
        // stay.
        if (SceneManager.GetActiveScene().name == "Map_1")
        {
            if (LocalVariable.Tutorial >= 0)
                LocalVariable.Tutorial = -1;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
