// Stand-in for the game engine (not the engine itself): values and the components that only hold data.
using System;

namespace UnityEngine {

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	public static Vector3 down { get { return new Vector3(0, -1, 0); } }
	public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
	public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
	public Vector3 normalized { get { float m = magnitude; return m > 0.00001f ? this * (1 / m) : zero; } }
	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
	public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
	public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
	public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
	internal static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
	public override string ToString() { return "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")"; }
}

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

	public static Quaternion AngleAxis(float angle, Vector3 axis) {
		double half = angle * Math.PI / 360;
		Vector3 v = axis.normalized * (float)Math.Sin(half);
		return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
	}

	public static Quaternion Euler(float x, float y, float z) {
		return AngleAxis(y, new Vector3(0, 1, 0)) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, new Vector3(0, 0, 1));
	}

	public static Quaternion operator *(Quaternion a, Quaternion b) {
		return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public static Vector3 operator *(Quaternion q, Vector3 v) {
		Vector3 u = new Vector3(q.x, q.y, q.z);
		Vector3 t = Vector3.Cross(u, v) * 2;
		return v + t * q.w + Vector3.Cross(u, t);
	}
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	public static Color white { get { return new Color(1, 1, 1, 1); } }
	public static Color black { get { return new Color(0, 0, 0, 1); } }
	public static Color blue { get { return new Color(0, 0, 1, 1); } }
	public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
	public static Color grey { get { return gray; } }
	/// <summary>
	/// t is not clamped here, unlike Unity, which clamps it to 0..1.
	/// </summary>
	public static Color Lerp(Color a, Color b, float t) {
		return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
	}
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public override string ToString() { return "(" + x + ", " + y + ", " + width + ", " + height + ")"; }
}

public struct Ray {
	public Vector3 origin, direction;
	public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
}

public struct RaycastHit {
	public Vector3 point;
	public Collider collider;
}

public struct Resolution {
	public int width, height;
}

public class Collision {
	public GameObject gameObject;
	public Collision(GameObject gameObject) { this.gameObject = gameObject; }
}

[Flags]
public enum RigidbodyConstraints { FreezePositionX = 1, FreezePositionY = 2, FreezePositionZ = 4, FreezeRotation = 8 }
public enum SendMessageOptions { DontRequireReceiver }
public enum RuntimePlatform { WindowsPlayer, IPhonePlayer, OSXWebPlayer, WindowsWebPlayer }

public class Rigidbody : Component {
	public Vector3 velocity;
	public float mass = 1;
	public bool useGravity = true;
	public RigidbodyConstraints constraints;
	internal Vector3 spin;
	/// <summary>
	/// Torque changes spin at once, scaled only by mass, and spin never decays, unlike Unity, which
	/// applies inertia and a default angular drag.
	/// </summary>
	public void AddTorque(float x, float y, float z) { spin += new Vector3(x, y, z) * (0.02f / mass); }
}

public class Collider : Behaviour {
	public bool isTrigger;
}

public class Camera : Behaviour {
	public Color backgroundColor;

	public static Camera mainCamera {
		get {
			foreach (GameObject g in GameObject.scene)
				if (g.tag == "MainCamera" && g.camera && g.camera.enabled) return g.camera;
			return null;
		}
	}

	public Vector3 ScreenToWorldPoint(Vector3 point) {
		float unit = 10f / Screen.height;
		Vector3 c = transform.position;
		return new Vector3(c.x + (point.x - Screen.width / 2f) * unit, c.y + (point.y - Screen.height / 2f) * unit, c.z + point.z);
	}

	/// <summary>
	/// Always acts as an orthographic camera ten units tall looking along +z, whatever its
	/// rotation, unlike Unity, which uses the camera's projection and orientation.
	/// </summary>
	public Ray ScreenPointToRay(Vector3 point) {
		return new Ray(ScreenToWorldPoint(new Vector3(point.x, point.y, 0)), new Vector3(0, 0, 1));
	}
}

public class Material : Object {
	public Color color = Color.white;
}

public class Renderer : Component {
	public Material material = new Material();
}

public class TrailRenderer : Component {
	public float time;
}

public class ParticleEmitter : Behaviour {
	public float maxEmission;
}

public class AudioSource : Behaviour {
	public float volume = 1;
}

public class AudioListener : Behaviour {
	public static bool pause;
	public static float volume = 1;
}

public class Animation : Behaviour {
	public bool isPlaying;
	public void Play() { isPlaying = true; }
}

public class Mesh : Object {
}

public class MeshFilter : Component {
	public Mesh mesh;
}

public class GUIText : Behaviour {
}

public class GUISkin : Object {
}

public static class Gizmos {
	public static Color color;
	/// <summary>
	/// These draw nothing, unlike Unity, which draws them in the scene view.
	/// </summary>
	public static void DrawLine(Vector3 from, Vector3 to) { }
	public static void DrawSphere(Vector3 center, float radius) { }
}
}
