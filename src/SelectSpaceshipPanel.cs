/*
 * Shows one of four spaceship panels at a time, chosen by LocalVariable.CurrentPlayer, which Start
 * resets to 1. Update re-applies panel visibility every frame, and the Previous and Next handlers
 * step CurrentPlayer between 1 and 4.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SelectSpaceshipPanel : MonoBehaviour
{
    #region ComponentObje Defines

    public Button Panel1;
    public Button Panel2;
    public Button Panel3;
    public Button Panel4;


    public Button PreviousButton;
    public Button NextButton;

    #endregion

    #region functions

    void Start()
    {

        LocalVariable.CurrentPlayer = 1;

    }

    void Update()
    {

        // At player 1 the Previous arrow is hidden, and at player 4 the Next arrow is hidden, so
        // the arrows never point past either end.
        if (LocalVariable.CurrentPlayer == 1)
        {
            Panel1.gameObject.SetActive(true);
            Panel2.gameObject.SetActive(false);
            Panel3.gameObject.SetActive(false);
            Panel4.gameObject.SetActive(false);

            PreviousButton.gameObject.SetActive(false);
            NextButton.gameObject.SetActive(true);
        }
        else if (LocalVariable.CurrentPlayer == 2)
        {
            Panel1.gameObject.SetActive(false);
            Panel2.gameObject.SetActive(true);
            Panel3.gameObject.SetActive(false);
            Panel4.gameObject.SetActive(false);

            PreviousButton.gameObject.SetActive(true);
            NextButton.gameObject.SetActive(true);
        }
        else if (LocalVariable.CurrentPlayer == 3)
        {
            Panel1.gameObject.SetActive(false);
            Panel2.gameObject.SetActive(false);
            Panel3.gameObject.SetActive(true);
            Panel4.gameObject.SetActive(false);

            PreviousButton.gameObject.SetActive(true);
            NextButton.gameObject.SetActive(true);
        }
        else if (LocalVariable.CurrentPlayer == 4)
        {
            Panel1.gameObject.SetActive(false);
            Panel2.gameObject.SetActive(false);
            Panel3.gameObject.SetActive(false);
            Panel4.gameObject.SetActive(true);

            PreviousButton.gameObject.SetActive(true);
            NextButton.gameObject.SetActive(false);
        }
    }

    public void PreviousPlayerButton()
    {
        // These bounds checks keep CurrentPlayer within 1..4 however often the handlers are
        // called.
        if (LocalVariable.CurrentPlayer > 1)
        {
            LocalVariable.CurrentPlayer--;
        }
    }
    public void NextPlayerButton()
    {
        if (LocalVariable.CurrentPlayer < 4)
        {
            LocalVariable.CurrentPlayer++;
        }
    }
    #endregion
}
