// Stand-in for the Unity engine (UnityEngine): one scene of GameObjects with tags, an active flag,
// a Transform hierarchy and components; only the members that the game and the example call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object compares equal to null and tests false.
		static bool Alive (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		public static implicit operator bool (Object o) { return Alive (o); }
		public static bool operator == (Object a, Object b) { return Alive (a) || Alive (b) ? ReferenceEquals (a, b) : true; }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other) { return ReferenceEquals (this, other); }
		public override int GetHashCode () { return base.GetHashCode (); }

		public static T Instantiate<T> (T original) where T : Object { return (T)original.Copy (); }
		internal virtual Object Copy () { return (Object)MemberwiseClone (); }

		/// <summary>
		/// Takes effect at once here; Unity destroys the object only at the end of the current
		/// frame.
		/// </summary>
		public static void Destroy (Object obj) { obj.OnDestroyed (); obj.destroyed = true; }
		internal virtual void OnDestroyed () { }

		public static T[] FindObjectsOfType<T> () where T : Object
		{
			return GameObject.scene.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<T> ()).ToArray ();
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();

		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) { activeSelf = value; }

		public static GameObject FindWithTag (string tag)
		{
			return scene.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag) { return FindWithTag (tag); }

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T GetComponentInChildren<T> () { return GetComponentsInChildren<T> ().FirstOrDefault (); }

		// Depth first, self included, skipping inactive objects as Unity does.
		public T[] GetComponentsInChildren<T> ()
		{
			List<T> found = new List<T> ();
			Collect (found);
			return found.ToArray ();
		}

		void Collect<T> (List<T> found)
		{
			if (!activeSelf)
				return;
			found.AddRange (components.OfType<T> ());
			foreach (Transform child in transform.children)
				child.gameObject.Collect (found);
		}

		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T component = t.gameObject.GetComponent<T> ();
				if (component != null)
					return component;
			}
			return default (T);
		}

		// A deep copy in the scene's root: every component is copied, and so is each child.
		internal override Object Copy ()
		{
			GameObject copy = new GameObject (name + "(Clone)");
			copy.activeSelf = activeSelf;
			copy.tag = tag;
			copy.transform.position = transform.position;
			foreach (Component component in components.Where (c => !(c is Transform)))
				copy.components.Add (component.CopyFor (copy));
			foreach (Transform child in transform.children) {
				GameObject childCopy = (GameObject)child.gameObject.Copy ();
				childCopy.name = child.name;
				childCopy.transform.SetParent (copy.transform);
			}
			return copy;
		}

		// Takes the object and its children out of the scene.
		internal override void OnDestroyed ()
		{
			if (transform.parent != null)
				transform.parent.children.Remove (transform);
			RemoveFromScene ();
		}

		internal void RemoveFromScene ()
		{
			scene.Remove (this);
			foreach (Transform child in transform.children)
				child.gameObject.RemoveFromScene ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T GetComponentInChildren<T> () { return gameObject.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> () { return gameObject.GetComponentsInChildren<T> (); }

		internal virtual Component CopyFor (GameObject owner)
		{
			// Fields are copied as they stand, so references to objects in the copied hierarchy
			// still point at the originals; Unity's Instantiate remaps them to the copies.
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			return copy;
		}

		internal override void OnDestroyed () { gameObject.components.Remove (this); }
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform> ();

		public Vector3 position;
		public Transform parent { get; private set; }

		public void SetParent (Transform newParent) { SetParent (newParent, true); }

		/// <summary>
		/// worldPositionStays is ignored and position never changes, whereas Unity keeps the local
		/// position when it is false.
		/// </summary>
		public void SetParent (Transform newParent, bool worldPositionStays)
		{
			if (parent != null)
				parent.children.Remove (this);
			parent = newParent;
			if (newParent != null)
				newParent.children.Add (this);
		}

		public Transform GetChild (int index) { return children [index]; }

		// A path of child names such as "adj/pnlAdj"; inactive children are found too.
		public Transform FindChild (string path)
		{
			Transform found = this;
			foreach (string step in path.Split ('/'))
				if (found != null)
					found = found.children.FirstOrDefault (c => c.name == step);
			return found;
		}

		// The scene has no rotation, so a direction stays as it is.
		public Vector3 TransformDirection (Vector3 direction) { return direction; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored: AddComponent adds no required component, as Unity would.
		/// </summary>
		public RequireComponent (Type type) { }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public int pixelHeight { get { return Screen.height; } }

		public static Camera main {
			get {
				GameObject camera = GameObject.FindWithTag ("MainCamera");
				return camera == null ? null : camera.GetComponent<Camera> ();
			}
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed values; Unity reports the device's screen.
		/// </summary>
		public static int height = 1200;
		public static float dpi = 320f;
	}

	public class Renderer : Component
	{
		Material own;

		public Material[] materials = new Material[0];

		// Like Unity, the first read gives this renderer its own copy of its first material.
		public Material material {
			get {
				if (materials [0] != own) {
					own = Instantiate (materials [0]);
					materials = (Material[])materials.Clone ();
					materials [0] = own;
				}
				return own;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
		int maxParticles = 1000;

		public MainModule main { get { return new MainModule (this); } }

		public struct MainModule
		{
			readonly ParticleSystem system;

			internal MainModule (ParticleSystem system) { this.system = system; }

			public int maxParticles { get { return system.maxParticles; } set { system.maxParticles = value; } }
		}
	}

	// Animations are not played here.
	public class Animator : Behaviour
	{
		public void Play (string stateName) { }

		public void Stop () { }
	}

	/// <summary>
	/// Unity's RectTransform derives from Transform; here it is a separate component with no parent
	/// or children.
	/// </summary>
	public class RectTransform : Component
	{
		public Vector2 pivot;
		public Vector2 anchoredPosition;
	}

	public static class Debug
	{
		/// <summary>
		/// Always true here; in Unity it is false in release builds.
		/// </summary>
		public static bool isDebugBuild { get { return true; } }

		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Application
	{
		static string dataPath;

		// The host may point it elsewhere; by default a folder in the user's local data.
		public static string persistentDataPath {
			get {
				if (dataPath == null)
					dataPath = System.IO.Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "WorldMap");
				System.IO.Directory.CreateDirectory (dataPath);
				return dataPath;
			}
			set { dataPath = value; }
		}

		/// <summary>
		/// Only prints; Unity closes the application.
		/// </summary>
		public static void Quit () { Console.WriteLine ("Application.Quit"); }
	}

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	// The host sets the touches of the current frame.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index) { return touches [index]; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Starts an empty scene in place of the current one.
		public static void CreateScene (string sceneName) { GameObject.scene.Clear (); }

		/// <summary>
		/// Only prints the index; Unity loads that scene.
		/// </summary>
		public static void LoadScene (int sceneBuildIndex) { Console.WriteLine ("SceneManager.LoadScene(" + sceneBuildIndex + ")"); }
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerClickHandler
	{
		void OnPointerClick (PointerEventData eventData);
	}
}
