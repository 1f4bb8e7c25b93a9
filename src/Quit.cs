/*
 * Quit button that tints on hover, exits on click and removes itself on iPhone.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Quit : MonoBehaviour {
	public virtual void OnMouseUp () {
		Application.Quit();
	}
		public virtual void OnMouseOver() {
		renderer.material.color = Color.gray;
	}
	
	public virtual void OnMouseExit() {
		renderer.material.color = Color.black;
	}

	public virtual void Start() {
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		Destroy(this.gameObject);
	}
}
