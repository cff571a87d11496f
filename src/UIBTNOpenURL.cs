/*
 * Opens URL through the platform when this object's Button is clicked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIBTNOpenURL : MonoBehaviour
{
    public string URL;

    void Start()
    {
        this.GetComponent<Button>().onClick.AddListener(() => Application.OpenURL(URL));
    }

    // Update is called once per frame
    void Update()
    {

    }
}
