/*
 * Clickable menu item that turns gray on hover and black on exit, and loads the scene named
 * "browser" on mouse release.
 */
using UnityEngine;
[System.Serializable]
public class BrowserMenuButton : MonoBehaviour{
 public Camera menucam;
 public GameObject menu;
   public void  OnMouseUp (){   click();
  }
   public void  OnMouseOver (){   renderer.material.color=Color.gray;
  }
   public void  OnMouseExit (){   renderer.material.color=Color.black;
  }   public void  click (){Application.LoadLevel("browser");
  }}
