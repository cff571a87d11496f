/*
 * Plays an end-of-level results sequence in which each step of typed text, buttons and stars
 * appears after a fixed number of frames. Start clears the texts and hides the buttons and stars,
 * then sets islemNo to 1. Update counts counter down each frame and calls StepProgress whenever it
 * drops below zero. StepProgress dispatches on islemNo, and each step helper decides when to move
 * islemNo forward. When the sequence ends at -1, Update decides once whether to show an
 * interstitial ad. That ad is requested in Start and requested again each time one is closed.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.UI;

public class GameOverMenuPanel : MonoBehaviour {

    
    //İNTERNAL REKLAM KISMI
    private InterstitialAd reklamObjesi;

    //TEXTLER VE BUTONLAR
    public Text FinishedText = null;
    public Text GainText = null;
    public Text BonusGoldText = null;
    public Text BonusScoreText = null;
    public Text TotalGoldText = null;
    public Transform Nextbuton;
    public Transform RestartButon = null;
    public Transform Menubuton = null;
    public Image Yildiz1;
    public Image Yildiz2;
    public Image Yildiz3;


    /// <summary>
    /// Frames between steps. A step fires Time+1 frames after the last one: with Time 2, counter
    /// goes 2, 1, 0, -1 and fires on the third frame.
    /// </summary>
    public int Time = 0;
    private int counter = 0;
    /// <summary>
    /// Current step: 1–11 are reveal steps, -1 makes the one-time ad decision, and -2 leaves the
    /// panel idle.
    /// </summary>
    private int islemNo = 0;
    private int BonusGoldValue = 0;


    //YAZI YAZMALAR İÇİN
    private int CN=0; //CHARACTER NUMBER

	// Use this for initialization
	void Start () {
        // Requesting now lets the ad load while the results play; ReklamiGoster still waits until
        // it is ready.
        YeniReklamAl(null, null);

        UIBTNPauseGame.Paused = 0;
        FinishedText.text = string.Empty;
        GainText.text = string.Empty;
        BonusGoldText.text = string.Empty;
        BonusScoreText.text = string.Empty;
        TotalGoldText.text = string.Empty;


        // Only the panel with this object name ever reaches ButonGoster3, which reveals Next
        // again.
        if (this.name == "GameOverNextMenuPanel")
        {
            Nextbuton.gameObject.SetActive(false);
        }

        RestartButon.gameObject.SetActive(false);
        Menubuton.gameObject.SetActive(false);

        Yildiz1.gameObject.SetActive(false);
        Yildiz2.gameObject.SetActive(false);
        Yildiz3.gameObject.SetActive(false);

        // The first step also waits for a full countdown.
        counter = Time;
        islemNo = 1;
	}
	

	// Update is called once per frame
    void Update()
    {
        if (islemNo >= 0)
        {
            counter = counter - 1;
            if (counter < 0)
            {
                StepProgress();
                counter = Time;
            }
        }
        else if (islemNo == -1)
        {
            // InsternalAllow is static and flips 0→1→0 across panels, so an ad is shown only on
            // every second panel that finishes.
            if (LocalVariable.InsternalAllow == 0)
            {
                 LocalVariable.InsternalAllow = 1;
            }
            else if (LocalVariable.InsternalAllow == 1)
            {  
                StartCoroutine(ReklamiGoster());
                LocalVariable.InsternalAllow = 0;
            }
            // Setting -2 skips both branches from now on, so the decision runs once per panel.
            islemNo=-2;
        }
    }

    private IEnumerator ReklamiGoster()
    {
        // Polls once per frame until the ad reports it is loaded, and only then shows it.
        while (!(reklamObjesi.IsLoaded()))
        {
            yield return null;
        }

        reklamObjesi.Show();
    }

    /// <summary>
    /// Drops the previous ad and loads a fresh one. Because it is subscribed to OnAdClosed, closing
    /// an ad queues the next one. Its signature fits that event.
    /// </summary>
    public void YeniReklamAl(object sender, System.EventArgs args)
    {
        if (reklamObjesi != null)
        {
            reklamObjesi.Destroy();
        }

        this.reklamObjesi = new InterstitialAd("ca-app-pub-0000000000000000/0000000000");
        this.reklamObjesi.OnAdClosed += YeniReklamAl;

        AdRequest istek = new AdRequest.Builder().Build();
        reklamObjesi.LoadAd(istek);

    }

    /// <summary>
    /// The interstitial goes with the panel when the scene is left.
    /// </summary>
    private void OnDestroy()
    {
        if (reklamObjesi != null)
        {
            reklamObjesi.Destroy();
        }
    }

    private void StepProgress()
    {

      

        if (islemNo == 1)
        {
            if (GameManager.WinDurum == 0)//Game Over
            {
                YaziYaz1("Game Over");
            }
            else if (GameManager.WinDurum == 1)
            {
                YaziYaz1("Mission Complete");
            }
        }
        else if (islemNo == 2)
        {
            YaziYaz2("Collected Gold: " + GameManager.Coin);
        }
        else if (islemNo == 3)
        {
           
              
            // Bonus is the gold share for the score fraction, rounded up. For example, score 101,
            // max 200 and gold 40 give 20.2, which rounds up to 21. A score above max is capped to
            // gold. This runs on every typing tick of step 3, and each tick gets the same result.
            int max = EnemyManager.MaxScore;
            int score = GameManager.GameScor;
            int gold = GameManager.LevelGold;
            float x1;
            x1 = (float)score / (float)max;
            x1 = x1 * gold;
            BonusGoldValue = (int)((Mathf.Ceil(x1)));
            if (BonusGoldValue > gold)
            {
                BonusGoldValue = gold;
            }

            YaziYaz3("Bonus Gold: " + BonusGoldValue);
        }

        else if (islemNo == 4)
        {
            YaziYaz4("(Score: " + GameManager.GameScor + ")");
        }



        else if (islemNo == 5)
        {
            // Uses the bonus stored in step 3.
            YaziYaz5("Total: " + (GameManager.Coin + BonusGoldValue)  + " Gold"); 
        }
        else if (islemNo == 6)
        {
            ButonGoster1();
        }
        else if (islemNo == 7)
        {
            ButonGoster2();
        }
        else if (islemNo == 8)
        {
            YildizGoster1();
        }
        else if (islemNo == 9)
        {
            YildizGoster2();
        }
        else if (islemNo == 10)
        {
            YildizGoster3();
        }  
        else if (islemNo == 11)
        {
            ButonGoster3();
        }
    }

    /// <summary>
    /// Each call shows one more character. The call after the full string is shown moves to the
    /// next step. "Game Over" (9 characters) therefore takes ten ticks, and an empty string
    /// advances at once.
    /// </summary>
    private void YaziYaz1(string HedefYazi)
    {
        if (HedefYazi.Length <= CN)
        {
            islemNo++;
            CN = 0;

        }
        else
        {
            CN++;
            string x = HedefYazi.Substring(0, CN);
            FinishedText.text = x;
        }
    }
    private void YaziYaz2(string HedefYazi)
    {
        if (HedefYazi.Length <= CN)
        {
            islemNo++;
            CN = 0;
        }
        else
        {
            CN++;
            string x = HedefYazi.Substring(0, CN);
            GainText.text = x;
        }
    }
    private void YaziYaz3(string HedefYazi)
    {
        if (HedefYazi.Length <= CN)
        {
            islemNo++;
            CN = 0;
        }
        else
        {
            CN++;
            string x = HedefYazi.Substring(0, CN);
            BonusGoldText.text = x;
        }
    }
    private void YaziYaz4(string HedefYazi)
    {
        if (HedefYazi.Length <= CN)
        {
            islemNo++;
            CN = 0;
        }
        else
        {
            CN++;
            string x = HedefYazi.Substring(0, CN);
            BonusScoreText.text = x;
        }
    }
    private void YaziYaz5(string HedefYazi)
    {
        if (HedefYazi.Length <= CN)
        {
            islemNo++;
            CN = 0;
            // Slows the button and star reveals twelvefold: Time 2 becomes 24, so a step fires
            // every 25 frames.
            Time = Time * 12;

            // This branch runs once, when the total finishes typing, so the gold is credited once
            // per panel.
            LocalVariable.MainCoin = LocalVariable.MainCoin + GameManager.Coin + BonusGoldValue;
        }
        else
        {
            CN++;
            string x = HedefYazi.Substring(0, CN);
            TotalGoldText.text = x;
        }
    }

    private void ButonGoster1()
    {
        RestartButon.gameObject.SetActive(true);
        islemNo++;
    }
    private void ButonGoster2()
    {
        Menubuton.gameObject.SetActive(true);
        islemNo++;
    }
    /// <summary>
    /// Star positions depend on the star count: one star at 0; two at -20/20; three at -40/0/40.
    /// The step for the last earned star ends the stars, jumping to 11 on the Next panel and to -1
    /// otherwise.
    /// </summary>
    private void YildizGoster1() 
    {
        if (GameManager.KazanilanYildiz == 1)
        {
            Yildiz1.gameObject.SetActive(true);
            Yildiz1.transform.localPosition = new Vector3(0, Yildiz1.transform.localPosition.y);
            if (this.name == "GameOverNextMenuPanel")
            {
                islemNo = 11;
            }
            else 
            {
                islemNo = -1;
            }

        }
        else if (GameManager.KazanilanYildiz == 2)
        {
            Yildiz1.gameObject.SetActive(true);
            Yildiz1.transform.localPosition = new Vector3(-20, Yildiz1.transform.localPosition.y);
            islemNo++;
        }
        else if (GameManager.KazanilanYildiz == 3)
        {
            Yildiz1.gameObject.SetActive(true);
            Yildiz1.transform.localPosition = new Vector3(-40, Yildiz1.transform.localPosition.y);
            islemNo++;
        }
    }
    private void YildizGoster2() 
    { 
        if (GameManager.KazanilanYildiz == 2)
        {
            Yildiz2.gameObject.SetActive(true);
            Yildiz2.transform.localPosition = new Vector3(20, Yildiz2.transform.localPosition.y);
            if (this.name == "GameOverNextMenuPanel")
            {
                islemNo = 11;
            }
            else 
            {
                islemNo = -1;
            }
        }
        else if (GameManager.KazanilanYildiz == 3)
        {
            Yildiz2.gameObject.SetActive(true);
            Yildiz2.transform.localPosition = new Vector3(0, Yildiz2.transform.localPosition.y);
            islemNo++;
        }

    }
    private void YildizGoster3()
    {
        if (GameManager.KazanilanYildiz == 3)
        {
            Yildiz3.gameObject.SetActive(true);
            Yildiz3.transform.localPosition = new Vector3(40, Yildiz3.transform.localPosition.y);
            if (this.name == "GameOverNextMenuPanel")
            {
                islemNo = 11;
            }
            else 
            {
                islemNo = -1;
            }

        }
    }

    /// <summary>
    /// The final step. Setting -1 hands control to the ad decision in Update.
    /// </summary>
    private void ButonGoster3()
    {
        Nextbuton.gameObject.SetActive(true);
        islemNo = -1;
    }
}
