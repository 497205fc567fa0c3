/*
 * Stand-in for the game engine's object model: Object, GameObject, Component, Behaviour,
 * MonoBehaviour and Transform. Objects live in the Engine's scene; their lifecycle messages are
 * found by name and sent by the Engine (see Engine.cs).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Keeps each object's name and a destroyed flag that makes it compare equal to null; a
	/// GameObject holds its components with the Transform first, and cloning, messages, invokes and
	/// coroutines all go through Engine.
	/// </summary>
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return this == other as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here: passing a component throws an
			// InvalidCastException, whereas Unity clones that component's whole object and returns
			// the copied component.
			GameObject clone = ((GameObject)original).Clone();
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.Sync(clone);
			return clone;
		}

		public static void Destroy(Object obj)
		{
			Engine.destroyQueue.Add(obj);
		}

		internal Object CopyFields()
		{
			return (Object)MemberwiseClone();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		GameObject(bool bare) { }

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			Engine.Sync(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) {
				if (c is T && !c.destroyed) {
					return (T)(object)c;
				}
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour) {
				Engine.behaviours.Add(component as MonoBehaviour);
			}
			Engine.Sync(this);
			return component;
		}

		//Calls the method on every behaviour of an active object; an inactive one gets nothing.
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) {
				return;
			}
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour && !c.destroyed) {
					Engine.Send((MonoBehaviour)c, methodName, value);
				}
			}
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		//Copies this object with its children and components; references into the copied hierarchy
		//are pointed at the copies.
		internal GameObject Clone()
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CloneInto(map);
			root.name = name + "(Clone)";
			foreach (Object copy in map.Values) {
				if (copy is Component) {
					((Component)copy).Remap(map);
				}
			}
			root.transform.parentTransform = null;
			return root;
		}

		GameObject CloneInto(Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(true);
			copy.name = name;
			copy.tag = tag;
			copy.layer = layer;
			copy.active = active;
			map[this] = copy;
			foreach (Component c in components) {
				Component cc = (Component)c.CopyFields();
				cc.Reset();
				copy.components.Add(cc);
				map[c] = cc;
				if (cc is MonoBehaviour) {
					Engine.behaviours.Add((MonoBehaviour)cc);
				}
			}
			Engine.objects.Add(copy);
			foreach (Transform child in transform) {
				child.gameObject.CloneInto(map);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		/// <summary>
		/// Read-only in this stub, while Unity's Component.name can also be set, which renames the
		/// object.
		/// </summary>
		public override string name
		{
			get { return gameObject.name; }
		}

		public Transform transform { get { return gameObject.transform; } }

		/// <summary>
		/// Read-only here, while Unity lets a component set its object's tag.
		/// </summary>
		public string tag
		{
			get { return gameObject.tag; }
		}

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public GUIText guiText { get { return gameObject.guiText; } }

		//Clears the engine's own state of a copied component.
		internal virtual void Reset() { }

		//Points the copy's references into the copied hierarchy.
		internal virtual void Remap(Dictionary<Object, Object> map)
		{
			for (Type t = GetType(); t != typeof(Object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = f.GetValue(this);
					Object mapped;
					if (value is Object && map.TryGetValue((Object)value, out mapped)) {
						f.SetValue(this, mapped);
					} else if (value is Array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType())) {
						Array array = (Array)((Array)value).Clone();
						for (int i = 0; i < array.Length; i++) {
							Object item = array.GetValue(i) as Object;
							if ((object)item != null && map.TryGetValue(item, out mapped)) {
								array.SetValue(mapped, i);
							}
						}
						f.SetValue(this, array);
					}
				}
			}
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set {
				isEnabled = value;
				Engine.Sync(gameObject);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started;
		internal int guiDepth;

		internal override void Reset()
		{
			awoken = live = started = false;
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Pending { behaviour = this, name = methodName, due = Time.time + time });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.behaviour == this && i.name == methodName);
		}

		/// <summary>
		/// Returns nothing in this stub, while Unity's StartCoroutine returns a Coroutine; the
		/// routine runs at once up to its first yield and is kept only if Engine.Advance returns
		/// true.
		/// </summary>
		public void StartCoroutine(string methodName)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName);
			Engine.Pending routine = new Engine.Pending { behaviour = this, name = methodName, routine = (IEnumerator)m.Invoke(this, null) };
			if (Engine.Advance(routine)) {
				Engine.coroutines.Add(routine);
			}
		}

		public void StopCoroutine(string methodName)
		{
			Engine.coroutines.RemoveAll(c => c.behaviour == this && c.name == methodName);
		}

		public static void print(object message)
		{
			Engine.Log("[log] " + message);
		}
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal override void Remap(Dictionary<Object, Object> map)
		{
			base.Remap(map);
			children = children.ConvertAll(c => (Transform)map[c]);
		}

		public Transform parent
		{
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
				position = p;
				rotation = r;
				Engine.Sync(gameObject);
			}
		}

		/// <summary>
		/// Internal here, while Unity's lossyScale is public.
		/// </summary>
		internal Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		/// <summary>
		/// Only settable here; Unity's Transform.eulerAngles can also be read.
		/// </summary>
		public Vector3 eulerAngles
		{
			set { rotation = Quaternion.Euler(value); }
		}

		internal Vector3 TransformPoint(Vector3 point)
		{
			return position + rotation * Vector3.Scale(lossyScale, point);
		}

		internal Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 s = lossyScale;
			Vector3 local = Quaternion.Inverse(rotation) * (point - position);
			return new Vector3(local.x / s.x, local.y / s.y, local.z / s.z);
		}

		public void Translate(Vector3 translation, Space relativeTo = Space.Self)
		{
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}

		public void Rotate(Vector3 eulerAngles, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self) {
				localRotation = localRotation * Quaternion.Euler(eulerAngles);
			} else {
				rotation = Quaternion.Euler(eulerAngles) * rotation;
			}
		}

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
		{
			Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo);
		}

		public void LookAt(Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}
}
