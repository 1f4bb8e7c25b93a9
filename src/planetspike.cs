/*
 * Once Plattform.planet becomes true, adds a Rigidbody a single time; @event prevents it from
 * being added again.
 */
using UnityEngine;
[System.Serializable]
public class planetspike : MonoBehaviour{
 public  bool @event;
   public void  Update (){   if (Plattform.planet && !@event)
   {
    gameObject.AddComponent(typeof(Rigidbody));
    @event=true;
   }
  }}
