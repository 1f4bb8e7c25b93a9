/*
 * While MainScript.death is set, places the object at a random unit offset from MainScript.target
 * and orbits it each physics step. The death flag stops FixedUpdate from starting a second
 * coroutine.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Respawning : MonoBehaviour{
 public Transform target;
 public  bool death;   public IEnumerator  now(){   death=true;
   transform.position=MainScript.target;
   transform.position+=Random.onUnitSphere;
   // The loop ends only when MainScript.death clears; death is then reset so a later death can
   // restart it.
   while (MainScript.death)
   {
    transform.RotateAround(MainScript.target,new Vector3(1,1,1),4);
    yield return new WaitForFixedUpdate();
   }
   death=false;
  }   public void  FixedUpdate (){   if (MainScript.death && !death) StartCoroutine_Auto(   now());
  }}
