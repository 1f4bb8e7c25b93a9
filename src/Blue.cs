using UnityEngine;
using System;

/// <summary>
/// Moves this block between depth 3 and 0 depending on the current button colour.
/// </summary>
[System.Serializable]
public class Blue : MonoBehaviour {
	
public virtual void FixedUpdate () {
	if(MainScript.button == "red")
	{
		int i = 3;
		Vector3 x = transform.position;
		x.z = i;
		transform.position = x;
	}else
	{
		int i = 0;
		Vector3 x = transform.position;
		x.z = i;
		transform.position = x;
	}
}
}
