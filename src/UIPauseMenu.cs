using UnityEngine;
using UnityEngine.UI;


public class UIPauseMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Logs every frame while active, reading the static pause flag.
        if (UIBTNPauseGame.Paused == 1)
            Debug.Log("Kapandı");
        else
            Debug.Log("Acildi");

    }
}
