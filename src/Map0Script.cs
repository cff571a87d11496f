/*
 * Runs a tutorial that loops a ship image and a hand image across the screen, first sideways and
 * then upward, and loads scene Map_1 after the player has pressed continue twice. Update works as
 * a step machine: steps 0, 2 and 4 each do one-time setup and move on, and ContinueButon adds one
 * to Step once the ClockFunc countdown has reached zero. The repeating invokes YatayMove and
 * DikeyMove move both images together and share the delay counter that holds them at the end of
 * each pass.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Map0Script : MonoBehaviour {
	
	public GameObject ShipImg;
	public GameObject HandImg;
	public float YatayStartPositionX; public float YatayStopPositionX; public float YataySpeed;
	public float DikeyStartPositionY; public float DikeyStopPositionY; public float DikeySpeed;
	public Text ContBtnTxt;
	/// <summary>
	/// WaitTime is the countdown length in seconds before continue is accepted. TmpWaitTime is the
	/// running copy, which ContinueButon resets for the next step.
	/// </summary>
	public int WaitTime; private int TmpWaitTime;
	
	private float YatayX;
	private float DikeyY;
	private int delay;
	private int Step;//Adım bazlı anim.

	// Use this for initialization
	void Start () {
		TmpWaitTime = WaitTime;
		Step = 0;
		delay = 2;		
		
		ShipImg.SetActive(false);
		HandImg.SetActive(false);
		
		YatayX = YatayStartPositionX;
		DikeyY = DikeyStartPositionY;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Step==0)
		{
		 ShipImg.SetActive(true);
		 HandImg.SetActive(true);
		 ShipImg.gameObject.GetComponent<Transform>().transform.localPosition = new Vector3(YatayStartPositionX, 50, 0);
		 HandImg.gameObject.GetComponent<Transform>().transform.localPosition = new Vector3(YatayStartPositionX + Random.Range(-25f,35f), -45, -1);	
		 //Clock
		 InvokeRepeating("ClockFunc",0.5f,1);
		 ContBtnTxt.text = "Contunie ("+TmpWaitTime.ToString()+")";	
		 //Move		
		 InvokeRepeating("YatayMove",0,0.05f);
		 Step = 1;
		}	
		else if(Step==2)
		{
			CancelInvoke("YatayMove");
			ShipImg.gameObject.GetComponent<Transform>().transform.localPosition = new Vector3(0, DikeyStartPositionY, 0);
			HandImg.gameObject.GetComponent<Transform>().transform.localPosition = new Vector3(Random.Range(-175f,170f), DikeyStartPositionY, -1);	
			// delay carries over from the sideways passes because both move methods share it.
			InvokeRepeating("DikeyMove",0,0.05f);
			Step = 3;
		}
		else if(Step==4)
		{
			CancelInvoke("DikeyMove");
			ShipImg.SetActive(false);
			HandImg.SetActive(false);
			Step = 5;
			// Marks the tutorial as done in saved settings before the level loads.
			LocalVariable.Tutorial = 1;
			SceneManager.LoadScene("Map_1");
		}
	}
	
	 void YatayMove()
	{
		YatayX = ShipImg.gameObject.GetComponent<Transform>().transform.localPosition.x;
		// Past the stop point the ship waits on delay before jumping back to the start. delay
		// starts at 2, so the first pause holds for 3 calls and jumps on the 4th. Later pauses
		// start from 3, hold for 4 calls and jump on the 5th, 0.05 s apart.
		if(YatayX > YatayStopPositionX)
		{
			if(delay >= 0)
			 {
			 delay--;
			 }
			else
			 {
			 delay = 3;
			 ShipImg.gameObject.GetComponent<Transform>().transform.localPosition = new Vector3(YatayStartPositionX, ShipImg.gameObject.GetComponent<Transform>().transform.localPosition.y, ShipImg.gameObject.GetComponent<Transform>().transform.localPosition.z);
			 HandImg.gameObject.GetComponent<Transform>().transform.localPosition = new Vector3(YatayStartPositionX + Random.Range(-25f,35f), Random.Range(-85f,35f), HandImg.gameObject.GetComponent<Transform>().transform.localPosition.z);	
			 }
		}
		else
		{
		 ShipImg.gameObject.GetComponent<Transform>().transform.Translate(YataySpeed,0,0);	
		 HandImg.gameObject.GetComponent<Transform>().transform.Translate(YataySpeed,0,0);	
		}
	}
	
	 void DikeyMove()
	{
		DikeyY = ShipImg.gameObject.GetComponent<Transform>().transform.localPosition.y;
		if(DikeyY > DikeyStopPositionY)
		{
			if(delay >= 0)
			 {
			 delay--;
			 }
			else
			 {
			 delay = 3;
			 ShipImg.gameObject.GetComponent<Transform>().transform.localPosition = new Vector3(ShipImg.gameObject.GetComponent<Transform>().transform.localPosition.x, DikeyStartPositionY, ShipImg.gameObject.GetComponent<Transform>().transform.localPosition.z);
			 
			 // Puts the hand on the other half of the screen from where it was, so successive
			 // passes alternate sides.
			 if(HandImg.gameObject.GetComponent<Transform>().transform.localPosition.x > 0)
			 {
				HandImg.gameObject.GetComponent<Transform>().transform.localPosition = new Vector3(Random.Range(-175f,0f), DikeyStartPositionY+Random.Range(-15f,15f), HandImg.gameObject.GetComponent<Transform>().transform.localPosition.z);	
			 }
			 else
			 {
			 	HandImg.gameObject.GetComponent<Transform>().transform.localPosition = new Vector3(Random.Range(0f,170f), DikeyStartPositionY+Random.Range(-15f,15f), HandImg.gameObject.GetComponent<Transform>().transform.localPosition.z);	
			 }
			 
			 }
		}
		else
		{
		 ShipImg.gameObject.GetComponent<Transform>().transform.Translate(0,DikeySpeed,0);	
		 HandImg.gameObject.GetComponent<Transform>().transform.Translate(0,DikeySpeed,0);	
		}		
	}
	
	//Clock
	void ClockFunc()
	{
		if(TmpWaitTime > 0)
		{
		 TmpWaitTime--;
		 ContBtnTxt.text = "Contunie ("+TmpWaitTime.ToString()+")";
		}
		else
		{	
		 ContBtnTxt.text = "Contunie";
		}
	}
	
	//CounTine Buton
	public void ContinueButon()
	{
		// Presses made before the countdown ends are ignored.
		if(TmpWaitTime<=0)
		{
			TmpWaitTime = WaitTime;
		    Step++;
		}
		Debug.Log("Buton Basıldı...");
	}
}
