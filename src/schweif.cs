/*
 * Start removes the collider and Rigidbody, zeroes the trail time, then polls every 0.1 s. go()
 * sets @event and adds a gravity-free Rigidbody. After that, FixedUpdate pushes the object along
 * its local down axis at speed, while the loop adds random torque, lowers speed and schedules
 * destruction once the object has almost stopped.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Schweif : MonoBehaviour{   public IEnumerator  Start (){   Destroy(this.collider);
   Destroy(this.rigidbody);
   if (trail) trail.time=0;
   while (true)
   {
    if (@event)
    {
     print(rigidbody.velocity);
     // Integer Random.Range yields -2 to 1, so the Z torque lies between -140 and 70.
     rot=Random.Range(-2,2);
     if (rot>=30) rot=30;
     if (rot<=-30) rot=-30;
     rigidbody.AddTorque(0,0,rot*70);
     // Speed starts at 8 and drops 0.3 per pass; after 27 passes it reaches -0.1, is set to 0 and
     // the trail is hidden.
     speed-=0.3f;
     if (!(speed>0))
     {
      speed=0;
      if (trail) trail.time=0;
     }
     else  {
      if (trail) trail.time=1;
     }
     yield return new WaitForFixedUpdate();
     // Once velocity is below 0.0001, delete() destroys the object two seconds later, and it may
     // be started again on later passes.
     if (!(Vector3.Distance(Vector3.zero,rigidbody.velocity)>=0.0001f)) StartCoroutine_Auto(     delete());
    }
    yield return new WaitForSeconds(0.1f);
   }
  }
   public void  FixedUpdate (){   if (@event) rigidbody.velocity=transform.TransformDirection(Vector3.down*speed);
  }
   public IEnumerator  delete (){   yield return new WaitForSeconds(2);
   Destroy(this.gameObject);
  }
   public void  go (){   @event=true;
   gameObject.AddComponent(typeof(Rigidbody));
   rigidbody.useGravity=false;
  }
 public float rot,speed=8;
 public  bool @event;
 public TrailRenderer trail;
}
