/*
 * Each physics step, moves this object to z 3 while the shared button is red and to z 0 otherwise.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Blue : MonoBehaviour {
	
public virtual void FixedUpdate () {
	if(MainScript.button == "red")
	{
		Vector3 position = transform.position;
		position.z = 3;
		transform.position = position;
	}else
	{
		Vector3 position = transform.position;
		position.z = 0;
		transform.position = position;
	}
}
}
