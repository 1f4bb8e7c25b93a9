/*
 * When hit by an object on layer 11, removes its own Rigidbody and snaps its rotation to identity,
 * which freezes it.
 */
using UnityEngine;
[System.Serializable]
public class helpdooor : MonoBehaviour{public  helpdooor(){}   public void  OnCollisionEnter (Collision hit){   if (hit.gameObject.layer==11)
   {
    Destroy(this.rigidbody);
    transform.rotation=Quaternion.identity;
   }
  }}
