/*
 * Keeps one Google Mobile Ads banner alive across scenes. It loads the banner at start, then each
 * frame hides it in menu-type scenes and shows it elsewhere.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;

public class InsternalReklamScript : MonoBehaviour {

    private bool BannerRklm;
    private string ScnNm;

    /// <summary>
    /// Static, so it survives scene loads: only the first instance persists, and copies created
    /// when the scene is loaded again destroy themselves.
    /// </summary>
    static bool Created = false;

    void Awake()
    {
        if (!Created)
        {
            Created = true;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
        }
    }



    void Start () {
        BannerRklm = false;
        BannerReklamReady();
    }
	
	// Update is called once per frame
	void Update () {
        ScnNm = SceneManager.GetActiveScene().name;

        // BannerRklm records whether the banner is shown, so Show or Hide is called only when the
        // scene type changes.
        if (ScnNm == "Menu" || ScnNm == "SelectSpaceship" || ScnNm == "SelectMap" || ScnNm == "TopPlayer" || ScnNm == "HowToPlay" || ScnNm == "Items" || ScnNm == "Map_0")
        {
            if (BannerRklm == true)
            {
                BannerReklamHide();
                BannerRklm = false;
            }
        }
        else
        {
            if (BannerRklm == false)
            {
                BannerReklamShow();
                BannerRklm = true;
            }
        }
    }

    BannerView BannerReklamObjesi;

    void BannerReklamReady()
    {
        // A standard-size banner anchored at the top of the screen.
        BannerReklamObjesi = new BannerView("YOUR_AD_UNIT_ID", AdSize.Banner, AdPosition.Top);
        AdRequest istekGözükotu = new AdRequest.Builder().Build();
        BannerReklamObjesi.LoadAd(istekGözükotu);
        // Marked as shown right after loading, so a menu scene hides it on the first frame.
        BannerRklm = true;
    }

    void BannerReklamShow()
    {

        BannerReklamObjesi.Show();
    }
    void BannerReklamHide()
    {
        BannerReklamObjesi.Hide();
    }

    void BannerReklamDestroy()
    {
        BannerReklamObjesi.Destroy();
    }
}
