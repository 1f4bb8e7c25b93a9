using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Camera that eases toward the ball's x.
/// </summary>
[System.Serializable]
public class Cam : MonoBehaviour {
	
/// <summary>
/// Holds x at -800 for three physics steps so the ball has time to be placed, then snaps to it.
/// </summary>
public virtual IEnumerator Start () {
	int i = -800;
	Vector3 x = transform.position;
	x.x = i;
	transform.position = x;
	yield return new WaitForFixedUpdate();
	int i2 = -800;
	Vector3 x2 = transform.position;
	x2.x = i2;
	transform.position = x2;

	yield return new WaitForFixedUpdate();

	int i3 = -800;
	Vector3 x3 = transform.position;
	x3.x = i3;
	transform.position = x3;

	yield return new WaitForFixedUpdate();


	float i4 = MainScript.target.x;
	Vector3 x4 = transform.position;
	x4.x = i4;
	transform.position = x4;
}
public virtual void Update () {
	
	// Moves a quarter of the remaining distance per frame, e.g. ball at 8, camera at 0 gives 2.
	float i = (MainScript.target.x + transform.position.x*3)/4;
	Vector3 x = transform.position;
	x.x = i;
	transform.position = x;
}
}
