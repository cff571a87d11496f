using UnityEngine;
using UnityEngine.SceneManagement;

public class UIBTNOpenURL : MonoBehaviour
{
    /// <summary>
    /// Public so it can be set per button in the Inspector.
    /// </summary>
    public string URL;

    // Update is called once per frame
    void Update()
    {

    }
}
