using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundObject : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // The real playing time is clip length divided by pitch. A 2 s clip at pitch 2 lasts 1 s.
        // The added 0.1 s lets it finish before destruction.
        float cliplength = GetComponent<AudioSource>().clip.length / GetComponent<AudioSource>().pitch; // Yani Media uzunluğu...

        Invoke("DelOBJ", cliplength + 0.1f);
  
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void DelOBJ()
    {
        Destroy(gameObject);
    }
}
