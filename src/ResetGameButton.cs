/*
 * Menu button that turns gray on hover and loads scene index 2 on mouse release.
 */
using UnityEngine;
[System.Serializable]
public class ResetGameButton : MonoBehaviour{public  ResetGameButton(){}   public void  OnMouseUp (){   Application.LoadLevel(2);
  }   public void  OnMouseOver (){   renderer.material.color=Color.gray;
  }   public void  OnMouseExit (){   renderer.material.color=Color.black;
  }   public void  Update (){   if (Input.GetKey("d"))
  {
   // Holding D deletes the stored "cdkey" preference, saves and quits, so key.Start will load
   // scene 2 the next time it runs.
   print("destroy");
   PlayerPrefs.DeleteKey("cdkey");
   PlayerPrefs.Save();
   Application.Quit();
  }
 }}
