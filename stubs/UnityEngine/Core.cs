// Stand-in for the Unity engine (a host program these machines lack): objects, components,
// transforms and the script lifecycle, plainly. Only the members the game and its start call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string ownName;
		internal bool destroyed;

		public virtual string name { get => ownName; set => ownName = value; }

		public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

		/// <summary>Copies the hierarchy; references inside it point at the copies, as in Unity. The
		/// start keeps prefabs as inactive objects, so the copy is made active.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Clone(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object made in map.Values.ToList())
			{
				if (made is Component component && !(made is Transform)) Remap(component, map);
			}
			copy.active = true;
			Engine.Wake(copy);
			return map[original];
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			if (parent != null) copy.transform.SetParent(parent);
			foreach (Component component in source.components.Where(c => !(c is Transform)))
			{
				// MemberwiseClone copies every field, private ones included. Unity's Instantiate
				// copies only serialized fields and leaves the rest at their initial values.
				var made = (Component)component.MemberwiseClone();
				made.gameObject = copy;
				made.awoken = made.started = false;
				made.order = Component.created++;
				copy.components.Add(made);
				map[component] = made;
			}
			foreach (Transform child in source.transform.children.ToList()) Clone(child.gameObject, copy.transform, map);
			return copy;
		}

		static void Remap(Component component, Dictionary<Object, Object> map)
		{
			for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(component);
					if (value is Object reference && map.TryGetValue(reference, out Object copy)) field.SetValue(component, copy);
					if (value is Object[] array)
					{
						var copied = (Object[])array.Clone();
						for (int i = 0; i < copied.Length; i++)
						{
							if (copied[i] != null && map.TryGetValue(copied[i], out Object item)) copied[i] = item;
						}
						field.SetValue(component, copied);
					}
				}
			}
		}

		/// <summary>
		/// Destruction happens at once here; Unity defers it to the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject) Engine.DestroyTree(gameObject);
			else if (obj is Component component && !component.destroyed)
			{
				if (component is Behaviour behaviour && behaviour.enabled && component.gameObject.activeInHierarchy) Engine.Send(component, "OnDisable");
				component.destroyed = true;
				component.gameObject.components.Remove(component);
			}
		}

		public override string ToString() => name;
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public Transform transform { get; }
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value) return;
			var before = Engine.Tree(this).ToDictionary(o => o, o => o.activeInHierarchy);
			active = value;
			foreach (var entry in before)
			{
				if (!entry.Value && entry.Key.activeInHierarchy) Engine.Wake(entry.Key, false);
				if (entry.Value && !entry.Key.activeInHierarchy) Engine.Disable(entry.Key);
			}
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (!Engine.building && activeInHierarchy) Engine.Awaken(component);
			return component;
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		internal static long created;
		internal long order = created++;
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() where T : class => gameObject.GetComponents<T>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy) Engine.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public static void print(object message) => Debug.Log(message);
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A running coroutine: it waits a frame, scaled seconds or a WWW, and ends with its object.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal WWW request;
		internal int frame;
		internal bool done;

		internal void Step()
		{
			frame = Time.frameCount;
			request = null;
			if (!routine.MoveNext()) { done = true; return; }
			if (routine.Current is WaitForSeconds wait) resumeAt = Time.time + wait.seconds;
			else resumeAt = 0f;
			request = routine.Current as WWW;
		}

		internal bool Ready => request != null ? request.isDone : resumeAt > 0f ? Time.time >= resumeAt : frame < Time.frameCount;
	}

	public class Transform : Component
	{
		Vector3 ownPosition = Vector3.zero;
		Quaternion ownRotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localScale = Vector3.one;
		public Transform parent { get; private set; }
		public Vector3 localPosition { get => ownPosition; set => ownPosition = value; }
		public Quaternion localRotation { get => ownRotation; set => ownRotation = value.normalized; }

		/// <summary>Keeps the local position, rotation and scale (Unity's SetParent(parent, false)).</summary>
		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		public Vector3 position
		{
			get => parent == null ? ownPosition : parent.TransformPoint(ownPosition);
			set => ownPosition = parent == null ? value : parent.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parent == null ? ownRotation : parent.rotation * ownRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 up => rotation * Vector3.up;

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 local = ownRotation * Vector3.Scale(localScale, point) + ownPosition;
			return parent == null ? local : parent.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 local = (parent == null ? point : parent.InverseTransformPoint(point)) - ownPosition;
			local = Quaternion.Inverse(ownRotation) * local;
			return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
		}
	}
}
