/*
 * Empty component; Start and Update do nothing.
 */
using UnityEngine;
using System;

[System.Serializable]
public class LevelLoader : MonoBehaviour {
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
		
	}
}
