/*
 * Pause menu. Any key press sets timeScale to 0, except on iPhone, in the main menu, or once
 * MainScript.target.x reaches 3135.5. OnGUI then shows an options window and raises the blender
 * material's alpha to 0.7; "back to game" restores timeScale 1, which drops the alpha to 0. Start
 * applies the stored "anti" preference as antialiasing 0 or 8, creating it as 0 if it is missing.
 */
using UnityEngine;
[System.Serializable]
public class optionwindow : MonoBehaviour{
 public GUISkin skin;
 public  Material blender;
 public static  bool music=true;
   public void  Start (){   if (!PlayerPrefs.HasKey("anti")) PlayerPrefs.SetInt("anti",0);
   if (PlayerPrefs.GetInt("anti")==0) QualitySettings.antiAliasing=0;
   else  QualitySettings.antiAliasing=8;
  }
   public void  Update (){   if (Input.anyKeyDown && Application.platform!=RuntimePlatform.IPhonePlayer && !MainMenu.menu && !(MainScript.target.x>=3135.5f))
  Time.timeScale=0;
 }
   public void  OnGUI (){   GUI.skin=skin;
   if (Time.timeScale==0)
   {
    Color  tint = blender.color;
    tint.a = 0.7f;
    blender.color=tint;
    GUI.Window(0,new Rect(Screen.width/2-230,Screen.height/2-150,500,400),
          delegate (int index){
            Options();
           },string.Empty);
   }
   else
   {
    Color  tint = blender.color;
    tint.a = 0;
    blender.color=tint;
   }
  }   public void  Options (){   GUI.Button(new Rect(100,40,200,50),"Menu");
   // The music button's label follows AudioListener.pause, and Music.musicOff or Music.musicOn
   // does the switching.
   if (!AudioListener.pause)
   {
    if (GUI.Button(new Rect(100,100,400,50),"turn music off")) 
     Music.musicOff();
   }
   else {
    if (GUI.Button(new Rect(100,100,400,50),"turn music on")) 
     Music.musicOn();
   }
   if (GUI.Button(new Rect(100,160,400,50),"back to game")) 
    Time.timeScale=1;
  }}
