/*
 * Runs one map session. It tracks level, score and coins, and derives enemy speed and health from
 * the level. It advances a level once no Enemy-tagged objects remain, pausing spawning and raising
 * a warning. It spawns bonus boxes by weighted chance. On a win or loss it submits the score,
 * stores the map's star rating in PlayerPrefs and opens an end panel. Awake publishes the instance
 * through Instance, and other scripts read static fields such as Coin, LevelMax and WinDurum.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {
    private int _level = 1;
    /// <summary>
    /// Becomes false when Seviye reaches LevelMax + 1, which makes the level text show one more
    /// than Level.
    /// </summary>
    private bool aster = true;

    private GameObject PlayerGameObject
    {
        get { return GameObject.FindGameObjectWithTag("Player"); }
    }

    public GameObject Starburst;

    public int Level
    {
        get { return _level; }
        set
        {
            // Keeps Level between 1 and the number of ListEnemyForLevel entries. With 5 entries,
            // setting 6 stores 5 and also calls NextStage, because the check uses the raw value.
            _level = Mathf.Clamp(value, 1, EnemyManager.Instance.ListEnemyForLevel.Length);
            if (value > EnemyManager.Instance.ListEnemyForLevel.Length)
            {
                StageManager.Instance.NextStage();
            }
        }
    }

    private int _score;
    [HideInInspector]
    public int Score {
        get { return _score; }
        set {
            _score = value;
            // Raises the stored best score whenever the running score passes it.
            if (LocalVariable.BestScore < _score) {
                LocalVariable.BestScore = Score;
            }
        }
    }

    [HideInInspector]
    public float Speed; //今の敵スピード
    [HideInInspector]
    public int Health; //今のHP
    [HideInInspector]
    public bool Warning; //警告！表示フラグ

    /// <summary>
    /// Static handle set in Awake; a later instance's Awake replaces it.
    /// </summary>
    public static GameManager Instance = null;

    public float WarningTime;    //警告継続時間
    public GameObject SoundWarning;  //警告音
    public static int GiftSira;   //どのボーナスを作るか

    //テキスト
    public Text TextScore;
    public Text TextLevel;
    public Text TextCoin;

    public int LevelMaxScoreGold;
    public static int LevelGold;

    public static int GameScor; //スコア保持
    public static int Coin;

    public static int WinDurum;

    int MapNo;

    void Awake()
    {
        Instance = this;
    }


    void Start()
    {
        // Random.Range on ints excludes the upper bound, so the first Starburst comes after 1 to 4
        // seconds.
        Invoke("AnimCreate", Random.Range(1, 5));
        // Seviye counts levels alongside Level but is never clamped.
        Seviye = 1;
        aster = true;
        GameOverNextMenuPanel.gameObject.SetActive(false);
        GameOverMenuPanel.gameObject.SetActive(false);

        // Derives the map number from the scene name Map_1 to Map_16. Any other name leaves MapNo
        // at its default of 0.
        if (SceneManager.GetActiveScene().name == "Map_1")
        {
            MapNo = 1;
        }
        else if (SceneManager.GetActiveScene().name == "Map_2")
        {
            MapNo = 2;
        }
        else if (SceneManager.GetActiveScene().name == "Map_3")
        {
            MapNo = 3;
        }
        else if (SceneManager.GetActiveScene().name == "Map_4")
        {
            MapNo = 4;
        }
        else if (SceneManager.GetActiveScene().name == "Map_5")
        {
            MapNo = 5;
        }
        else if (SceneManager.GetActiveScene().name == "Map_6")
        {
            MapNo = 6;
        }
        else if (SceneManager.GetActiveScene().name == "Map_7")
        {
            MapNo = 7;
        }
        else if (SceneManager.GetActiveScene().name == "Map_8")
        {
            MapNo = 8;
        }
        else if (SceneManager.GetActiveScene().name == "Map_9")
        {
            MapNo = 9;
        }
        else if (SceneManager.GetActiveScene().name == "Map_10")
        {
            MapNo = 10;
        }
        else if (SceneManager.GetActiveScene().name == "Map_11")
        {
            MapNo = 11;
        }
        else if (SceneManager.GetActiveScene().name == "Map_12")
        {
            MapNo = 12;
        }
        else if (SceneManager.GetActiveScene().name == "Map_13")
        {
            MapNo = 13;
        }
        else if (SceneManager.GetActiveScene().name == "Map_14")
        {
            MapNo = 14;
        }
        else if (SceneManager.GetActiveScene().name == "Map_15")
        {
            MapNo = 15;
        }
        else if (SceneManager.GetActiveScene().name == "Map_16")
        {
            MapNo = 16;
        }
        // Stored so that GameOver, GameWin and the next-map button can read the current map.
        LocalVariable.CurrentMapNo = MapNo;
        // Coin is static and outlives scene loads, so each map starts it again at zero.
        Coin = 0;
        Notification.Instance.AddNotify("Welcome to Map " + MapNo.ToString() + "\n\nLevel 1: Let's go!", 3);
    }

    void AnimCreate()
    {
        // X lies within 90% of the camera width at 90% of its top, rotated 180 degrees.
        Instantiate(Starburst, new Vector3(Random.Range(CameraSize.left * 0.9f, CameraSize.right * 0.9f), CameraSize.top * 0.9f, CameraSize.bottom * 0.9f), Quaternion.Euler(0, 0, 180));
    }

    public void IncreaseLevel()
    {
        StartCoroutine(SetIncreaseLevel());
        Invoke("AnimCreate", Random.Range(5, 10));
    }

    System.Collections.IEnumerator SetIncreaseLevel()
    {
        // Polls once per frame and advances only after every Enemy-tagged object is gone.
        while (GameObject.FindGameObjectWithTag("Enemy") != null)
        {
            yield return null;
        }
        // Passes through the clamping setter, which can also start the next stage.
        Level++;

        Seviye++;

        Debug.Log("Seviye: " + Seviye.ToString() + "   LevelMax:" + LevelMax.ToString());

        WarningOn(WarningTime);
        // Holds EnemyManager spawning for NotifyTime plus one second.
        WaitOn(NotifyTime + 1f);
        // With LevelMax 5, Seviye 5 announces the final level, Seviye 6 announces the asteroid
        // rain and sets aster false, and other values show the enemy name at index Level - 1.
        if (Seviye == LevelMax)
        {
            Notification.Instance.AddNotify("Final Level", NotifyTime);
        }        
        else if (Seviye == LevelMax + 1)
        {
            Notification.Instance.AddNotify("Asteroid Rain", NotifyTime);
            aster = false;
        }       
        else
        {
            Notification.Instance.AddNotify(EnemyManager.Instance.ListEnemyForLevel[Level - 1].name, NotifyTime);
        }
            

        EnemyManager.Instance.TurnSpawn = 0;
    }

    public void WarningOn(float floatTime)
    {
        Instantiate(SoundWarning);
        Warning = true;
        // Invoke calls by name, so the target method names must stay as they are.
        Invoke("TurnOffWarning", floatTime);
    }

    public void WaitOn(float floatTime)
    {
        TurnOnWait();
        Invoke("TurnOffWait", floatTime);
    }

    void TurnOnWait()
    {
        EnemyManager.Instance.Wait = true;
    }

    void TurnOffWait()
    {
        EnemyManager.Instance.Wait = false;
    }

    void TurnOffWarning()
    {
        Warning = false;
    }

    void Update()
    {
        // Copies values into statics every frame so code outside this instance can read them.
        GameScor = Score;
        LevelGold = LevelMaxScoreGold;

        UpdateText();

        // Level 2 gives 2 * 0.5 + 1.4 = 2.4.
        Speed = Level * 0.5f + 1.4f;

        // Pow(Level, 1) equals Level, so this is 2 * Level - 1; Level 3 gives 5.
        Health = Mathf.RoundToInt(Mathf.Pow(Level, 1) + Level - 1);
    }

    void UpdateText()
    {
        // Pads to four digits, so 42 shows as 0042.
        TextScore.text = Score.ToString("0000");
        if (aster == false)
        {
            TextLevel.text = (Level + 1).ToString() + "/" + (LevelMax + 1).ToString("D");
        }
        else
        {
            TextLevel.text = Level.ToString() + "/" + (LevelMax + 1).ToString("D");
        }
        TextCoin.text = Coin.ToString();
    }

    public float NotifyTime;

    //ボーナスリスト
    public CDict[] ListGiftBox;
    public static int LevelMax;

    /// <summary>
    /// Picks a box by cumulative percent: val runs 0 to 99, and the first item whose running total
    /// reaches val spawns. With percents 10 and 20, val 25 picks the second. If the totals never
    /// reach val, nothing spawns.
    /// </summary>
    public void SpawGift(Vector3 position)
    {
        //0到100的随机数
        var val = Random.Range(0, 100);
        //占率きめる
        float wariai = 0;

        foreach (var item in ListGiftBox) {
            wariai += item.percent;
            if (val <= wariai) {
                Instantiate(item.gameObject, position, Quaternion.identity);
                break;
            }
        }
    }

    private int Seviye;

    public void GotoMenuAfter(float time)
    {
        Invoke("GoToMenu", time);
    }
    public void GoToMenu()
    {
        SceneManager.LoadScene("Menu");
    }
    public Transform GameOverNextMenuPanel;
    public Transform GameOverMenuPanel;
    public static int NowMapNo;
    public void GameOver()
    {
        Debug.Log("oyun Bitti");
        NowMapNo = LocalVariable.CurrentMapNo;
        SubmitScore();
        WinDurum = 0;
        // Shows the end panel one second after the loss is recorded.
        Invoke("GameOverPanelGoster", 1.0f);
    }
    public void GameWin()
    {
        Debug.Log("oyun Kazandın");
        NowMapNo = LocalVariable.CurrentMapNo;
        // Unlocks the next map only when the won map is the furthest one unlocked.
        if(LocalVariable.CurrentMapNo == LocalVariable.LastMapNo)
        {
            LocalVariable.LastMapNo = LocalVariable.CurrentMapNo + 1;
        }
        SubmitScore();
        WinDurum = 1;
        Invoke("GameOverPanelGoster", 1.0f);
    }

    public static int KazanilanYildiz;
    void SubmitScore()
    {
        // The submit callback is empty, so its result is ignored.
        TopScoreManager.Instance.SubmitScore(LocalVariable.PlayerName, Score, (a) => { });
    }
    void GameOverPanelGoster()
    {
        UIBTNPauseGame.Tiklamaİzni = false;

        // Stars already earned on this map, read from the key Map{n}Star; 0 when unset.
        int simdikiOran = PlayerPrefs.GetInt("Map" + LocalVariable.CurrentMapNo.ToString() + "Star");
        // Level below LevelMax earns 1 star, and reaching LevelMax earns 2 on a loss or 3 on a
        // win. Stored stars only ever rise. If Level is above LevelMax, no branch runs and
        // KazanilanYildiz keeps its earlier value.
        if (Level < LevelMax )
        {
            KazanilanYildiz = 1;
            if (simdikiOran < 1)
            {
                PlayerPrefs.SetInt("Map" + LocalVariable.CurrentMapNo.ToString() + "Star", 1);
            }
        }
        else if (Level == LevelMax && WinDurum == 0)
        {
            KazanilanYildiz = 2;
            //gold canavar kesildi ama kaybetti
            if (simdikiOran < 2)
            {
                PlayerPrefs.SetInt("Map" + LocalVariable.CurrentMapNo.ToString() + "Star", 2);
            }
        }
        else if (Level == LevelMax && WinDurum == 1)
        {
            //gold canavarlar kesildi ve kazandı
            KazanilanYildiz = 3;
            if (simdikiOran < 3)
            {
                PlayerPrefs.SetInt("Map" + LocalVariable.CurrentMapNo.ToString() + "Star", 3);
            }
        }


        // Maps 4, 8 and 12 open GameOverMenuPanel while the matching player purchase flag is 0,
        // and map 16 always opens it; every other case opens the next-map panel.
        if (NowMapNo == 4 && LocalVariable.Player2Buying == 0)
        {
            //eger bu harita yeni acildiysa ve player 2 al secenegi varsa, hemen al secenegi acilsin.
            GameOverMenuPanel.gameObject.SetActive(true);
        }
        else if (NowMapNo == 8 && LocalVariable.Player3Buying == 0)
        {
            GameOverMenuPanel.gameObject.SetActive(true);
        }
        else if (NowMapNo == 12 && LocalVariable.Player4Buying == 0)
        {
            GameOverMenuPanel.gameObject.SetActive(true);
        }
        else if (NowMapNo == 16)
        {
            GameOverMenuPanel.gameObject.SetActive(true);
        }
        else
        {
            GameOverNextMenuPanel.gameObject.SetActive(true);           
        }            
    }

    public void NextButonu()
    {
        // Resets Paused to 1 before loading; GiftBox only moves while Paused is 1.
        UIBTNPauseGame.Paused = 1f;
        // The next scene name is built from the current map number plus one.
        SceneManager.LoadScene("Map_" + (LocalVariable.CurrentMapNo + 1).ToString());
    }
    public void LevelPlus()
    {
        // Goes through the Level setter, so clamping and NextStage apply.
        Level++;
    }
}
