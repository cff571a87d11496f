/*
 * Destroys any copy created while one exists. The surviving object is removed once its clip has
 * played.
 */
using UnityEngine;

public class EffectSound : MonoBehaviour {
	static bool Created = false;

	void Awake ()
	{
		if (!Created) {
			Created = true;
			DontDestroyOnLoad(this.gameObject);
		}
		else{
			Destroy(this.gameObject);
		}
	}

	void Start () {
		// Clip length over pitch: a 2 s clip at pitch 2 is removed at 1.1 s.
		float dar = GetComponent<AudioSource>().clip.length/GetComponent<AudioSource>().pitch;
		Invoke("DelOBJ",dar+0.1f );
	}
	void DelOBJ()
	{
		Created = false;
		Destroy(gameObject);
	}
}
