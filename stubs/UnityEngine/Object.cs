// Stand-in for the Unity engine's objects and components (Unity is not on this machine):
// plain data that the scripts read and write, driven by Engine's frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) {
			return (object)a == (object)b || Dead(a) && Dead(b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		static bool Dead(Object o) { return (object)o == null || o.destroyed; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be cloned here, and a component throws InvalidCastException;
			// Unity clones the component's whole object and returns the copied component.
			GameObject o = ((GameObject)original).Copy();
			o.transform.position = position;
			o.transform.rotation = rotation;
			return o;
		}

		// Removes the object at the end of the frame.
		public static void Destroy(Object o) { Engine.dying.Add(o); }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		// Held by the scene only to be instantiated: no messages, no physics, no hit tests.
		public bool isPrefab;
		public List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name) {
			return Engine.Live().FirstOrDefault(o => o.name == name);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		internal GameObject Copy() {
			GameObject o = new GameObject(name + "(Clone)") { tag = tag };
			o.components = components.Select(c => c.Copy(o)).ToList();
			return o;
		}

		internal void Send(string message, params object[] args) {
			foreach (MonoBehaviour s in components.OfType<MonoBehaviour>().ToList()) s.Send(message, args);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		// A copy with the fields as they are, on another object.
		internal virtual Component Copy(GameObject o) {
			// A shallow copy: fields that reference objects keep pointing at the original's
			// targets, while Unity redirects references within the cloned object to the clone's
			// own parts.
			Component c = (Component)MemberwiseClone();
			c.gameObject = o;
			return c;
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour {
		internal bool started;

		internal override Component Copy(GameObject o) {
			MonoBehaviour c = (MonoBehaviour)base.Copy(o);
			c.started = false;
			return c;
		}

		// A message is the script's own method of that name, private or not.
		internal void Send(string message, object[] args) {
			MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(this, args);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 eulerAngles { set { rotation = Quaternion.Euler(value); } }

		public void Translate(Vector3 v, Space space = Space.Self) {
			position += space == Space.Self ? rotation * v : v;
		}

		public void Rotate(Vector3 euler, Space space = Space.Self) {
			rotation = space == Space.World ? Quaternion.Euler(euler) * rotation : rotation * Quaternion.Euler(euler);
		}
	}

	public enum Space { World, Self }
	public enum RigidbodyConstraints { None }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
	}

	// A box of the given size centred on the object's position.
	public class Collider : Component {
		public Vector3 size;

		internal bool Holds(float x, float y) {
			Vector3 p = transform.position;
			return Math.Abs(x - p.x) <= size.x / 2 && Math.Abs(y - p.y) <= size.y / 2;
		}

		internal bool Overlaps(Collider c) {
			Vector3 d = transform.position - c.transform.position, s = (size + c.size) / 2;
			return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
		}
	}

	public class Renderer : Component { public Material material; }
	public class Material : Object { }
	public class Texture : Object { }
	public class AudioClip : Object { }

	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public Texture texture;
		public bool HitTest(Vector3 point, Camera camera) { return pixelInset.Contains(point); }
	}

	public class GUIText : Behaviour {
		public string text;
		public Vector2 pixelOffset;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;

		public void Play() { isPlaying = true; Debug.Log("audio play " + clip.name); }
		public void Stop() { isPlaying = false; Debug.Log("audio stop"); }
		public void Pause() { isPlaying = false; Debug.Log("audio pause"); }
		public void PlayOneShot(AudioClip c) { Debug.Log("audio oneshot " + c.name); }
	}

	public class AudioListener : Behaviour { public static float volume = 1; }

	// Maps a screen point straight onto the world's x-y plane.
	public class Camera : Behaviour {
		public static Camera main {
			// Takes the first live object with any Camera, while Unity requires the MainCamera
			// tag.
			get { return Engine.Live().Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public Ray ScreenPointToRay(Vector3 p) { return new Ray(new Vector3(p.x, p.y, transform.position.z), Vector3.forward); }
		public Vector3 WorldToScreenPoint(Vector3 p) { return new Vector3(p.x, p.y, p.z - transform.position.z); }
	}
}
