/*
 * Grows this object to 1.1 scale once the player's x reaches it.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Big : MonoBehaviour {
	
public virtual void Update () {
	if(MainScript.target.x >= transform.position.x)
	transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
}
}
