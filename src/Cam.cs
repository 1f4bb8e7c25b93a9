/*
 * The camera sits at x -800 for three physics steps, then jumps to the player's x.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class Cam : MonoBehaviour {
	
public virtual IEnumerator Start () {
	Vector3 position = transform.position;
	position.x = -800;
	transform.position = position;
	yield return new WaitForFixedUpdate();
	position = transform.position;
	position.x = -800;
	transform.position = position;

	yield return new WaitForFixedUpdate();

	position = transform.position;
	position.x = -800;
	transform.position = position;

	yield return new WaitForFixedUpdate();


	position = transform.position;
	position.x = MainScript.target.x;
	transform.position = position;
}
public virtual void Update () {
	
	Vector3 position = transform.position;
	// Moves a quarter of the gap each frame: camera at 0 and player at 8 gives (8 + 0*3)/4 = 2.
	position.x = (MainScript.target.x + transform.position.x*3)/4;
	transform.position = position;
}
}
