/*
 * Counts down the things as they are destroyed, shows the count as a mesh, and at zero lets the
 * door move along y.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Counttext : MonoBehaviour {
	
	public MeshFilter NumberRenderer;
	public Mesh[] numbers;
	public int number = 3;
	public GameObject[] things;
	public int oldnumber = 3;
	public GameObject door;
	public bool @event;
	public virtual void Start () {
		renderer.material.color = Color.black;
		NumberRenderer.mesh = numbers[number];
		oldnumber = number;

	}
	
	public virtual void FixedUpdate () {
		// The count is rebuilt from oldnumber every step, so numbers needs at least number+1
		// meshes.
		number = oldnumber;
		foreach(GameObject thing in things)
		if(thing==null)
		number--;
		NumberRenderer.mesh = numbers[number];
		if(number == 0)
		if(!@event)
		{
			door.AddComponent(typeof(Rigidbody));
			door.rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezePositionX;
			@event = true;
		}
	}
}
