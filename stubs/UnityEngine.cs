// Stand-in for the Unity engine's UnityEngine namespaces, not a rebuild: only the types and members that the
// game's scripts, the example and the tests call, each doing what the scripts rely on. The loop is EngineLoop.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		public static implicit operator bool(Object o) => o != null && !o.destroyed;
		public static void Destroy(Object obj, float t = 0) => EngineLoop.Later(obj, null, t);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public void StartCoroutine(string methodName) => EngineLoop.StartCoroutine(this, methodName);
		public void StopCoroutine(string methodName) => EngineLoop.StopCoroutine(this, methodName);
		public static void print(object message) => Debug.Log(message);
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			EngineLoop.objects.Add(this);
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			EngineLoop.Awake(this);
			return c;
		}
		public void SetActive(bool value)
		{
			activeSelf = value;
			EngineLoop.Awake(this);
		}
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var m in GetComponents<MonoBehaviour>())
				EngineLoop.Call(m, methodName, value);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new();
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 forward => rotation * Vector3.forward;
		public Transform parent
		{
			get => parentTransform;
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}
		public Transform GetChild(int index) =>
			index >= 0 && index < children.Count ? children[index] : throw new UnityException("Transform child out of bounds");
		public Transform FindChild(string n) => children.FirstOrDefault(c => c.gameObject.name == n);
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new(0, 0, 1);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		/// <summary>
		/// A zero vector gives NaN components here; Unity returns the zero vector when the
		/// magnitude is tiny.
		/// </summary>
		public Vector3 normalized => this * (1 / magnitude);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) =>
			(target - current).magnitude <= maxDistanceDelta ? target : current + (target - current).normalized * maxDistanceDelta;
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		N.Quaternion q;
		public static Quaternion identity => new() { q = N.Quaternion.Identity };
		/// <summary>Turns +z to forward, keeping +y up (left-handed, as Unity's).</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			var z = N.Vector3.Normalize(new(forward.x, forward.y, forward.z));
			var x = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, z));
			var y = N.Vector3.Cross(z, x);
			return new() { q = N.Quaternion.CreateFromRotationMatrix(new(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1)) };
		}
		public static Vector3 operator *(Quaternion r, Vector3 v)
		{
			var t = N.Vector3.Transform(new(v.x, v.y, v.z), r.q);
			return new(t.X, t.Y, t.Z);
		}
	}

	public class Rigidbody : Component { public bool isKinematic; }
	public class Collider : Behaviour { }
	public class CapsuleCollider : Collider { }
	public class Collision
	{
		public Collision(GameObject other) => gameObject = other;
		public GameObject gameObject { get; }
	}

	public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, bool> bools = new();
		readonly Dictionary<string, object> ik = new();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.GetValueOrDefault(name);
		public void SetLookAtWeight(float weight) => ik["LookAtWeight"] = weight;
		public void SetLookAtPosition(Vector3 lookAtPosition) => ik["LookAtPosition"] = lookAtPosition;
		public void SetIKPositionWeight(AvatarIKGoal goal, float value) => ik["PositionWeight" + goal] = value;
		public void SetIKRotationWeight(AvatarIKGoal goal, float value) => ik["RotationWeight" + goal] = value;
		public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) => ik["Position" + goal] = goalPosition;
		public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) => ik["Rotation" + goal] = goalRotation;
		public Vector3 GetLookAtPosition() => (Vector3)ik.GetValueOrDefault("LookAtPosition", default(Vector3));
		public Vector3 GetIKPosition(AvatarIKGoal goal) => (Vector3)ik.GetValueOrDefault("Position" + goal, default(Vector3));
	}

	public class AudioClip : Object { }
	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Prints the clip's name and plays nothing, whereas Unity plays the clip.
		/// </summary>
		public void PlayOneShot(AudioClip clip) => EngineLoop.Print("sound: " + clip?.name);
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Takes the first active object tagged MainCamera, even if its Camera is missing or
		/// disabled; Unity returns the first enabled Camera with that tag.
		/// </summary>
		public static Camera main =>
			EngineLoop.objects.FirstOrDefault(g => g.tag == "MainCamera" && g.activeInHierarchy)?.GetComponent<Camera>();
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new();
		/// <summary>
		/// Values live in memory for this process only; Unity's PlayerPrefs also persist between
		/// runs.
		/// </summary>
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Application
	{
		/// <summary>
		/// Prints the address instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL(string url) => EngineLoop.Print("OpenURL: " + url);
		public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index.ToString());
		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
		/// <summary>
		/// Prints and returns, unlike Unity's player, which quits.
		/// </summary>
		public static void Quit() => EngineLoop.Print("Quit");
	}

	public static class Debug
	{
		public static void Log(object message) => EngineLoop.Print(message?.ToString() ?? "Null");
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
	}

	/// <summary>No asset ships with the project, so Load finds none.</summary>
	public static class Resources
	{
		public static Object Load(string path) => null;
	}

	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	public class SerializeField : Attribute { }
	public class UnityException : Exception { public UnityException(string message) : base(message) { } }
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1;
		public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
	}
	public class Text : Behaviour { public string text; }
	public class Slider : Behaviour { public float value; }
	public class Toggle : Behaviour { public bool isOn; }
}

namespace UnityEngine.AI
{
	/// <summary>Walks its object straight to the destination once one is set: there is no navigation mesh.</summary>
	public class NavMeshAgent : Behaviour
	{
		Vector3 target;
		internal bool hasPath;
		public Vector3 destination { get => target; set { target = value; hasPath = true; } }
	}
	public class NavMeshObstacle : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			EngineLoop.Print("LoadScene: " + sceneName);
			EngineLoop.pending = sceneName;
		}
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement { }
}
