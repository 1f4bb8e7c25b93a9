/*
 * Rotates 0.05 degrees about Z each physics step, with the direction flipped by invert.
 */
using UnityEngine;
[System.Serializable]
public class Rotateslow : MonoBehaviour{
 public  bool invert;
   public void  FixedUpdate (){   if (invert) transform.Rotate(0,0,-0.05f);
   else  transform.Rotate(0,0,0.05f);
  }}
