/*
 * Sets up one map button on the map selection screen from saved progress. Start lights up to three
 * stars from the PlayerPrefs key "Map<MapNo>Star". It then enables the button only if a qualifying
 * ship for the map's group of four is owned and LocalVariable.LastMapNo has reached the map. The
 * click handler it registers checks LastMapNo again and loads either the tutorial map or this
 * map's scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelectMap : MonoBehaviour
{
    #region ComponentObje Defines

    /// <summary>
    /// Maps come in groups of four, and the set of ships that unlocks a group shrinks as the group
    /// number rises.
    /// </summary>
    [Range(1, 16)]
    public int MapNo;

    public Text Textim;

    Image[] images;

    #endregion

    #region functions

    void Start()
    {
        // GetComponentsInChildren returns this object's own Image first, so indices 1 to 3 are the
        // three stars and the array needs at least four entries.
        images = gameObject.GetComponentsInChildren<Image>();

        if (PlayerPrefs.HasKey("Map" + MapNo.ToString() + "Star"))
        {
            // A saved value of 1, 2 or 3 lights that many stars. Any other saved value leaves the
            // stars as the scene set them.
            int REAllStar = PlayerPrefs.GetInt("Map" + MapNo.ToString() + "Star");
            if (REAllStar == 1)
            {
                images[1].GetComponent<Image>().enabled = true;
                images[2].GetComponent<Image>().enabled = false;
                images[3].GetComponent<Image>().enabled = false;
            }
            else if (REAllStar == 2)
            {
                images[1].GetComponent<Image>().enabled = true;
                images[2].GetComponent<Image>().enabled = true;
                images[3].GetComponent<Image>().enabled = false;
            }
            else if (REAllStar == 3)
            {
                images[1].GetComponent<Image>().enabled = true;
                images[2].GetComponent<Image>().enabled = true;
                images[3].GetComponent<Image>().enabled = true;
            }
        }
        else
        {
            // With no saved record, all three stars are hidden.
            images[1].GetComponent<Image>().enabled = false;
            images[2].GetComponent<Image>().enabled = false;
            images[3].GetComponent<Image>().enabled = false;
        }


        // Maps 1-4 accept any owned ship. Within an unlocked group, LastMapNo 3, for example,
        // enables maps 1-3 and shows map 4 in bold black but disabled.
        if (MapNo == 1 || MapNo == 2 || MapNo == 3 || MapNo == 4)
        {
            if (
                LocalVariable.Player1Buying == 1 ||
                LocalVariable.Player2Buying == 1 ||
                LocalVariable.Player3Buying == 1 ||
                LocalVariable.Player4Buying == 1)
            {
                if (LocalVariable.LastMapNo >= MapNo)
                {
                    Textim.color = new Color(1, 1, 1, 1);
                    gameObject.GetComponent<Button>().enabled = true;
                }
                else
                {
                    Textim.color = new Color(0, 0, 0, 1);
                    Textim.fontStyle = FontStyle.Bold;
                    gameObject.GetComponent<Button>().enabled = false;
                }
            }
            else
            {
                // For a locked group the text is greyed, the button gets a half-transparent cyan
                // tint and the button is turned off.
                Textim.color = new Color(0.68f, 0.68f, 0.68f, 0.68f);
                gameObject.GetComponent<Image>().color = new Color(0, 1, 1, 0.5f);

                gameObject.GetComponent<Button>().enabled = false;
            }
        }

        if (MapNo == 5 || MapNo == 6 || MapNo == 7 || MapNo == 8)
        {
            // Maps 5-8 need ship 2, 3 or 4.
            if (LocalVariable.Player2Buying == 1 ||
                LocalVariable.Player3Buying == 1 ||
                LocalVariable.Player4Buying == 1)
            {
                if (LocalVariable.LastMapNo >= MapNo)
                {
                    Textim.color = new Color(1, 1, 1, 1);
                    gameObject.GetComponent<Button>().enabled = true;
                }
                else
                {
                    Textim.color = new Color(0, 0, 0, 1);
                    Textim.fontStyle = FontStyle.Bold;
                    gameObject.GetComponent<Button>().enabled = false;
                }
            }
            else
            {
                Textim.color = new Color(0.68f, 0.68f, 0.68f, 0.68f);
                gameObject.GetComponent<Image>().color = new Color(0, 1, 1, 0.5f);

                gameObject.GetComponent<Button>().enabled = false;
            }
        }

        if (MapNo == 9 || MapNo == 10 || MapNo == 11 || MapNo == 12)
        {
            // Maps 9-12 need ship 3 or 4.
            if (LocalVariable.Player3Buying == 1 || LocalVariable.Player4Buying == 1)
            {
                if (LocalVariable.LastMapNo >= MapNo )
                {
                    Textim.color = new Color(1, 1, 1, 1);
                    gameObject.GetComponent<Button>().enabled = true;
                }
                else
                {
                    Textim.color = new Color(0, 0, 0, 1);
                    Textim.fontStyle = FontStyle.Bold;
                    gameObject.GetComponent<Button>().enabled = false;
                }
            }
            else
            {
                Textim.color = new Color(0.68f, 0.68f, 0.68f, 0.68f);
                gameObject.GetComponent<Image>().color = new Color(0, 1, 1, 0.5f);

                gameObject.GetComponent<Button>().enabled = false;
            }
        }
       
        if (MapNo == 13 || MapNo == 14 || MapNo == 15 || MapNo == 16)
        {
            // Maps 13-16 need ship 4.
            if (LocalVariable.Player4Buying == 1 )
            {
                if (LocalVariable.LastMapNo >= MapNo)
                {
                    Textim.color = new Color(1, 1, 1, 1);
                    gameObject.GetComponent<Button>().enabled = true;
                }
                else
                {
                    Textim.color = new Color(0, 0, 0, 1);
                    Textim.fontStyle = FontStyle.Bold;
                    gameObject.GetComponent<Button>().enabled = false;
                }
            }
            else
            {
                Textim.color = new Color(0.68f, 0.68f, 0.68f, 0.68f);
                gameObject.GetComponent<Image>().color = new Color(0, 1, 1, 0.5f);

                gameObject.GetComponent<Button>().enabled = false;
            }
        }

        // LastMapNo is checked again at click time, not only in Start.
        GetComponent<Button>().onClick.AddListener(() =>
        {
            if (LocalVariable.LastMapNo >= MapNo)
            {
                // While Tutorial is 0, every map button loads "Map_0" and leaves CurrentMapNo
                // unchanged. Otherwise map 7, for example, sets CurrentMapNo to 7 and loads
                // "Map_7".
                if (LocalVariable.Tutorial == 0)
                {
                    SceneManager.LoadScene("Map_0");
                }
                else
                {
                    LocalVariable.CurrentMapNo = MapNo;
                    SceneManager.LoadScene("Map_" + MapNo.ToString());

                }
            }

        });
    }

  



    void Update()
    {

    }

    #endregion
}
