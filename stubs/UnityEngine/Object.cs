// Stand-in for the game engine (not the engine itself): objects, components, transforms and messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public string name;
	internal bool destroyed;

	static bool Dead(Object o) { return (object)o == null || o.destroyed; }
	public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : (object)a == (object)b; }
	public static bool operator !=(Object a, Object b) { return !(a == b); }
	public static implicit operator bool(Object o) { return !Dead(o); }
	internal Object Clone() { return (Object)MemberwiseClone(); }

	public static void Destroy(Object obj) {
		if (obj) Engine.doomed.Add(obj);
	}

	/// <summary>
	/// Accepts only a GameObject and throws on a component, unlike Unity, where passing a component
	/// keeps its whole GameObject.
	/// </summary>
	public static void DontDestroyOnLoad(Object target) {
		((GameObject)target).keep = true;
	}

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		Component part = original as Component;
		GameObject source = part ? part.gameObject : (GameObject)original;
		GameObject copy = source.Copy(null);
		copy.name = source.name + "(Clone)";
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		if (part) return copy.components[source.components.IndexOf(part)];
		return copy;
	}
}

public class GameObject : Object {
	public static List<GameObject> scene = new List<GameObject>();
	public string tag = "Untagged";
	public int layer;
	public Transform transform;
	internal List<Component> components = new List<Component>();
	internal bool keep;

	public GameObject(string name, params Type[] components) {
		this.name = name;
		transform = (Transform)AddComponent(typeof(Transform));
		foreach (Type type in components) AddComponent(type);
		scene.Add(this);
	}

	public Component AddComponent(Type type) {
		Component c = (Component)Activator.CreateInstance(type);
		c.gameObject = this;
		components.Add(c);
		return c;
	}
	public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

	public T GetComponent<T>() where T : Component {
		foreach (Component c in components)
			if (c is T && !c.destroyed) return (T)c;
		return null;
	}
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public Collider collider { get { return GetComponent<Collider>(); } }
	public Camera camera { get { return GetComponent<Camera>(); } }
	public Animation animation { get { return GetComponent<Animation>(); } }
	public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

	public static GameObject Find(string name) {
		return scene.Find(g => g.name == name);
	}
	public static GameObject FindWithTag(string tag) {
		return scene.Find(g => g.tag == tag);
	}
	public static GameObject[] FindGameObjectsWithTag(string tag) {
		return scene.FindAll(g => g.tag == tag).ToArray();
	}

	public void SendMessage(string method, SendMessageOptions options) { Call(method, null); }
	public void SendMessage(string method, object value, SendMessageOptions options) { Call(method, value); }
	public void SendMessageUpwards(string method, SendMessageOptions options) { SendMessageUpwards(method, null, options); }
	public void SendMessageUpwards(string method, object value, SendMessageOptions options) {
		for (Transform t = transform; t; t = t.parent)
			t.gameObject.Call(method, value);
	}
	public void BroadcastMessage(string method, SendMessageOptions options) { BroadcastMessage(method, null, options); }
	public void BroadcastMessage(string method, object value, SendMessageOptions options) {
		Call(method, value);
		foreach (Transform child in transform.children.ToArray())
			child.gameObject.BroadcastMessage(method, value, options);
	}

	internal void Call(string method, object value) {
		foreach (Component c in components.ToArray())
			if (c is MonoBehaviour && !c.destroyed) ((MonoBehaviour)c).Call(method, value);
	}

	internal GameObject Copy(Transform parent) {
		GameObject copy = new GameObject(name);
		copy.tag = tag;
		copy.layer = layer;
		copy.components.Clear();
		foreach (Component c in components) {
			// Clone is shallow, so a copied script's fields still point at the original's objects,
			// unlike Unity's Instantiate, which points references inside the copied hierarchy at
			// the copies.
			Component d = (Component)c.Clone();
			d.gameObject = copy;
			if (d is MonoBehaviour) ((MonoBehaviour)d).started = false;
			copy.components.Add(d);
		}
		copy.transform = (Transform)copy.components[0];
		copy.transform.children = new List<Transform>();
		copy.transform.up = null;
		copy.transform.parent = parent;
		foreach (Transform child in transform.children)
			child.gameObject.Copy(copy.transform);
		return copy;
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }
	public string tag { get { return gameObject.tag; } }
	public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	public Renderer renderer { get { return gameObject.renderer; } }
	public Collider collider { get { return gameObject.collider; } }
	public Camera camera { get { return gameObject.camera; } }
	public Animation animation { get { return gameObject.animation; } }
	public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }

	public void SendMessage(string method, SendMessageOptions options) { gameObject.SendMessage(method, options); }
	public void SendMessageUpwards(string method, SendMessageOptions options) { gameObject.SendMessageUpwards(method, options); }
	public void SendMessageUpwards(string method, object value, SendMessageOptions options) { gameObject.SendMessageUpwards(method, value, options); }
	public void BroadcastMessage(string method, SendMessageOptions options) { gameObject.BroadcastMessage(method, options); }
	public void BroadcastMessage(string method, object value, SendMessageOptions options) { gameObject.BroadcastMessage(method, value, options); }
}

public class Transform : Component {
	Vector3 place;
	public Quaternion rotation = Quaternion.identity;
	public Vector3 localScale = new Vector3(1, 1, 1);
	internal List<Transform> children = new List<Transform>();
	internal Transform up;

	/// <summary>
	/// Children follow position changes by the same offset, but setting rotation or calling Rotate
	/// leaves them in place, unlike Unity, where children turn with their parent.
	/// </summary>
	public Vector3 position {
		get { return place; }
		set {
			Vector3 move = value - place;
			place = value;
			foreach (Transform child in children)
				child.position += move;
		}
	}

	public Transform parent {
		get { return up; }
		set {
			if (up) up.children.Remove(this);
			up = value;
			if (value) value.children.Add(this);
		}
	}

	public void Rotate(float x, float y, float z) {
		rotation = rotation * Quaternion.Euler(x, y, z);
	}

	public void RotateAround(Vector3 point, Vector3 axis, float angle) {
		Quaternion turn = Quaternion.AngleAxis(angle, axis);
		position = point + turn * (position - point);
		rotation = turn * rotation;
	}

	public Vector3 TransformDirection(Vector3 direction) {
		return rotation * direction;
	}
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	internal bool started;

	public static void print(object message) {
		Console.WriteLine(message);
	}

	public void StartCoroutine(IEnumerator routine) {
		Engine.Resume(new Engine.Routine { owner = this, body = routine });
	}
	public void StartCoroutine_Auto(IEnumerator routine) { StartCoroutine(routine); }

	internal void Call(string method, object value) {
		// GetMethod finds only public methods, so a private Update or collision handler is never
		// called, unlike Unity, which calls message methods of any access.
		MethodInfo m = GetType().GetMethod(method);
		if (m == null) return;
		try {
			object result = m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { value });
			if (result is IEnumerator) StartCoroutine((IEnumerator)result);
		} catch (TargetInvocationException e) {
			Console.WriteLine(e.InnerException);
		}
	}
}
}
