/*
 * Disables the particle emitter in every month except December.
 */
using UnityEngine;
[System.Serializable]
public class snow : MonoBehaviour{public  snow(){}   public void  Start (){   int  month = System.DateTime.Now.Month;
   if (month!=12) particleEmitter.enabled=false;
  }}
