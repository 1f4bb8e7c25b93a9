/*
 * Once planetcheck supplies a target, orbits it by 0.05 degrees about the Z axis each physics
 * step; without a target it stays still.
 */
using UnityEngine;
[System.Serializable]
public class rotatearound : MonoBehaviour{public  rotatearound(){}
 public Transform target;
   public void  FixedUpdate (){   if (target) transform.RotateAround(target.position,new Vector3(0,0,-0.1f),-0.05f);
  }   public void  planetcheck ( Transform  trans){   target=trans;
  }}
