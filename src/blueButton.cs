/*
 * While something stays in its trigger, sends "blue" up the Player-tagged object's hierarchy, and
 * spins about Y once its rotation has a nonzero x component.
 */
using UnityEngine;
[System.Serializable]
public class blueButton : MonoBehaviour{public  blueButton(){}   public void  FixedUpdate (){   if (transform.rotation.x!=0) transform.Rotate(0,1,0);
  }   public void  OnTriggerStay (){   GameObject  player = GameObject.FindWithTag("Player");
   player.SendMessageUpwards("blue",SendMessageOptions.DontRequireReceiver);
  }}
