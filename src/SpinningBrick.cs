/*
 * Same reset-and-boost brick as BrickBody, but with mass 1. When rotate is set, it adds a constant
 * Z torque of 2.5 each physics step.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class SpinningBrick : MonoBehaviour{public  SpinningBrick(){}   public void  Start (){   pos=transform.position;
   rot=transform.rotation;
   rigidbody.constraints=RigidbodyConstraints.FreezePositionZ;
   rigidbody.mass=1;
  }   public IEnumerator  death (){   if (transform.position!=pos)
   {
    transform.position=pos;
    transform.rotation=rot;
    // The replacement Rigidbody is set to mass 30 and then to 1 at the end, so its final mass is
    // 1.
    Destroy(this.rigidbody);
    yield return new WaitForSeconds(0.1f);
    gameObject.AddComponent(typeof(Rigidbody));
    rigidbody.mass=30;
    rigidbody.useGravity=false;
    rigidbody.constraints=RigidbodyConstraints.FreezePositionZ;
    rigidbody.mass=1;
   }
  }   public void  brick (){StartCoroutine_Auto(   death());
  }   public void  FixedUpdate (){   if (rotate && rigidbody) rigidbody.AddTorque(0,0,2.5f);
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
