/*
 * Each physics step moves the object to z 3 while the shared MainScript.button is "blue", and
 * otherwise back to z 0.
 */
using UnityEngine;
[System.Serializable]
public class Red : MonoBehaviour{public  Red(){}   public void  FixedUpdate (){   if (MainScript.button=="blue")
   {
    Vector3  position = transform.position;
    position.z = 3;
    transform.position=position;
   }
   else
   {
    Vector3  position = transform.position;
    position.z = 0;
    transform.position=position;
   }
  }}
