/*
 * Holds a mesh array; Start and Update are empty.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Numbers : MonoBehaviour {
	
	public Mesh[] num;
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
}
