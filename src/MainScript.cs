/*
 * Runs the player ball. Each physics step it publishes its position in the static target, and
 * while move is set it steers along x from the mouse. It bounces when a short ray finds ground and
 * flies back to the checkpoint after touching a Respawn object. Start waits for MainMenu.menu to
 * clear, places the ball, then holds it frozen for half a second. Other scripts read the statics
 * death, button and grav, and call moving, yesgraf, red and blue by message.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class MainScript : MonoBehaviour {
	
	public static Vector3 target;
	public bool move;
	public Vector3 checkpoint;
	public static string button = "red";
	public static bool death;
	public ParticleEmitter eremitter;
	public TrailRenderer trail;
	public static int count;
	public bool menu;
	public Camera menucam;
	public float max;
	public static bool grav;
	public int gravint = 1;
	public static GameObject obj;
	public bool tostart;
	public static bool inmenu = true;	
	public RaycastHit rayhit;
	public bool old;
	public Resolution[] resolutions;
	public GUIText text;
	public static float gameSpeed;
	public virtual IEnumerator Start () {
		gravint = 0;
		// Outside scene 0 the spawn point is the checkpoint.
		if(Application.loadedLevel > 0)
		checkpoint = transform.position;

		yield return new WaitForSeconds(0.01f);
		rigidbody.velocity = new Vector3(1,0,0);
		// Holds while the menu is open in scene 0; other scenes leave after one yield.
		while(MainMenu.menu)
		{
			yield return typeof(WaitForFixedUpdate);
			if(Application.loadedLevel>0)
			break;
		}
		// Writes a default of x 0, y 5 if either key is missing.
		if(!PlayerPrefs.HasKey("checkpointx") || !PlayerPrefs.HasKey("checkpointy"))
		{
			PlayerPrefs.SetFloat("checkpointx", 0);
			PlayerPrefs.SetFloat("checkpointy", 5);
		}
		obj = gameObject;
		PlayerPrefs.Save();
		death = true;
		button = "red";
		count = 0;
		trail.time = 0;
		yield return new WaitForFixedUpdate();
		if(Application.loadedLevel == 0)
		transform.position = new Vector3(-4.5f,4, 0);
		if(Application.loadedLevel == 0 && PlayerPrefs.GetFloat("checkpointx")!=0)
		transform.position = new Vector3(PlayerPrefs.GetFloat("checkpointx")-1, PlayerPrefs.GetFloat("checkpointy"), 0);
		Vector3 position = transform.position;
		position.y -= 0.1f;
		transform.position = position;
		// In scene 0, move stays false until a platform calls moving.
		if(Application.loadedLevel>0)
		{
			move = true;
			death = false;
		}
		rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ  | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY;  
		yield return new WaitForSeconds(0.5f);

		trail.time = 5;
		rigidbody.constraints = RigidbodyConstraints.FreezePositionZ;  
		Vector3 velocity = rigidbody.velocity;
		velocity.x = 1;
		rigidbody.velocity = velocity;

		
		
	}
	
	public virtual void FixedUpdate () {
		// ReturnToCheckpoint turns gravity off while death is true.
		if(!death)
		rigidbody.useGravity = true;
		if(rigidbody.velocity.y <= -8 && grav)
		{
			Vector3 velocity = rigidbody.velocity;
			velocity.y = -8;
			rigidbody.velocity = velocity;
		}
		// Cam, Part, Big and others follow target.
		target = transform.position;
		if(move)
		{
			if(!menu)
			{
				Vector3 velocity = rigidbody.velocity;
				// Mouse offset from screen centre: on an 800-wide screen, x 600 gives
				// (600-400)/800*30 = 7.5, clamped to 4 below.
				velocity.x = (Input.mousePosition.x - Screen.width * 0.5f) / Screen.width * 30;
				rigidbody.velocity = velocity;
			}
			else {
			print("do");
			Vector3 vect = menucam.ScreenToWorldPoint(new Vector3(100,100,10));
			Vector3 velocity = rigidbody.velocity;
			velocity.x = vect.x - transform.position.x;
			rigidbody.velocity = velocity;
			}
		if(rigidbody.velocity.x > 4)
		{
			Vector3 velocity = rigidbody.velocity;
			velocity.x = 4;
			rigidbody.velocity = velocity;
		}
		if(rigidbody.velocity.x < -4)
		{
			Vector3 velocity = rigidbody.velocity;
			velocity.x = -4;
			rigidbody.velocity = velocity;
		}





		}
		// Past x 3133 in scene 0 it runs right at 3.2 and resets the checkpoint to the start.
		if(Application.loadedLevel == 0)
		if(transform.position.x >= 3133&& !tostart)
		{
			Vector3 velocity = rigidbody.velocity;
			velocity.x = 3.2f;
			rigidbody.velocity = velocity;
			print("hi");
			checkpoint = new Vector3(-4.5f,4, 0);
		}
	}
	
	/// <summary>
	/// Reached by Plattform's SendMessageUpwards. Saves the point and enables steering.
	/// </summary>
	public virtual void moving (Vector3 point) {
		checkpoint = point;
		move = true;
		PlayerPrefs.SetFloat("checkpointx", point.x);
		PlayerPrefs.SetFloat("checkpointy", point.y);
		PlayerPrefs.Save();
	}
	
	public virtual void OnCollisionStay (Collision hit) {
		// The coroutine disables the collider before its first yield.
		if(hit.gameObject.tag == "Respawn")
		StartCoroutine(ReturnToCheckpoint());
		if(hit.gameObject.tag == "Check")
		death = false;
		// The ray points to the current gravity side. A hit gives a bounce of 8 when steering off
		// Respawn, otherwise 5, signed by gravint.
		if(Physics.Raycast(transform.position, new Vector3(0,-gravint*2,0),out rayhit, 0.3f))
		{
			if(move && hit.gameObject.tag != "Respawn")
			{
				Vector3 velocity = rigidbody.velocity;
				velocity.y = 8*gravint;
				rigidbody.velocity = velocity;
			}
			else {
				Vector3 velocity = rigidbody.velocity;
				velocity.y = 5*gravint;
				rigidbody.velocity = velocity;
			}
		}
	}
	
	/// <summary>
	/// Notifies listeners and hides the trail, then homes in on the checkpoint each physics step.
	/// Once within 0.4 it restores play.
	/// </summary>
	public virtual IEnumerator ReturnToCheckpoint () {
		
		SendMessageUpwards("cosmosdeath", SendMessageOptions.DontRequireReceiver);
		death = true;
		collider.enabled = false;
		rigidbody.useGravity = false;
		move = false;
		eremitter.maxEmission = 200;
		trail.time = 0;
		// tostart slows the return to 0.45 of the offset.
		if(transform.position.x > 3133 && Application.loadedLevel == 0)
		tostart = true;
		if(Application.loadedLevel != 0)
		{
			GameObject[] editors = GameObject.FindGameObjectsWithTag("editor");
			foreach(GameObject editor in editors)
			editor.SendMessage("death", SendMessageOptions.DontRequireReceiver);
		}
		// Velocity equals the remaining offset, so 10 units away gives 10 units/s, shrinking on
		// approach.
		while(Vector3.Distance(transform.position, checkpoint) >= 0.4f)
		if(!tostart)
		{
			Vector3 velocity = rigidbody.velocity;
			velocity.y = checkpoint.y - transform.position.y;
			velocity.x = checkpoint.x - transform.position.x;
			rigidbody.velocity = velocity;
			yield return new WaitForFixedUpdate();	
		}else
		{
			Vector3 velocity = rigidbody.velocity;
			velocity.y = checkpoint.y - transform.position.y;
			velocity.x = checkpoint.x - transform.position.x;
			rigidbody.velocity = velocity;
			rigidbody.velocity = rigidbody.velocity*0.45f;
			yield return new WaitForFixedUpdate();
			print(Vector3.Distance(transform.position, checkpoint));
		}

		tostart = false;
		death = false;
		collider.enabled = true;
		rigidbody.useGravity = true;
		move = true;
		eremitter.maxEmission = 0;
		trail.time = 5;
		button = "red";
		rigidbody.useGravity = true;
		
	}
	
	public virtual void red () {
		button = "red";
	}
	
	public virtual void blue () {
		button = "blue";
	}
	/// <summary>
	/// Called each step by gravity zones. It flips gravity up and gravint to -1.
	/// </summary>
	public virtual void yesgraf () {
		gravint = -1;
		grav = true;
		Physics.gravity = new Vector3(0,9.8f,0);
		if(rigidbody.velocity.y <= -8)
		{
			Vector3 velocity = rigidbody.velocity;
			velocity.y = -8;
			rigidbody.velocity = velocity;
		}
	}
	
	public virtual void OnDestroy () {
		target = Vector3.zero;
	}
	
	/// <summary>
	/// Resets gravity every frame, so the flip lasts only while yesgraf keeps coming.
	/// </summary>
	public virtual void LateUpdate () {
		gravint = 1;
		grav = false;
		Physics.gravity = new Vector3(0,-9.8f,0);
	}
}
