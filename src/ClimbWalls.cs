/*
 * Raises this object 0.015 units per physics step while it is below the player.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ClimbWalls : MonoBehaviour {
	
public virtual void FixedUpdate () {
	
	if(MainScript.target.y > transform.position.y)
	{
	Vector3 position = transform.position;
	position.y += 0.015f;
	transform.position = position;
	}
}
}
