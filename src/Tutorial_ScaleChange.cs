/*
 * Pulses this object's scale while LocalVariable.Tutorial equals TutorialOrder. Update starts
 * AnimFonk on that match, then stops it and restores scale 1 once the value moves on. Because
 * calisma goes 0, 1, 2 and never returns, the pulse runs at most once.
 */
using UnityEngine;

public class Tutorial_ScaleChange : MonoBehaviour
{

    public float ScaleMin = 1f;
    public float ScaleMax = 1.2f;
    [Range(0f, 0.5f)]
    public float Speed_Time = 0.05f;
    public float ChangeValue = .01f;

    public int TutorialOrder;

    bool Yon;
    float Scale;
    float AnimSpeed;
    int calisma;

    void Start()
    {
        Scale = ScaleMin;
        if (LocalVariable.Tutorial >= 0)
            LocalVariable.Tutorial = 0;
    }

    void Update()
    {        
        if (calisma == 0 && LocalVariable.Tutorial == TutorialOrder)
        {
            InvokeRepeating("AnimFonk", Speed_Time, Speed_Time);
            calisma = 1;
        }
        else if (calisma == 1 && LocalVariable.Tutorial != TutorialOrder)
        {
            CancelInvoke("AnimFonk");
            gameObject.transform.localScale = new Vector3(1, 1, 1);
            calisma = 2;
        }
            
    }

    /// <summary>
    /// Yon starts false, so the first tick drops Scale below ScaleMin (1 to 0.99 with the defaults)
    /// and flips it to growing until it passes ScaleMax.
    /// </summary>
    void AnimFonk()
    {
        if (Yon == true)
        {
            Scale += ChangeValue;
            if (Scale > ScaleMax)
            Yon = false;
        }
        else if (Yon == false)
        {
            Scale -= ChangeValue;
            if (Scale < ScaleMin)
            Yon = true;
        }
        gameObject.transform.localScale = new Vector3(Scale, Scale, 1);
    }
   
}
