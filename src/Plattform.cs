/*
 * On any collision, sends the player a new checkpoint: 4 units above this platform (below if
 * overheat), or target for planets. Then it broadcasts go and sends trail.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Plattform : MonoBehaviour {
	
	public Transform Player;

	public Transform send;
	public static bool planet;
	public bool isplanet;
	
	public Vector3 target;
	public Vector3 addVector;
	public bool overheat;
	
	public virtual void OnCollisionEnter() {
		if(!isplanet)
		{
		if(overheat)
		addVector = new Vector3(0,-4,0);
		else addVector = new Vector3(0,4,0);

		Player.gameObject.SendMessageUpwards("moving", transform.position+addVector, SendMessageOptions.DontRequireReceiver);
		}
		else Player.gameObject.SendMessageUpwards("moving", target, SendMessageOptions.DontRequireReceiver);
		gameObject.BroadcastMessage("go", SendMessageOptions.DontRequireReceiver);
		if(send != null)
		send.SendMessageUpwards("trail", SendMessageOptions.DontRequireReceiver);
		if(isplanet)
		planet = true;
	}
	public virtual void OnDrawGizmos() {
		Gizmos.DrawSphere(target, 1);
	}
}
