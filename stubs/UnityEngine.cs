// stands in for the Unity engine: the members the game calls, no physics or renderer; screen and sound go to standard output
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		/// <summary>
		/// Only a null reference is false here, while in Unity a destroyed object also compares
		/// false.
		/// </summary>
		public static implicit operator bool (Object exists) { return (object)exists != null; }

		//the loaded level's, in an array of that type
		public static Object[] FindObjectsOfType (Type type)
		{
			Component[] found = Application.objects.SelectMany(go => go.components).Where(type.IsInstanceOfType).ToArray();
			Object[] typed = Array.CreateInstance(type, found.Length) as Object[];
			found.CopyTo(typed, 0);
			return typed;
		}

		public static Object FindObjectOfType (Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

		//copies the prefab into the level, giving back the copy of the component passed
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// The copy gets no Awake here, unlike Unity, which calls Awake when it instantiates;
			// Start still comes with the copy's first message on the next frame.
			GameObject prefab = (original as Component).gameObject, copy = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag, layer = prefab.layer };
			copy.transform.position = position;
			foreach (Component component in prefab.components.Skip(1))	//all but its transform
				copy.components.Add(component.MemberwiseClone() as Component);
			copy.components.ForEach(c => c.gameObject = copy);
			return copy.components[prefab.components.IndexOf(original as Component)];
		}

		/// <summary>
		/// Removes a GameObject at once and does nothing when given a component, whereas Unity
		/// destroys either one at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) { Application.objects.Remove(obj as GameObject); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent(typeof(Transform)) as Transform;
			Application.objects.Add(this);
		}

		public Rigidbody rigidbody { get { return GetComponent(typeof(Rigidbody)) as Rigidbody; } }
		public Collider collider { get { return GetComponent(typeof(Collider)) as Collider; } }
		public Component GetComponent (Type type) { return components.Find(type.IsInstanceOfType); }
		public static GameObject FindWithTag (string tag) { return Application.objects.Find(go => go.tag == tag); }

		public Component AddComponent (Type type)
		{
			Component component = Activator.CreateInstance(type) as Component;
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public string tag { get { return gameObject.tag; } }
		public bool CompareTag (string tag) { return gameObject.tag == tag; }
	}

	public class Transform : Component { public Vector3 position; }

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool started;
		/// <summary>
		/// Turning a behaviour off calls OnDisable, but turning it on never calls OnEnable as Unity
		/// would.
		/// </summary>
		public bool enabled { get { return isEnabled; } set { if (isEnabled && !value) Application.Call(this, "OnDisable"); isEnabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public bool useGUILayout;
		public void StartCoroutine (IEnumerator routine) { Application.Resume(routine); }
	}

	public enum RigidbodyInterpolation { None }

	public class Rigidbody : Component
	{
		public float drag, angularDrag;
		public bool useGravity, freezeRotation, isKinematic;
		public RigidbodyInterpolation interpolation;
		public Vector3 velocity, angularVelocity;
	}

	public class FixedJoint : Component
	{
		public Rigidbody connectedBody;
		void FixedUpdate () { connectedBody.transform.position = transform.position; }
	}

	//a level plane at its object's height; rays go straight down
	public class Collider : Component
	{
		public bool Raycast (Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit { point = new Vector3(ray.origin.x, transform.position.y, ray.origin.z) };
			return ray.origin.y >= transform.position.y && ray.origin.y - transform.position.y <= distance;
		}
	}

	public class Collision
	{
		public ContactPoint[] contacts;
		public Vector3 relativeVelocity;
		public GameObject gameObject;
	}

	public struct ContactPoint { public Vector3 point; }
	public struct Ray { public Vector3 origin; }
	public struct RaycastHit { public Vector3 point; }

	public class Physics
	{
		/// <summary>
		/// Does nothing here, whereas Unity stops the two colliders from colliding.
		/// </summary>
		public static void IgnoreCollision (Collider collider1, Collider collider2, bool ignore) { }

		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			foreach (Collider collider in Object.FindObjectsOfType(typeof(Collider)))
				if ((1 << collider.gameObject.layer & layerMask) != 0 && collider.Raycast(ray, out hitInfo, distance))
					return true;
			return false;
		}
	}

	public struct LayerMask
	{
		/// <summary>
		/// Gives fixed numbers here, while Unity looks the name up in the project's layers.
		/// </summary>
		public static int NameToLayer (string layerName) { return layerName == "Player Guide" ? 8 : -1; }
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Returns the first camera found, while Unity returns the first enabled camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main { get { return FindObjectOfType(typeof(Camera)) as Camera; } }

		//32 pixels a unit, the screen's centre over the pitch's
		public Ray ScreenPointToRay (Vector2 position)
		{
			return new Ray { origin = new Vector3((position.x - 160) / 32, transform.position.y, (position.y - 240) / 32) };
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void Play () { Console.WriteLine("sound: " + gameObject.name); }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume) { Console.WriteLine("sound: " + clip.name + " at " + position + " volume " + volume); }
	}

	public class Time { public static float time; }

	public class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		public static float Clamp01 (float value) { return Math.Clamp(value, 0, 1); }
	}

	public class Random
	{
		public static int Range (int min, int max) { return System.Random.Shared.Next(min, max); }
	}

	public class WaitForSeconds
	{
		internal float until;
		public WaitForSeconds (float seconds) { until = Time.time + seconds; }
	}

	public class Application
	{
		public static Action[] levels;	//the player's level builders
		internal static List<GameObject> objects = new List<GameObject>();
		static List<IEnumerator> routines = new List<IEnumerator>();
		static int loading = -1;

		public static void LoadLevel (int index) { loading = index; }

		public static void RunFrame ()
		{
			if (loading >= 0)
			{
				Console.WriteLine("level " + loading);
				objects = new List<GameObject>();
				routines.Clear();
				levels[loading]();
				loading = -1;
				Send("Awake");
			}
			// Time moves a fixed 0.02 s each frame and FixedUpdate runs once per frame, whereas
			// Unity runs FixedUpdate by elapsed time.
			Time.time += 0.02f;
			Send("FixedUpdate");
			Send("Update");
			foreach (IEnumerator routine in routines.ToArray())
				if (!(routine.Current is WaitForSeconds wait) || Time.time >= wait.until)
				{
					routines.Remove(routine);
					Resume(routine);
				}
			Send("OnGUI");
			GUI.Show();
		}

		internal static void Resume (IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add(routine);
		}

		//Start comes before a behaviour's first message after Awake
		static void Send (string message)
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component component in go.components.ToArray())
				{
					Behaviour behaviour = component as Behaviour;
					if (!objects.Contains(go) || behaviour != null && !behaviour.enabled)
						continue;
					if (behaviour != null && !behaviour.started && message != "Awake")
					{
						behaviour.started = true;
						Call(behaviour, "Start");
					}
					Call(component, message);
				}
		}

		internal static void Call (object target, string message)
		{
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(target, null);
		}
	}

	public enum iPhoneTouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct iPhoneTouch
	{
		public int fingerId;
		public iPhoneTouchPhase phase;
		public Vector2 position;
	}

	public class iPhoneInput
	{
		public static iPhoneTouch[] touches = new iPhoneTouch[0];
		public static bool multiTouchEnabled;
	}

	public class iPhoneSettings { public static bool screenCanDarken, verticalOrientation; }
	public class GUIStyle { }
	public class Texture2D : Object { }

	//a frame's screen is printed when it differs from the last
	public class GUI
	{
		public static Matrix4x4 matrix;
		static List<string> shown = new List<string>();
		static string last = "";

		static void Draw (string what) { shown.Add(matrix.rotation.eulerAngles.z != 0 ? what + " (turned over)" : what); }
		public static void Label (Rect position, string text, GUIStyle style) { Draw(text); }
		public static void DrawTexture (Rect position, Texture2D image) { Draw(image.name); }

		//a touch ended inside it: touch y counts up from the bottom, GUI y down from the top
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Draw("[" + text + "]");
			return iPhoneInput.touches.Any(t => t.phase == iPhoneTouchPhase.Ended && t.position.x >= position.x && t.position.x <= position.x + position.width
				&& 480 - t.position.y >= position.y && 480 - t.position.y <= position.y + position.height);
		}

		internal static void Show ()
		{
			string now = string.Join(" | ", shown);
			shown.Clear();
			if (now != last && now != "")
				Console.WriteLine("screen: " + now);
			last = now;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Vector2 { public float x, y; }

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero, one = new Vector3(1, 1, 1);
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { return new Vector3(x / magnitude, y / magnitude, z / magnitude); } }
		public static Vector3 operator * (Vector3 v, float d) { return new Vector3(v.x * d, v.y * d, v.z * d); }
		public override string ToString () { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static readonly Quaternion identity;
		public static Quaternion Euler (float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public struct Matrix4x4
	{
		public Quaternion rotation;
		public static readonly Matrix4x4 identity;
		/// <summary>
		/// Keeps only the rotation, while Unity builds the full translate, rotate and scale matrix.
		/// </summary>
		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) { return new Matrix4x4 { rotation = q }; }
	}
}
