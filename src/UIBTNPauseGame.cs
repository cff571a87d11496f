/*
 * Drives a pause toggle through two static flags: Paused (1 for playing, 0 for paused) and
 * Tiklamaİzni, which enables the button. Update reapplies both flags to the Button and its sprite
 * every frame, so changes made by other code show up. PauseButon and ContinueButonu swap Panel and
 * Uyari visibility.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIBTNPauseGame : MonoBehaviour
{
    public Sprite SPlay;
    public Sprite SPause;

    public static bool Tiklamaİzni;
    public static float Paused = 1;

    public Transform Panel;
    public RectTransform Uyari;
    // Start is called before the first frame update
    void Start()
    {
        Tiklamaİzni = true;
        Panel.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Tiklamaİzni == false)
            gameObject.GetComponent<Button>().enabled = false;
        else
            gameObject.GetComponent<Button>().enabled = true;

        if (Paused == 0)
        {
            gameObject.GetComponent<Image>().sprite = SPlay;
        }
        else if (Paused == 1)
        {
            gameObject.GetComponent<Image>().sprite = SPause;
        }

    }

    /// <summary>
    /// Ignored while Tiklamaİzni is false. Pausing shows Panel and hides Uyari, and resuming does
    /// the reverse.
    /// </summary>
    public void PauseButon()
    {
        if (Tiklamaİzni)
        {
            if (Paused == 1)
            {
                Paused = 0;
                gameObject.GetComponent<Image>().sprite = SPlay;
                Debug.Log("Pause");

                Panel.gameObject.SetActive(true);
                Uyari.gameObject.SetActive(false);                
            }
            else
            {
                Paused = 1;
                gameObject.GetComponent<Image>().sprite = SPause;
                Debug.Log("Play");
                Panel.gameObject.SetActive(false);
                Uyari.gameObject.SetActive(true);                
            }
        }
    }

    /// <summary>
    /// Resumes even when Tiklamaİzni is false.
    /// </summary>
    public void ContinueButonu()
    { 
        Paused = 1;
        gameObject.GetComponent<Image>().sprite = SPause;
        Debug.Log("Play");
        Panel.gameObject.SetActive(false);
        Uyari.gameObject.SetActive(true); 
    }

    public void RestartButonu()
    { 
        // Static values survive scene loads and Start does not reset Paused, so without this the
        // reloaded scene would begin paused.
        Paused = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void MenuButonu()
    { 
        Paused = 1;
        SceneManager.LoadScene("Menu");
    }
}
