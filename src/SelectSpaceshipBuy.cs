/*
 * Runs the buy-or-select button on one spaceship card. Update acts only while this card's
 * Spaceship equals LocalVariable.CurrentPlayer. Until the ship is owned it shows the price and a
 * greyed picture; once owned it shows "Select", a full-colour picture, and sets the ship as
 * StartPlayer. A click goes to ButtonProgress, which either spends coins to buy the ship or, once
 * it is owned, asks the "Go to Map" object to open map selection.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Yazı Renk Kontrolcüsü
/// </summary>
public class SelectSpaceshipBuy : MonoBehaviour
{


    #region ComponentObje Defines

    /// <summary>
    /// Picks which LocalVariable.PlayerNBuying flag this card reads and sets.
    /// </summary>
    [Range(1, 4)]
    public int Spaceship;

    public Text ButonText;

    public int Price;

    public Image SpaceshipPicture;

    #endregion

    #region Properties

    /// <summary>
    /// Looked up by name on each access; it is used only on the select path.
    /// </summary>
    GameObject MapButton
    {
        get
        {
            return GameObject.Find("Go to Map");
        }

    }

    #endregion

    #region functions

    void Start()
    {

        GetComponent<Button>().onClick.AddListener(() =>
        {

            ButtonProgress();
        });

    }

    void Update()
    {

        // Cards for ships other than the one currently shown are left as they are.
        if (LocalVariable.CurrentPlayer == Spaceship)
        {
            if (Spaceship == 1)
            {
                if (LocalVariable.Player1Buying == 1)
                {
                    LocalVariable.StartPlayer = 1;
                    ButonText.text = "Select";
                    SpaceshipPicture.color = new Color(1, 1, 1, 1);

                    // Owning ship 1 while its card shows moves Tutorial from 0 to 1. SelectMap
                    // loads "Map_0" only while Tutorial is 0.
                    if (LocalVariable.Tutorial == 0)
                    {
                        LocalVariable.Tutorial = 1;
                    }
                }
                else
                {
                    ButonText.text = Price.ToString();
                    SpaceshipPicture.color = new Color(0.65f, 0.65f, 0.65f, 0.65f);
                }
            }
            else if (Spaceship == 2)
            {
                if (LocalVariable.Player2Buying == 1)
                {
                    LocalVariable.StartPlayer = 2;
                    ButonText.text = "Select";
                    SpaceshipPicture.color = new Color(1, 1, 1, 1);
                }
                else
                {
                    ButonText.text = Price.ToString();
                    SpaceshipPicture.color = new Color(0.65f, 0.65f, 0.65f, 0.65f);
                }
            }
            else if (Spaceship == 3)
            {
                if (LocalVariable.Player3Buying == 1)
                {
                    LocalVariable.StartPlayer = 3;
                    ButonText.text = "Select";
                    SpaceshipPicture.color = new Color(1, 1, 1, 1);
                }
                else
                {
                    ButonText.text = Price.ToString();
                    SpaceshipPicture.color = new Color(0.65f, 0.65f, 0.65f, 0.65f);
                }

            }
            else if (Spaceship == 4)
            {
                if (LocalVariable.Player4Buying == 1)
                {
                    LocalVariable.StartPlayer = 4;
                    ButonText.text = "Select";
                    SpaceshipPicture.color = new Color(1, 1, 1, 1);
                }
                else
                {
                    ButonText.text = Price.ToString();
                    SpaceshipPicture.color = new Color(0.65f, 0.65f, 0.65f, 0.65f);
                }
            }
        }
    }


    void ButtonProgress()
    {
        // A click on an unowned ship only tries to buy it. With MainCoin 500 and Price 300, coins
        // drop to 200 and the flag is set; with too few coins nothing changes. The scene changes
        // on a later click, once the ship is owned.
        if (Spaceship == 1 && LocalVariable.Player1Buying == 0)
        {
            if (LocalVariable.MainCoin >= Price)
            {
                LocalVariable.MainCoin -= Price;
                LocalVariable.Player1Buying = 1;
            }
        }
        else if (Spaceship == 2 && LocalVariable.Player2Buying == 0)
        {
            if (LocalVariable.MainCoin >= Price)
            {
                LocalVariable.MainCoin -= Price;
                LocalVariable.Player2Buying = 1;
            }
        }
        else if (Spaceship == 3 && LocalVariable.Player3Buying == 0)
        {
            if (LocalVariable.MainCoin >= Price)
            {
                LocalVariable.MainCoin -= Price;
                LocalVariable.Player3Buying = 1;
            }
        }
        else if (Spaceship == 4 && LocalVariable.Player4Buying == 0)
        {
            if (LocalVariable.MainCoin >= Price)
            {
                LocalVariable.MainCoin -= Price;
                LocalVariable.Player4Buying = 1;
            }
        }
        else
        {
            // Reached when this card's ship is already owned. SendMessage calls the named method
            // on the "Go to Map" object, passing the scene name.
            MapButton.gameObject.SendMessage("ChangeSceneFonksiyon", "SelectMap");
        }


        Debug.Log("buton Basildi");
    }

    #endregion
}
