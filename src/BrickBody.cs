/*
 * Records the brick's starting pose on Start and restores it when brick() runs the death
 * coroutine. boost() only launches a brick that is still at that pose, and every Rigidbody it sets
 * up is locked on the Z axis.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class BrickBody : MonoBehaviour{public  BrickBody(){}   public void  Start (){   pos=transform.position;
   rot=transform.rotation;
   rigidbody.constraints=RigidbodyConstraints.FreezePositionZ;
  }   public IEnumerator  death (){   if (transform.position!=pos)
   {
    // Only a displaced brick is reset. The old Rigidbody is destroyed and a fresh one is added 0.1
    // s later, which clears its velocity and sets mass 30 with no gravity.
    transform.position=pos;
    transform.rotation=rot;
    Destroy(this.rigidbody);
    yield return new WaitForSeconds(0.1f);
    gameObject.AddComponent(typeof(Rigidbody));
    rigidbody.mass=30;
    rigidbody.useGravity=false;
    rigidbody.constraints=RigidbodyConstraints.FreezePositionZ;
   }
  }   public void  brick (){StartCoroutine_Auto(   death());
  }   public void  boost ( Vector3  velocity){   if (transform.position==pos && rigidbody)
   {
    rigidbody.velocity=velocity;
    rigidbody.mass=300;
   }
  }
 public Vector3 pos;
 public Quaternion rot;
 public  bool rotate;
}
