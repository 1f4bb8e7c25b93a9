/*
 * Every frame, enforces 800x600 when windowed and the last entry of Screen.resolutions when
 * fullscreen, and records the mode in the "fullscreen" preference.
 */
using UnityEngine;
[System.Serializable]
public class resolutioncontrol : MonoBehaviour{public  resolutioncontrol(){}   public void  Update (){   if (!Screen.fullScreen)
  {
   // The resolution is changed only when the size differs, so SetResolution and the preference
   // write do not run every frame.
   if (Screen.width!=800 || Screen.height!=600)
   {
    Screen.SetResolution(800,600,false);
    PlayerPrefs.SetInt("fullscreen",0);
   }
  }
  else
  {
   if (Screen.width!=Screen.resolutions[Screen.resolutions.Length-1].width || Screen.height!=Screen.resolutions[Screen.resolutions.Length-1].height)
   {
    Screen.SetResolution(Screen.resolutions[Screen.resolutions.Length-1].width,Screen.resolutions[Screen.resolutions.Length-1].height,true);
    PlayerPrefs.SetInt("fullscreen",1);
   }
  } 
 }}
