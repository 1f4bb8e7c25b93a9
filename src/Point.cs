/*
 * Spinning pickup that sends Coinp to the main camera on start and Coinm when destroyed by any
 * trigger entry.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Point : MonoBehaviour {
	
	public bool rot = true;
	
	public virtual void Start () {
		Camera.mainCamera.SendMessage("Coinp", SendMessageOptions.DontRequireReceiver);
	}
	public virtual void FixedUpdate () {
		transform.Rotate(0,1.5f,0);
	}
	
	
	public virtual void OnTriggerEnter () {
		Destroy(gameObject);
	}
	
	public virtual void OnDestroy () {
		// The main camera may already be gone during teardown.
		if(Camera.mainCamera)
		Camera.mainCamera.SendMessage("Coinm", SendMessageOptions.DontRequireReceiver);
	}
}
