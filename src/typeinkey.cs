/*
 * Key entry screen. OnGUI takes up to 9 characters, parses them when "enter" is pressed and sets
 * gotkey, and the next Update starts checkKey. checkKey seeds Random with 42 and draws numbers,
 * scaling each to at least eight digits. A match stores the key in "cdkey" and loads scene 0;
 * otherwise the input is cleared and scene 0 is loaded anyway.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class typeinkey : MonoBehaviour{
 public string keystring;
 public  int key;
 public  int xplus;
 public  bool input;
 public  int RemainingTries;
 public  int rankey;
 public  bool gotkey;
 public Transform writer;
 public typeinkey() { RemainingTries = 11000; }
   public void  Start (){   Screen.SetResolution(800,600,false);
  }
   /// <summary>
   /// xplus is recomputed every frame as half the screen width, so the GUI stays centered after a
   /// resize.
   /// </summary>
   public void  Update (){   xplus=(int)(Screen.width*0.5f);
   if (gotkey)
   {
    // Clearing gotkey before starting the coroutine ensures one press starts only one check.
    gotkey=false;
    StartCoroutine_Auto(    checkKey());
   }
  }
   public void  OnGUI (){   if (!input)
   {
    GUI.Box(new Rect(xplus-70,10,140,25),"enter your key here");
    keystring=GUI.TextField(new Rect(xplus-50,50,100,20),keystring,9);
    if (GUI.Button(new Rect(xplus-70,80,60,20),"enter")) 
    {
     key=int.Parse(keystring);
     input=true;
     gotkey=true;
    }
    if (GUI.RepeatButton(new Rect(xplus+10,80,60,20),"quit")) Application.Quit();
   }
   else  GUI.Box(new Rect(xplus-70,50,140,25),"pleas wait");
  }   public System.Collections.IEnumerator checkKey (){   yield return new WaitForSeconds(0.1f);
   print("keycheck");
   // The fixed seed makes the sequence of candidates the same on every run.
   Random.seed=42;
   while (RemainingTries>=0)
   {
    rankey=(int)(Random.value*10000000);
    while (rankey<10000000) rankey*=10;
    // Candidates are sent to writer as "lulz" only once RemainingTries has dropped to 998 or less.
    if (RemainingTries<=998)  writer.SendMessageUpwards("lulz",rankey.ToString(),SendMessageOptions.DontRequireReceiver);
    if (rankey==key)
    {
     RemainingTries=0;
     print("thisisit");
     PlayerPrefs.SetInt("cdkey",key);
     PlayerPrefs.Save();
     // The key is saved before the switch to 2560x1440 fullscreen and the load of scene 0.
     Screen.SetResolution(2560,1440,true);
     Application.LoadLevel(0);
    }
    else  RemainingTries--;
   }
   input=false;
   keystring=string.Empty;
   Application.LoadLevel(0);
  }}
