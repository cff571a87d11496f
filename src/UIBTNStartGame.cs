using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Adding this component changes nothing at runtime; both Unity callbacks are empty.
/// </summary>
public class UIBTNStartGame : MonoBehaviour
{
   
    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
