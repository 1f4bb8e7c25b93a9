/*
 * On any trigger entry, sends "boost" with the configured velocity to each listed brick; bricks
 * without a receiver are skipped.
 */
using UnityEngine;
[System.Serializable]
public class bricktrigger : MonoBehaviour{
 public GameObject[] bricks;
 public Vector3 velocity;
   public void  OnTriggerEnter (){   foreach (GameObject brick in bricks) brick.SendMessage("boost",velocity,SendMessageOptions.DontRequireReceiver);
  }}
