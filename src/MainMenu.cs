/*
 * Sets up the title scene: applies the saved fullscreen choice, spawns music once and opens the
 * menu. Play closes it, and the object destroys itself after one physics step once the player is
 * right of x -10.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class MainMenu : MonoBehaviour {
	
	public Camera cam;
	public static bool menu = true;
	public bool waitframe = false;
	public GameObject music;
	public static bool skip;
	public virtual IEnumerator Start() {
		if(!PlayerPrefs.HasKey("fullscreen"))
		PlayerPrefs.SetInt("fullscreen", 1);
		if(PlayerPrefs.GetInt("fullscreen")==1)
		Screen.SetResolution(Screen.resolutions[Screen.resolutions.Length-1].width, Screen.resolutions[Screen.resolutions.Length-1].height, true);
		else Screen.SetResolution(800, 600, false);
		// Music persists across loads, so an existing clone is kept instead of duplicated.
		if(GameObject.Find("Music(Clone)")==null)
		{
			Instantiate(music, Vector3.zero, Quaternion.identity);
		}
		menu = true;
		yield return new WaitForFixedUpdate();
		waitframe = true;
		// skip makes Menu remove the intro on later loads.
		skip = true;
	}
	 
	
	public virtual void Play() {
		print("got");
		menu = false;
		if(cam)
		cam.enabled = false;
	}
	public virtual void Update () {
	if(!(MainScript.target.x <= -10))
	if(waitframe)
	Destroy(this.gameObject);
	}

}
