using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIInputName : MonoBehaviour
{
    
    // Start is called before the first frame update
    void Start()
    {
        // The text is set before the listener is added, so seeding the field does not write back
        // to PlayerName.
        GetComponent<InputField>().text = LocalVariable.PlayerName;
        GetComponent<InputField>().onValueChanged.AddListener(arg0 => LocalVariable.PlayerName = arg0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
