using UnityEngine;
using System;

/// <summary>
/// Oyunun geneline hakim tüm sahnelere bakan script. Bütün oyunun akışını bu script yazdırıyoruz.
/// Sonrasındaki tüm işlemleri stage başlattığımız scriptte yazıyoruz :) 
/// </summary>
public class StageManager : MonoBehaviour
{

    /// <summary>
    /// Bütün oyun sahneleri burda işlenir.
    /// </summary>
    STAGE[] ListStage = new STAGE[] { STAGE.EnemySpaw, STAGE.DrainBoom,STAGE.Bot1
    };

    private int currentStageIndex = 0;

    /// <summary>
    /// The current stage, read from ListStage in order.
    /// </summary>
    [HideInInspector]
    public STAGE stage { get { return ListStage[currentStageIndex]; } }


    public static StageManager Instance;

    void Awake()
    {
        // The last StageManager to run Awake becomes Instance.
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Moving on shows the warning and wait first, then advances. After the last stage in the list,
    /// the game is won.
    /// </summary>
    public void NextStage()
    {
        if ((currentStageIndex < ListStage.Length - 1))
        {
      

            GameManager.Instance.WarningOn(13);
            GameManager.Instance.WaitOn(13);
            currentStageIndex++;

        }
        else
        {
            Win();
        }
    }

    void Win()
    {
        GameManager.Instance.GameWin();
    }
}

public class StageObject
{
    public string name;

    public System.Action StartStageAction;
    public System.Action UpdateStageAction;
    public System.Action CompleteAction;
    //başlat
    public StageObject(string name, System.Action StartStageAction, System.Action UpdateStageAction, System.Action CompleteAction)
    {
        this.name = name;
        this.StartStageAction = StartStageAction;
        this.UpdateStageAction = UpdateStageAction;
        this.CompleteAction = CompleteAction;
    }
}
