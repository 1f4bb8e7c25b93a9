/*
 * Any collision with an object not tagged Player sets this body's vertical velocity to 13 and
 * keeps its X and Z.
 */
using UnityEngine;
[System.Serializable]
public class JumpPadCollision : MonoBehaviour{public  JumpPadCollision(){}   public void  OnCollisionEnter (Collision hit){   if (hit.gameObject.tag!="Player")
   {
    Vector3  velocity = rigidbody.velocity;
    velocity.y = 13;
    rigidbody.velocity=velocity;
   }
  }}
