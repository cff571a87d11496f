using UnityEngine;

/// <summary>
/// Oyundaki bütün saklanan değişkenleri ve dataları resetler. // 
/// </summary>
public class Temp_ResetAllData : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void Button()
    {
        // Deletes every saved key, including map stars. Values already loaded in memory are not
        // changed by this call.
        PlayerPrefs.DeleteAll();
        Debug.Log("Tüm Oyun Verileri Sıfırlandı.");
    }
}
