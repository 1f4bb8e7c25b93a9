/*
 * Deleting both checkpoint keys before Play makes MainScript write its defaults and Checkpoint
 * treat the save as empty.
 */
using UnityEngine;
using System;

/// <summary>
/// Start-new-game button; on iPhone a touch that begins over it clicks it through a ray.
/// </summary>
[System.Serializable]
public class MenuClickRaycaster : MonoBehaviour {
	public Camera mainmenu;
	

	public Camera menucam;
	public GameObject menu;
	
	public virtual void FixedUpdate () {
		if(Application.platform != RuntimePlatform.IPhonePlayer)
		return;
		// On iPhone the touch is cast from the menu camera, and any hit object gets click, not
		// only this button.
		Ray ray = menucam.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 100));
		RaycastHit hit;
		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
		{
			hit.collider.gameObject.SendMessage("click", SendMessageOptions.DontRequireReceiver);
		}
	}
		public virtual void OnMouseOver() {
		renderer.material.color = Color.gray;
	}
	
	public virtual void OnMouseExit() {
		renderer.material.color = Color.black;
	}
	public virtual void OnMouseUp() {
		click();
	}
	public virtual void click () {
		// Both keys go, since MainScript rewrites defaults if either is missing.
		PlayerPrefs.DeleteKey("checkpointx");
		PlayerPrefs.DeleteKey("checkpointy");
		menu.SendMessage("Play", SendMessageOptions.DontRequireReceiver);
		
	}
}
