using UnityEngine;
using System;

[System.Serializable]
public class ClimbWalls : MonoBehaviour {
	
/// <summary>
/// Rises 0.015 per physics step while the ball is above it.
/// </summary>
public virtual void FixedUpdate () {
	
	if(MainScript.target.y > transform.position.y)
	{
	float i = transform.position.y;
	Vector3 x = transform.position;
	x.y = i+0.015f;
	transform.position = x;
	}
}
}
