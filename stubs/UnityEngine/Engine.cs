// Stand-in for the Unity engine's player loop and physics: one call of Frame runs one frame
// of the level that the host registered and loaded.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Engine {
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static string level, next;
		public static bool quit;
		internal static List<Object> dying = new List<Object>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void Load(string name) {
			foreach (MonoBehaviour s in Scripts().Where(s => s.started)) s.Send("OnDestroy", null);
			level = name;
			next = null;
			objects.Clear();
			touching.Clear();
			levels[name]();
		}

		internal static List<GameObject> Live() { return objects.Where(o => !o.isPrefab).ToList(); }

		static List<MonoBehaviour> Scripts() {
			return Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		public static void Frame() {
			foreach (MonoBehaviour s in Scripts().Where(s => !s.started)) {
				s.started = true;
				s.Send("Start", null);
			}
			// FixedUpdate and the physics step run once per frame while timeScale is above zero;
			// Unity runs them on a fixed timestep, so zero or several times in one frame.
			if (Time.timeScale > 0) {
				foreach (MonoBehaviour s in Scripts().Where(s => s.started)) s.Send("FixedUpdate", null);
				Step();
			}
			if (Input.GetMouseButtonDown(0)) {
				foreach (GUITexture t in Live().Select(o => o.guiTexture).Where(t => t != null).ToList())
					if (t.HitTest(Input.mousePosition, null)) t.gameObject.Send("OnMouseDown");
			}
			foreach (MonoBehaviour s in Scripts().Where(s => s.started)) s.Send("Update", null);
			foreach (Object o in dying) {
				o.destroyed = true;
				GameObject g = o as GameObject;
				if ((object)g == null) continue;
				objects.Remove(g);
				g.components.ForEach(c => c.destroyed = true);
			}
			dying.Clear();
			if (next != null) Load(next);
		}

		// Bodies move by their velocity; boxes that begin to overlap, one of them with a body, collide.
		static void Step() {
			List<GameObject> live = Live();
			foreach (Rigidbody b in live.Select(o => o.rigidbody).Where(b => b != null)) b.position += b.velocity * Time.deltaTime;
			List<Collider> cols = live.Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();
			for (int i = 0; i < cols.Count; i++) {
				for (int j = i + 1; j < cols.Count; j++) {
					Collider a = cols[i], b = cols[j];
					if (a.rigidbody == null && b.rigidbody == null) continue;
					if (!a.Overlaps(b)) touching.Remove((a, b));
					else if (touching.Add((a, b))) {
						a.gameObject.Send("OnCollisionEnter", new Collision(b));
						b.gameObject.Send("OnCollisionEnter", new Collision(a));
					}
				}
			}
		}
	}

	public class Collision {
		public GameObject gameObject;
		public Rigidbody rigidbody;
		public ContactPoint[] contacts;

		internal Collision(Collider other) {
			gameObject = other.gameObject;
			rigidbody = other.rigidbody;
			contacts = new ContactPoint[] { new ContactPoint { otherCollider = other } };
		}
	}

	public struct ContactPoint { public Collider otherCollider; }

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit { public Collider collider; }

	public static class Physics {
		// The nearest collider box on a ray along +z.
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			// Only the ray's origin counts here; Unity casts along the ray's direction, which this
			// stub ignores.
			hit = new RaycastHit {
				collider = Engine.Live().Select(o => o.GetComponent<Collider>())
					.Where(c => c != null && c.Holds(ray.origin.x, ray.origin.y))
					.OrderBy(c => c.transform.position.z - c.size.z / 2).FirstOrDefault()
			};
			return hit.collider != null;
		}
	}
}
