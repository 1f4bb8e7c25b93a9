/*
 * Intro screen: removed with its cameras when MainMenu.skip is set. Otherwise a click after 4
 * seconds plays one's animation once.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Menu : MonoBehaviour {
	
	public bool IntroShown;
	
	public bool OutroShown;
	public Transform one;
	public bool @event;
	public Camera[] cams;
	
	public virtual void Start () {
		if(MainMenu.skip)
		{
			Destroy(gameObject);
			foreach(Camera c in cams)
			Destroy(c.gameObject); 
		}
	}
	
	public virtual void Update () {
		if(Input.GetMouseButtonDown(0) && !(Time.timeSinceLevelLoad <= 4))
		if(@event == false)
		{
			one.animation.Play();
			@event = true;
		}



	}
}
