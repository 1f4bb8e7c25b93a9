// Stand-in for the game engine (not the engine itself): the frame, coroutines, physics and the mouse.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

public static class Engine {
	public static Action build;
	public static Collider mouseOver;
	internal static List<Object> doomed = new List<Object>();
	internal static int frame, steps;
	internal static float time;
	static List<Routine> routines = new List<Routine>();

	internal class Routine {
		public MonoBehaviour owner;
		public IEnumerator body;
		public int frame;
		public float until;
		public bool fixedStep;
	}

	public static void Reset(string prefs) {
		GameObject.scene.Clear();
		doomed.Clear();
		routines.Clear();
		Physics.touching.Clear();
		Physics.gravity = new Vector3(0, -9.8f, 0);
		mouseOver = null;
		build = null;
		time = 0;
		Time.timeScale = 1;
		Time.timeSinceLevelLoad = 0;
		Input.Clear();
		Input.mousePosition = new Vector3(400, 300, 0);
		Application.next = null;
		Application.loadedLevel = 0;
		Application.hasQuit = false;
		Application.platform = RuntimePlatform.WindowsPlayer;
		Screen.SetResolution(800, 600, false);
		PlayerPrefs.Open(prefs);
	}

	/// <summary>
	/// Each frame runs exactly one FixedUpdate and physics step of 0.02 seconds unless timeScale is
	/// 0, unlike Unity, which runs as many fixed steps as elapsed time calls for.
	/// </summary>
	public static void Step() {
		frame++;
		foreach (MonoBehaviour m in Scripts())
			if (!m.started) {
				m.started = true;
				m.Call("Start", null);
			}
		if (Time.timeScale != 0) {
			steps++;
			time += 0.02f;
			Time.timeSinceLevelLoad += 0.02f;
			All("FixedUpdate");
			Physics.Step();
			Continue(true);
		}
		Mouse();
		All("Update");
		Continue(false);
		All("LateUpdate");
		GUI.drawn.Clear();
		All("OnGUI");
		while (doomed.Count > 0) {
			Remove(doomed[0]);
			doomed.RemoveAt(0);
		}
		if (Application.next != null) Load();
		Input.Clear();
	}

	static List<MonoBehaviour> Scripts() {
		List<MonoBehaviour> list = new List<MonoBehaviour>();
		foreach (GameObject g in GameObject.scene)
			foreach (Component c in g.components)
				if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
		return list;
	}

	/// <summary>
	/// Messages reach disabled behaviours too, unlike Unity, which skips Update, FixedUpdate and
	/// OnGUI while enabled is false; OnGUI also runs once a frame here, not once per GUI event.
	/// </summary>
	static void All(string method) {
		foreach (MonoBehaviour m in Scripts())
			m.Call(method, null);
	}

	internal static void Resume(Routine r) {
		bool more;
		try {
			more = r.body.MoveNext();
		} catch (Exception e) {
			Console.WriteLine(e);
			more = false;
		}
		if (!more) return;
		object wait = r.body.Current;
		r.fixedStep = wait is WaitForFixedUpdate;
		r.frame = r.fixedStep ? steps : frame;
		r.until = wait is WaitForSeconds ? time + ((WaitForSeconds)wait).seconds : 0;
		routines.Add(r);
	}

	static void Continue(bool fixedStep) {
		foreach (Routine r in routines.ToArray()) {
			if (r.owner.destroyed) routines.Remove(r);
			else if (r.fixedStep == fixedStep && r.frame < (fixedStep ? steps : frame) && time >= r.until) {
				routines.Remove(r);
				Resume(r);
			}
		}
	}

	static void Mouse() {
		Camera cam = Camera.mainCamera;
		RaycastHit hit;
		Collider now = cam && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit) ? hit.collider : null;
		if (mouseOver && mouseOver != now) mouseOver.gameObject.Call("OnMouseExit", null);
		mouseOver = now;
		if (now) {
			now.gameObject.Call("OnMouseOver", null);
			// OnMouseUp is sent on the frame the button goes down, and OnMouseEnter and
			// OnMouseDown are never sent, unlike Unity, which sends OnMouseUp on release.
			if (Input.GetMouseButtonDown(0)) now.gameObject.Call("OnMouseUp", null);
		}
	}

	static void Remove(Object o) {
		if (o.destroyed) return;
		o.destroyed = true;
		if (o is GameObject g) {
			foreach (Transform child in g.transform.children.ToArray())
				Remove(child.gameObject);
			foreach (Component c in g.components) {
				c.destroyed = true;
				if (c is MonoBehaviour) ((MonoBehaviour)c).Call("OnDestroy", null);
			}
			g.transform.parent = null;
			GameObject.scene.Remove(g);
		} else {
			Component c = (Component)o;
			c.gameObject.components.Remove(c);
			if (c is MonoBehaviour) ((MonoBehaviour)c).Call("OnDestroy", null);
		}
	}

	static void Load() {
		foreach (GameObject g in GameObject.scene.ToArray())
			if (!g.keep && !g.transform.parent) Remove(g);
		Application.loadedLevelName = Application.next.ToString();
		Application.loadedLevel = Application.next is int ? (int)Application.next : -1;
		Application.next = null;
		Time.timeSinceLevelLoad = 0;
		if (build != null) build();
	}
}

public static class Physics {
	public static Vector3 gravity = new Vector3(0, -9.8f, 0);
	internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

	static List<Collider> Colliders() {
		List<Collider> list = new List<Collider>();
		foreach (GameObject g in GameObject.scene)
			if (g.collider && g.collider.enabled) list.Add(g.collider);
		return list;
	}

	internal static void Step() {
		foreach (GameObject g in GameObject.scene.ToArray()) {
			Rigidbody body = g.rigidbody;
			if (!body) continue;
			if (body.useGravity) body.velocity += gravity * 0.02f;
			if ((body.constraints & RigidbodyConstraints.FreezePositionX) != 0) body.velocity.x = 0;
			if ((body.constraints & RigidbodyConstraints.FreezePositionY) != 0) body.velocity.y = 0;
			if ((body.constraints & RigidbodyConstraints.FreezePositionZ) != 0) body.velocity.z = 0;
			g.transform.position += body.velocity * 0.02f;
			Vector3 turn = body.spin * (0.02f * 57.29578f);
			if ((body.constraints & RigidbodyConstraints.FreezeRotation) == 0)
				g.transform.rotation = Quaternion.Euler(turn.x, turn.y, turn.z) * g.transform.rotation;
		}
		List<Collider> all = Colliders();
		HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
		for (int i = 0; i < all.Count; i++)
			for (int j = i + 1; j < all.Count; j++) {
				Collider a = all[i], b = all[j];
				// Contacts are axis-aligned boxes from position and localScale, ignoring rotation
				// and collider shape, and nothing pushes bodies apart, unlike Unity's physics.
				if (!a.rigidbody && !b.rigidbody || !Overlap(a.transform, b.transform)) continue;
				now.Add((a, b));
				string kind = a.isTrigger || b.isTrigger ? "OnTrigger" : "OnCollision";
				if (!touching.Contains((a, b))) Contact(kind + "Enter", a, b);
				Contact(kind + "Stay", a, b);
			}
		touching = now;
	}

	static void Contact(string message, Collider a, Collider b) {
		bool trigger = message.StartsWith("OnTrigger");
		a.gameObject.Call(message, trigger ? (object)b : new Collision(b.gameObject));
		b.gameObject.Call(message, trigger ? (object)a : new Collision(a.gameObject));
	}

	static bool Overlap(Transform a, Transform b) {
		for (int i = 0; i < 3; i++)
			if (Math.Abs(a.position[i] - b.position[i]) >= (Math.Abs(a.localScale[i]) + Math.Abs(b.localScale[i])) / 2) return false;
		return true;
	}

	public static bool Raycast(Ray ray, out RaycastHit hit) {
		return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity);
	}

	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
		hit = new RaycastHit();
		Vector3 d = direction.normalized;
		float best = maxDistance;
		foreach (Collider c in Colliders()) {
			float near = 0, far = float.PositiveInfinity;
			bool inside = true;
			for (int i = 0; i < 3; i++) {
				float o = origin[i] - c.transform.position[i], e = Math.Abs(c.transform.localScale[i]) / 2;
				if (Math.Abs(o) >= e) inside = false;
				if (d[i] == 0) {
					if (Math.Abs(o) > e) far = -1;
					continue;
				}
				float t1 = (-e - o) / d[i], t2 = (e - o) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (!inside && near <= far && near <= best) {
				best = near;
				hit.point = origin + d * near;
				hit.collider = c;
			}
		}
		return (object)hit.collider != null;
	}
}

public class WaitForSeconds {
	public float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class WaitForFixedUpdate {
}
}
