/*
 * While something stays in its trigger, sends "red" up the Player-tagged object's hierarchy. It
 * spins about Y once its rotation's x component is nonzero.
 */
using UnityEngine;
[System.Serializable]
public class RedButton : MonoBehaviour{public  RedButton(){}   public void  FixedUpdate (){   if (transform.rotation.x!=0) transform.Rotate(0,1,0);
  }   public void  OnTriggerStay (){   GameObject  player = GameObject.FindWithTag("Player");
   player.SendMessageUpwards("red",SendMessageOptions.DontRequireReceiver);
  }}
