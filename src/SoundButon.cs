/*
 * Plays a click sound by spawning a fresh copy of EffectSoundPrefab on every button press.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButon : MonoBehaviour
{
    public GameObject EffectSoundPrefab;
    // Use this for initialization
    void Start()
    {
        GetComponent<Button>().onClick.AddListener(() =>
        {
            Instantiate(EffectSoundPrefab);
                   
        });
    }
}
