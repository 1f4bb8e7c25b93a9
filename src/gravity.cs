/*
 * Calls yesgraf on the player each physics step after it stays in this trigger. Clearing the flag
 * each step ends the flip on exit.
 */
using UnityEngine;
using System;

[System.Serializable]
public class gravity : MonoBehaviour {
	
	public GameObject target;
	public bool @event;
	public virtual void Update () {
		target = MainScript.obj;
	}
	
	public virtual void OnTriggerStay(Collider hit) {
	if(hit.tag == "Player")
	{
		@event = true;
	}
	}
	public virtual void FixedUpdate() {
		if(target)
		{
			if(@event) 
			target.SendMessage("yesgraf", SendMessageOptions.DontRequireReceiver);
			@event = false;
		}
	}
}
