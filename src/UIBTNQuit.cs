using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIBTNQuit : MonoBehaviour
{    
    // Start is called before the first frame update
    void Start()
    {
        // Application.Quit has no effect in the Unity Editor, only in a built player.
        this.GetComponent<Button>().onClick.AddListener(() =>
        {
            Application.Quit();
        });
    }

    // Update is called once per frame
    void Update()
    {
    }
}
