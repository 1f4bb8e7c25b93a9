/*
 * Keeps the part only while the player's x is in [min, max). Outside that range the part is
 * destroyed, and on re-entry a copy of placehold is spawned at the origin.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Part : MonoBehaviour {
	
	public int min;
	public int max = 3;
	public Transform part;
	public Transform placehold;
	public bool @event;
	
	public virtual void FixedUpdate () {
		if(@event == false)
		{
			// For min 0, max 3, x 3 is outside and x 0 inside.
			if(MainScript.target.x < min || !(MainScript.target.x < max))
			{
				Destroy(part.gameObject);
				@event = true;
			}
		}else
		if(!(MainScript.target.x < min) && MainScript.target.x < max)
		reset();
	}
	
	public virtual void OnDrawGizmos () {
		// Integer midpoint truncates: (0+3)/2 = 1.
		Gizmos.DrawLine(new Vector3(max, 8,0),new Vector3((max+min)/2, 2, 0));
		Gizmos.DrawLine(new Vector3(min, 8,0),new Vector3((max+min)/2, 2, 0));
	}
	
	public virtual void death () {
		
		if(part)
			part.BroadcastMessage("brick",SendMessageOptions.DontRequireReceiver);
	}

	public virtual void reset () {
		Transform child = Instantiate(placehold, Vector3.zero, Quaternion.identity) as Transform;
		part = child;
		@event = false;

	}
}
