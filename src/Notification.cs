using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Queues notices and shows them one at a time; the Animator's events are expected to call Showing
/// and Hiding.
/// </summary>
public class Notification : MonoBehaviour {
	public static Notification Instance = null;
	public List<NotifySignle> ListNotify;
	/// <summary>
	/// Static, so the busy flag is shared across instances; each scene's notices start with it clear.
	/// </summary>
	public static bool NotificationShowing = false;
	// Use this for initialization
	void Awake()
	{
	 Instance = this;
	}
	void Start () {
		ListNotify = new List<NotifySignle>();
		NotificationShowing = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
	  // Dequeues only while nothing is showing, keeping notices in the order they were added.
	  if(NotificationShowing==false && ListNotify.Count>0)
	  {
		NotifySignle TempLocal = ListNotify[0];
		ListNotify.RemoveAt(0);
		SetNotify(TempLocal.message, TempLocal.time);
	  }
	}
	
	public void Hiding()
	{
	 NotificationShowing = false;
	}
	public void Showing()
	{
	 NotificationShowing = true;
	}
	public void AddNotify(string _text, float _time)
	{
	 ListNotify.Add(new NotifySignle(_text,_time));
	}

	void SetNotify(string txt, float time)
	{
		GetComponent<Text>().text = txt;
		AppearNotification();
		// time is the seconds before the hide animation is triggered.
		Invoke("DisappearNotification", time);
	}
	//izleç görünicek
	void AppearNotification()
	{
		GetComponent<Animator>().SetTrigger("Appear");
	}
	//izleç Kaybolsun
	void DisappearNotification()
	{
		GetComponent<Animator>().SetTrigger("Disappear");
	}
	
}
public class NotifySignle
{
  public string message;
  public float time;
  
  public NotifySignle(string _message,float _time)
  {
   message = _message;
   time = _time;
  }
}
