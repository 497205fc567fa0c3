/*
 * Stand-in for the game engine's physics, camera and screen: Rigidbody (gravity, forces, velocity;
 * no angular motion and no collision response), box colliders turned with their objects, contact
 * messages, raycasts with layer masks, a perspective Camera and a 1920 x 1080 Screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Moves rigidbodies by gravity and pushes, finds overlapping box colliders each step and sends
	/// contact messages for pairs that begin or end, and casts rays and projects points through a
	/// camera onto a fixed-size screen.
	/// </summary>
	public enum ForceMode { Force, Acceleration }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
		Vector3 acceleration;

		//With a mass of 1 a force and an acceleration are alike; either acts over the next physics step.
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			acceleration += force;
		}

		public void Sleep()
		{
			velocity = Vector3.zero;
		}

		internal void Step(float dt)
		{
			if (!isKinematic) {
				velocity += (useGravity ? new Vector3(0, -9.81f, 0) : Vector3.zero) * dt + acceleration * dt;
				transform.position += velocity * dt;
			}
			acceleration = Vector3.zero;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal Rigidbody attachedRigidbody
		{
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					if (t.gameObject.rigidbody != null) {
						return t.gameObject.rigidbody;
					}
				}
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		/// <summary>
		/// The box is centred on its object's position: this stub has no center offset, unlike
		/// Unity's BoxCollider.center.
		/// </summary>
		internal Vector3 worldCenter { get { return transform.position; } }

		internal Vector3 halfSize
		{
			get {
				Vector3 s = Vector3.Scale(transform.lossyScale, size) * 0.5f;
				return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
			}
		}

		internal Vector3[] axes
		{
			get {
				Quaternion r = transform.rotation;
				return new[] { r * Vector3.right, r * Vector3.up, r * Vector3.forward };
			}
		}

		internal float Reach(Vector3 axis)
		{
			Vector3[] a = axes;
			Vector3 h = halfSize;
			return Math.Abs(Vector3.Dot(a[0], axis)) * h.x + Math.Abs(Vector3.Dot(a[1], axis)) * h.y + Math.Abs(Vector3.Dot(a[2], axis)) * h.z;
		}

		//Separating axis test of two turned boxes; touching counts as overlapping.
		internal bool Overlaps(BoxCollider other)
		{
			List<Vector3> tests = new List<Vector3>(axes.Concat(other.axes));
			foreach (Vector3 u in axes) {
				foreach (Vector3 v in other.axes) {
					tests.Add(Vector3.Cross(u, v));
				}
			}
			Vector3 d = other.worldCenter - worldCenter;
			foreach (Vector3 axis in tests) {
				if (axis.sqrMagnitude > 1e-8f && Math.Abs(Vector3.Dot(d, axis)) > Reach(axis) + other.Reach(axis)) {
					return false;
				}
			}
			return true;
		}

		//The distance along the ray at which it enters the box, or -1.
		internal float Cast(Ray ray)
		{
			Quaternion inverse = Quaternion.Inverse(transform.rotation);
			Vector3 o = inverse * (ray.origin - worldCenter);
			Vector3 d = inverse * ray.direction;
			Vector3 h = halfSize;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { h.x, h.y, h.z };
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(ds[i]) < 1e-9f) {
					if (Math.Abs(os[i]) > hs[i]) {
						return -1;
					}
					continue;
				}
				float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far && near >= 0 ? near : -1;
		}
	}

	public class Collision
	{
		public Collider collider;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		internal static HashSet<Tuple<Collider, Collider>> contacts = new HashSet<Tuple<Collider, Collider>>();

		static IEnumerable<BoxCollider> Live
		{
			get { return Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()).Where(c => c.enabled).ToList(); }
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, float.PositiveInfinity);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask = ~4)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (BoxCollider c in Live) {
				float t = c.Cast(ray);
				if (t >= 0 && t <= distance && t < hitInfo.distance && (layerMask & 1 << c.gameObject.layer) != 0) {
					hitInfo = new RaycastHit { collider = c, distance = t, point = ray.origin + ray.direction * t };
				}
			}
			return hitInfo.collider != null;
		}

		//Moves the rigidbodies, then sends the messages of the contacts that began or ended.
		internal static void Step(float dt)
		{
			foreach (Rigidbody r in Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.rigidbody).Where(r => r != null).ToList()) {
				r.Step(dt);
			}
			List<BoxCollider> live = Live.ToList();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < live.Count; i++) {
				for (int j = i + 1; j < live.Count; j++) {
					Rigidbody a = live[i].attachedRigidbody, b = live[j].attachedRigidbody;
					// Kinematic rigidbodies count here, so two kinematic bodies get collision
					// messages; Unity sends collision messages only where one side has a
					// non-kinematic rigidbody.
					if ((a != null || b != null) && a != b && live[i].Overlaps(live[j])) {
						now.Add(Tuple.Create<Collider, Collider>(live[i], live[j]));
					}
				}
			}
			foreach (Tuple<Collider, Collider> pair in now.Where(p => !contacts.Contains(p)).ToList()) {
				bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
				Notify(pair.Item1, pair.Item2, trigger ? "OnTriggerEnter" : "OnCollisionEnter");
				Notify(pair.Item2, pair.Item1, trigger ? "OnTriggerEnter" : "OnCollisionEnter");
			}
			// Only collision exits are sent: OnTriggerExit and the Stay messages never come here,
			// unlike in Unity.
			foreach (Tuple<Collider, Collider> pair in contacts.Where(p => !now.Contains(p)).ToList()) {
				if (!pair.Item1.isTrigger && !pair.Item2.isTrigger && pair.Item1 != null && pair.Item2 != null) {
					Notify(pair.Item1, pair.Item2, "OnCollisionExit");
					Notify(pair.Item2, pair.Item1, "OnCollisionExit");
				}
			}
			contacts = now;
		}

		static void Notify(Collider self, Collider other, string message)
		{
			object value = message == "OnTriggerEnter" ? (object)other : new Collision { collider = other };
			Engine.SendToObject(self.gameObject, message, value);
			Rigidbody body = self.attachedRigidbody;
			if (body != null && body.gameObject != self.gameObject) {
				Engine.SendToObject(body.gameObject, message, value);
			}
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get { return Live.FirstOrDefault(c => c.tag == "MainCamera"); }
		}

		internal static IEnumerable<Camera> Live
		{
			get { return Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.camera).Where(c => c != null && c.enabled); }
		}

		float Tan { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			float aspect = (float)Screen.width / Screen.height;
			Vector3 local = new Vector3((2 * position.x / Screen.width - 1) * Tan * aspect, (2 * position.y / Screen.height - 1) * Tan, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		//The screen point in pixels from the bottom-left, with z the depth in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float aspect = (float)Screen.width / Screen.height;
			// A point behind the camera gives x and y of -1 here, whereas Unity still projects it
			// and returns coordinates with a negative z.
			if (local.z <= 0) {
				return new Vector3(-1, -1, local.z);
			}
			return new Vector3((local.x / local.z / (Tan * aspect) + 1) * Screen.width / 2, (local.y / local.z / Tan + 1) * Screen.height / 2, local.z);
		}

		public bool Sees(Vector3 position)
		{
			Vector3 p = WorldToScreenPoint(position);
			return p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
		}
	}

	public enum ScreenOrientation { LandscapeLeft, LandscapeRight }

	public static class Screen
	{
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}
}
