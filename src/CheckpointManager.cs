using UnityEngine;
using System;

/// <summary>
/// Collects every object tagged Check, sorted by x.
/// </summary>
[System.Serializable]
public class CheckpointManager : MonoBehaviour {
	
	public GameObject[] points;
	
	public virtual void Start () {
		
		points = GameObject.FindGameObjectsWithTag("Check");
		Array.Sort(points, (a, b) => a.transform.position.x.CompareTo(b.transform.position.x));
	}
}
