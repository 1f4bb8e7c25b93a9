/*
 * Loads the scene at build index 0 whenever the left mouse button is pressed.
 */
using UnityEngine;
[System.Serializable]
public class ClickToStart : MonoBehaviour{public  ClickToStart(){}   public void  Update (){   if (Input.GetMouseButtonDown(0)) Application.LoadLevel(0);
  }}
