/*
 * Continue button: a click sends Play to the menu object, and with no saved checkpoint it is
 * dimmed and loses its collider so mouse events stop.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Checkpoint : MonoBehaviour {
	public Camera menucam;
	public GameObject menu;
	

	public virtual void Start () {
		
		// A missing key also reads as 0, and MainScript writes 0 as its default x, so both count
		// as no checkpoint.
		if(PlayerPrefs.GetFloat("checkpointx") == 0)
		{
			renderer.material.color = Color.Lerp(Color.grey, Color.white, 0.1f);
			Destroy(collider);
		}
	}
	
	public virtual void OnMouseUp () {
		click();

	}

	public virtual void OnMouseOver() {
		renderer.material.color = Color.gray;
	}
	
	public virtual void OnMouseExit() {
		renderer.material.color = Color.black;
	}
	
	public virtual void click() {
		menu.SendMessage("Play", SendMessageOptions.DontRequireReceiver);
	}
}
