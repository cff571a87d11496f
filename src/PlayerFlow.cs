/*
 * Every frame adds one to a counter. Each time the counter passes hiz, it raises the shared
 * PlayerSetToData.PlayerLevel by one, up to 4, logs it, steps resimcounter through 0 to 3 and
 * back, and restarts the count. With hiz 60, the level rises on frame 61.
 */
using UnityEngine;

public class PlayerFlow : MonoBehaviour {

	//Animasyon
	public Sprite Picture1; 
	public Sprite Picture2; 
	public Sprite Picture3; 
	public Sprite Picture4;
	public float hiz;
	private float sayac; 
	private int resimcounter; 
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	sayac++;
	
	//---resim animasyon bu seksiyonda---------
			if (sayac > hiz) {
		
				if (PlayerSetToData.PlayerLevel < 4) {
					PlayerSetToData.PlayerLevel++;
				}
		
				Debug.Log("Player Level = "+PlayerSetToData.PlayerLevel +"  Oldu.");
				
				if (resimcounter == 0) {
					resimcounter =1;
				} else if (resimcounter ==1) {
					resimcounter =2;
				} else if (resimcounter ==2) {
					resimcounter =3;
				} else if (resimcounter ==3) {
					resimcounter =0;
				}
				
				sayac = 0;
			}
		}
}
