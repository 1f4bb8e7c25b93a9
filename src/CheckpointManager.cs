using UnityEngine;
using System;

/// <summary>
/// Collects every object tagged Check and sorts the resulting array.
/// </summary>
[System.Serializable]
public class CheckpointManager : MonoBehaviour {
	
	public GameObject[] points;
	
	public virtual void Start () {
		
		points = GameObject.FindGameObjectsWithTag("Check");
		Array.Sort(points);
	}
}
