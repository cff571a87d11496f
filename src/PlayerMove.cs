/*
 * Drags the player by touch or mouse. The target is where the ship stood when the pointer first
 * moved, plus the pointer's offset from where the press began. ilkmi tracks the press: 0 idle, 1
 * pressed, 2 origin captured. Each frame the ship eases a fraction Speed of the way toward the
 * target and is clamped to the CameraSize bounds.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour {

	//public
	[Range(0.1f,1.0f)]
	public float Speed;
	
	//Private
	private Vector2 MouseStartDeger;
	private Vector2 MouseSonDeger;
	private Vector2 BaslangicDeger;
	private int ilkmi = 0;

	Vector3 MousePosition{
	get{
		Vector3 position = new Vector3();
		
		position = Input.mousePosition;
		// Subtracting the camera position gives the point relative to the camera.
		position = Camera.main.ScreenToWorldPoint(position)
					- Camera.main.transform.position;
		
		return position;
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetMouseButtonDown(0) && ilkmi == 0)
		{
		 MouseStartDeger.x = MousePosition.x;
		 MouseStartDeger.y = MousePosition.y;
		 ilkmi = 1; 
		}
		
		if(Input.GetMouseButton(0))
		{
		 if(MousePosition.x != MouseStartDeger.x || MousePosition.y != MouseStartDeger.y)
          {
		   MouseSonDeger.x = MousePosition.x;
		   MouseSonDeger.y = MousePosition.y;
			 
		   float FarkX = MouseSonDeger.x - MouseStartDeger.x;
		   float FarkY = MouseSonDeger.y - MouseStartDeger.y;
		 
		   // The ship's origin is captured on the first movement, not on the press, so a press
		   // that stays still never moves the ship.
		   if(ilkmi==1)
		    {
			  BaslangicDeger = new Vector2(transform.position.x,transform.position.y);  
			  ilkmi = 2;
		    }
		    
			//Position
			Vector3 _destination = new Vector3(BaslangicDeger.x + FarkX,BaslangicDeger.y + FarkY ,transform.position.z);
		   
		   //smoot hareket için...
		   Vector3 _position = Vector3.Lerp(transform.position, _destination, Speed);
		   
		    //sınırlandır
		    _position.x = Mathf.Clamp (_position.x, CameraSize.left, CameraSize.right);
	 	    _position.y = Mathf.Clamp (_position.y, CameraSize.bottom, CameraSize.top);
		    
		   transform.position = _position;
		  }

		}
		
		if(Input.GetMouseButtonUp(0))
		{
			ilkmi = 0;
		}
	}
}
