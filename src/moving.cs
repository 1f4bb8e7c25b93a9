/*
 * Moves the object back and forth between its start position and start+end. Progress advances 0.15
 * per physics step up to 100, then falls back to 0.
 */
using UnityEngine;
[System.Serializable]
public class moving : MonoBehaviour{
 public  Vector3 end;
 public Vector3 start;
 public float Progress;
 public  bool @event;
 public  int movespeed;
 public  bool move;
 public float speed;
   public void  Start (){   start=transform.position;
   speed=0.3f;
   if (move) speed=movespeed;
  }
   public void  FixedUpdate (){   if (!@event)
   {
    // At 0.15 per step, Progress passes 100 after 667 steps (100.05) and reverses; Lerp clamps t
    // to 1, so the overshoot stays at the end point.
    Progress+=0.15f;
    if (Progress>100) @event=true;
   }
   else
   {
    Progress-=0.15f;
    if (Progress<0) @event=false;
   }
   transform.position=Vector3.Lerp(start,start+end,Progress/100);
  }
   public void  OnDrawGizmos (){   Gizmos.color=Color.blue;
   // The gizmo line starts 4 units along Z from the current position and ends at position+end, not
   // start+end.
   Gizmos.DrawLine(transform.position+new Vector3(0,0,4),transform.position+end);
  }
 public moving() { movespeed = 0; speed = 0.3f; }
}
