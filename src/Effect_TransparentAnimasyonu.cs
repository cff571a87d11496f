/*
 * Pulses a UI Text's alpha back and forth between MinTransparent and MaxTransparent, keeping its
 * RGB.
 */
using UnityEngine;

public class Effect_TransparentAnimasyonu : MonoBehaviour {
	
	[Range (0.0f, 0.1f)]
	public float AnimSpeed;
	[Range(0,1)]
	public float MinTransparent;
	[Range(0,1)]
	public float MaxTransparent;
	
	private float R;
	private float G;
	private float B;
	private float A;
	
	private bool Yon;
	void Start () 
	{
		// Halved once, so an AnimSpeed of 0.1 moves alpha 0.05 per frame.
		AnimSpeed/=2.0f;
		Yon=true;

// Keeps the text's RGB. Alpha starts at MinTransparent, as the display does.
R=gameObject.GetComponent<UnityEngine.UI.Text>().color.r;
 G=gameObject.GetComponent<UnityEngine.UI.Text>().color.g;
 B=gameObject.GetComponent<UnityEngine.UI.Text>().color.b; 
A=MinTransparent;
		gameObject.GetComponent<UnityEngine.UI.Text>().color=new Color(R,G,B,MinTransparent);
	}
	
	void Update () 
	{
		if(Yon)
		{
			A+=AnimSpeed;
			
			// Yon flips only after A passes a bound, so alpha can overshoot by up to one step:
			// from 0.77 with step 0.05 and max 0.8, it reaches 0.82.
			if(A > MaxTransparent)
			{
				Yon=false;
			}
		}
		else if(!Yon)
		{
			A-=AnimSpeed;
			
			if(A < MinTransparent)
			{
				Yon=true;
			}
		}

		
		gameObject.GetComponent<UnityEngine.UI.Text>().color=new Color(R,G,B,A);
	}
}
