// Stand-in for the Unity engine, which can't run here: objects, GameObjects, components,
// transforms, script messages and the host's frame loop (UnityHost). It does only what the game's
// scripts call, with Unity's behaviour where they depend on it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool Destroyed;

		public virtual string name { get; set; } = string.Empty;

		// Unity's "fake null": a destroyed object compares equal to null and is false.
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		private static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.Destroyed; }

		/// <summary>Destroyed at the end of the frame, as Unity does.</summary>
		public static void Destroy(Object obj) { if (obj) UnityHost.PendingDestroy.Add(obj); }
		public static void DestroyImmediate(Object obj) { if (obj) obj.DestroyNow(); }
		internal virtual void DestroyNow() { Destroyed = true; }
		/// <summary>
		/// MemberwiseClone copies every field, private and non-serialized ones included, and runs
		/// no constructor or field initializer; Unity's Instantiate copies serialized fields only,
		/// so other fields of a Unity clone start from their initial values.
		/// </summary>
		internal Object Copy() { return (Object)MemberwiseClone(); }

		/// <summary>The stand-in has a single scene and loads no other, so every object stays.</summary>
		public static void DontDestroyOnLoad(Object target) { }

		/// <summary>Clones the GameObject with its components and children under parent; references
		/// between the cloned objects are pointed at the clones.</summary>
		public static GameObject Instantiate(GameObject original, Transform parent)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = original.CloneTree(original.name + "(Clone)", map);
			foreach (Object clone in map.Values)
			{
				for (Type t = clone.GetType(); t != typeof(Object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					{
						// Only fields that hold an Object directly are pointed at the clones;
						// references kept in arrays or lists still point at the originals, whereas
						// Unity also remaps the ones in serialized arrays and lists.
						if (f.GetValue(clone) is Object value && map.TryGetValue(value, out Object mapped) && f.FieldType.IsInstanceOfType(mapped))
						{
							f.SetValue(clone, mapped);
						}
					}
				}
			}
			copy.transform.SetParent(parent);
			if (copy.activeInHierarchy)
			{
				foreach (GameObject go in copy.Tree()) foreach (Component c in go.Components.ToArray()) UnityHost.Activate(c);
			}
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> Components = new List<Component>();
		private bool m_ActiveSelf = true;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Components.Add(new Transform { m_GameObject = this });
			UnityHost.Objects.Add(this);
			foreach (Type type in components) AddComponent(type);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)Components[0]; } }
		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy { get { return m_ActiveSelf && (transform.m_Parent == null || transform.m_Parent.gameObject.activeInHierarchy); } }

		/// <summary>Awake (once) and OnEnable run on what becomes active, OnDisable on what stops being.</summary>
		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			List<GameObject> wasActive = Tree().Where(go => go.activeInHierarchy).ToList();
			m_ActiveSelf = value;
			foreach (GameObject go in value ? Tree().Where(go => go.activeInHierarchy).ToList() : wasActive)
			{
				foreach (Component c in go.Components.ToArray())
				{
					if (value) UnityHost.Activate(c);
					else UnityHost.Deactivate(c);
				}
			}
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			// An object holding UI has a RectTransform as its transform.
			if (type == typeof(RectTransform) || typeof(EventSystems.UIBehaviour).IsAssignableFrom(type)) UseRectTransform();
			if (typeof(Transform).IsAssignableFrom(type)) return transform;
			var component = (Component)Activator.CreateInstance(type, true);
			component.m_GameObject = this;
			Components.Add(component);
			if (activeInHierarchy) UnityHost.Activate(component);
			return component;
		}

		private void UseRectTransform()
		{
			Transform old = transform;
			if (old is RectTransform) return;
			var rect = new RectTransform { m_GameObject = this, m_Parent = old.m_Parent, m_Children = old.m_Children, localPosition = old.localPosition, localScale = old.localScale, rotation = old.rotation };
			if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rect;
			foreach (Transform child in rect.m_Children) child.m_Parent = rect;
			Components[0] = rect;
		}

		public T GetComponent<T>() { return Components.OfType<T>().FirstOrDefault(); }

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return Tree().Where(go => includeInactive || go.activeInHierarchy).SelectMany(go => go.Components.OfType<T>()).FirstOrDefault();
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.m_Parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		/// <summary>This object and its descendants, depth first.</summary>
		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (Transform child in transform.m_Children.ToArray())
			{
				foreach (GameObject go in child.gameObject.Tree()) yield return go;
			}
		}

		internal GameObject CloneTree(string cloneName, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(cloneName) { m_ActiveSelf = m_ActiveSelf };
			copy.Components.Clear();
			map[this] = copy;
			foreach (Component c in Components)
			{
				var cc = (Component)c.Copy();
				cc.m_GameObject = copy;
				cc.Awoken = cc.Started = false;
				if (cc is Transform t) { t.m_Parent = null; t.m_Children = new List<Transform>(); }
				copy.Components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in transform.m_Children)
			{
				child.gameObject.CloneTree(child.name, map).transform.SetParent(copy.transform);
			}
			return copy;
		}

		internal override void DestroyNow()
		{
			if (Destroyed) return;
			foreach (Transform child in transform.m_Children.ToArray()) child.gameObject.DestroyNow();
			bool wasActive = activeInHierarchy;
			foreach (Component c in Components.ToArray()) c.Retire(wasActive);
			transform.SetParent(null);
			Destroyed = true;
			UnityHost.Objects.Remove(this);
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		internal bool Awoken, Started;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }

		internal override void DestroyNow()
		{
			// In this stub, destroying a Transform destroys its whole GameObject; Unity instead
			// refuses to destroy a Transform and logs an error.
			if (this is Transform) { m_GameObject.DestroyNow(); return; }
			if (Destroyed) return;
			Retire(m_GameObject.activeInHierarchy);
			m_GameObject.Components.Remove(this);
		}

		/// <summary>OnDisable if it was running, OnDestroy if it ever woke, then it counts as destroyed.</summary>
		internal void Retire(bool wasActive)
		{
			if (wasActive) UnityHost.Deactivate(this);
			if (Awoken) UnityHost.Send(this, "OnDestroy");
			Destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		private bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if (!gameObject.activeInHierarchy) return;
				if (value) UnityHost.Activate(this);
				else UnityHost.Send(this, "OnDisable");
			}
		}

		public bool isActiveAndEnabled { get { return m_Enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		internal Transform m_Parent;
		internal List<Transform> m_Children = new List<Transform>();

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		/// <summary>
		/// These are plain fields, and rotation is never combined with the parents' rotations,
		/// unlike Unity, where rotation is in world space.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		public Transform parent { get { return m_Parent; } }

		/// <summary>
		/// Local position, scale and rotation stay as they are here, unlike Unity's
		/// SetParent(parent), which by default changes them so that the world position stays the
		/// same.
		/// </summary>
		public void SetParent(Transform parent)
		{
			if (m_Parent != null) m_Parent.m_Children.Remove(this);
			m_Parent = parent;
			if (parent != null) parent.m_Children.Add(this);
		}
	}

	public class RectTransform : Transform
	{
		public enum Axis { Horizontal, Vertical }

		public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
		public Vector2 sizeDelta;

		/// <summary>Kept in localPosition, as if anchored at the middle of a parent pivoted there.</summary>
		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}

		private Vector2 ParentSize { get { return m_Parent is RectTransform p ? p.rect.size : Vector2.zero; } }

		public Rect rect
		{
			get
			{
				Vector2 parentSize = ParentSize;
				float width = sizeDelta.x + parentSize.x * (anchorMax.x - anchorMin.x);
				float height = sizeDelta.y + parentSize.y * (anchorMax.y - anchorMin.y);
				return new Rect(-pivot.x * width, -pivot.y * height, width, height);
			}
		}

		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			Vector2 parentSize = ParentSize;
			if (axis == Axis.Horizontal) sizeDelta.x = size - parentSize.x * (anchorMax.x - anchorMin.x);
			else sizeDelta.y = size - parentSize.y * (anchorMax.y - anchorMin.y);
		}
	}

	/// <summary>
	/// The host's part, which Unity does by itself: the frame loop and the end of the application.
	/// </summary>
	public static class UnityHost
	{
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Object> PendingDestroy = new List<Object>();
		private static readonly Dictionary<(Type, string), MethodInfo> Messages = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// Advances Time, runs Start and then Update on active, enabled behaviours, then carries out
		/// the frame's Destroy calls.
		/// </summary>
		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (Behaviour b in LiveBehaviours())
			{
				if (!b.Destroyed && b.isActiveAndEnabled && !b.Started) { b.Started = true; Send(b, "Start"); }
			}
			foreach (Behaviour b in LiveBehaviours())
			{
				if (!b.Destroyed && b.isActiveAndEnabled && b.Started) Send(b, "Update");
			}
			Object[] pending = PendingDestroy.ToArray();
			PendingDestroy.Clear();
			foreach (Object o in pending) Object.DestroyImmediate(o);
		}

		/// <summary>Sends OnApplicationQuit to every component, as Unity does when the game closes.</summary>
		public static void Quit()
		{
			foreach (Component c in Objects.ToArray().SelectMany(go => go.Components.ToArray())) Send(c, "OnApplicationQuit");
		}

		/// <summary>Destroys every object at once, as closing the scene does.</summary>
		public static void DestroyAll()
		{
			foreach (GameObject go in Objects.ToArray()) Object.DestroyImmediate(go);
			PendingDestroy.Clear();
		}

		private static List<Behaviour> LiveBehaviours()
		{
			return Objects.ToArray().SelectMany(go => go.Components.OfType<Behaviour>()).ToList();
		}

		internal static void Activate(Component c)
		{
			if (c.Destroyed || !c.gameObject.activeInHierarchy) return;
			if (!c.Awoken) { c.Awoken = true; Send(c, "Awake"); }
			if (c is Behaviour b && b.isActiveAndEnabled) Send(c, "OnEnable");
		}

		internal static void Deactivate(Component c)
		{
			if (c is Behaviour b && b.enabled && c.Awoken) Send(c, "OnDisable");
		}

		/// <summary>Calls a script message by name, private ones included, as Unity does.</summary>
		internal static void Send(Component c, string message)
		{
			Type type = c.GetType();
			if (!Messages.TryGetValue((type, message), out MethodInfo method))
			{
				for (Type t = type; method == null && t != typeof(Component); t = t.BaseType)
				{
					method = t.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				}
				Messages[(type, message)] = method;
			}
			try
			{
				method?.Invoke(c, null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
