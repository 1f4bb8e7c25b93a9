/*
 * Spins about Z each physics step: 0.15 degrees, reversed when invert is set, or 0.3 degrees the
 * negative way when fast, which ignores invert.
 */
using UnityEngine;
[System.Serializable]
public class Rotate : MonoBehaviour{
 public  bool invert,fast;
   public void  FixedUpdate (){   if (!fast)
   {
    if (invert) transform.Rotate(0,0,-0.15f);
    else transform.Rotate(0,0,0.15f);
   }
   else  transform.Rotate(0,0,-0.3f);
  }}
