/*
 * Persistent music player. Every 0.233 s it plays the melody while the player is alive outside the
 * scene-0 menu and drums otherwise, with silence past scene 10. Update applies the saved on/off
 * choice by pausing the listener.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class Music : MonoBehaviour {
	
	public static bool IsExiting;
	public AudioSource melo;
	public AudioSource drum;
	public static int MusicEnabled;

	public virtual IEnumerator Start () {
		// Music defaults to on. musicOn and musicOff set both the flag and the key.
		if(!PlayerPrefs.HasKey("music"))
		PlayerPrefs.SetInt("music", 1);
		MusicEnabled = PlayerPrefs.GetInt("music");        
    	DontDestroyOnLoad(this.gameObject);
		melo.volume = 0;
		drum.volume = 0.65f;
		while(true)
		{
			bool menu;
			if(MainMenu.menu && (Application.loadedLevel == 0)) 
			menu = true;
			 else menu = false;
			if(!MainScript.death && !menu)
			{
				melo.volume = 1;
				drum.volume = 0;
			}else
			{
				melo.volume = 0;
				drum.volume = 0.65f;

			}
			
			if(Application.loadedLevel > 10)
			{
				melo.volume = 0;
				drum.volume = 0;
			}
			yield return new WaitForSeconds(0.23333333f);
			
		}
	}
	
	public virtual void Update () {
	if(MusicEnabled == 0)
	AudioListener.pause = true;
	else AudioListener.pause = false;
	// Past scene 1 all audio is muted through the listener volume.
	if(Application.loadedLevel > 1)
	AudioListener.volume = 0;
	else AudioListener.volume = 1;
	}
	public static void musicOn() {
		MusicEnabled = 1;
		PlayerPrefs.SetInt("music", 1);
	}
	public static void musicOff() {
		PlayerPrefs.SetInt("music", 0);
		MusicEnabled = 0;
	}
}
