// Stand-in for the Unity engine (not rebuilt): GameObject and Transform, with missing scene objects
// and children made on demand.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public Transform transform;
		internal List<Component> m_components = new List<Component>();
		internal bool m_isPrefab;
		bool m_active = true;

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool isPrefab)
		{
			this.name = name;
			m_isPrefab = isPrefab;
			transform = new Transform();
			transform.gameObject = this;
			m_components.Add(transform);
			if (!isPrefab) Host.s_roots.Add(this);
		}

		public bool activeSelf { get { return m_active; } }

		public bool activeInHierarchy { get { return m_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value) { m_active = value; }

		public static GameObject Find(string name)
		{
			GameObject found = Host.s_roots.Find(x => x.name == name && x.activeSelf && !x.m_destroyed);
			return found ?? new GameObject(name);
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			Component found = m_components.Find(x => type.IsInstanceOfType(x));
			return found ?? (type.IsAbstract || type.IsInterface ? null : AddComponent(type));
		}

		public T[] GetComponents<T>() { return m_components.FindAll(x => x is T).ConvertAll(x => (T)(object)x).ToArray(); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			m_components.Add(component);
			if (!m_isPrefab) Host.Call(component, "Awake");
			return component;
		}

		public void SendMessage(string methodName)
		{
			foreach (Component component in m_components.ToArray()) Host.Call(component, methodName);
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name, true);
			copy.m_active = m_active;
			copy.m_isPrefab = false;
			if (parent == null) Host.s_roots.Add(copy);
			else copy.transform.SetParent(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in m_components)
			{
				if (component is Transform) continue;
				Component clone = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(component, null);
				clone.gameObject = copy;
				if (clone is MonoBehaviour) ((MonoBehaviour)clone).m_started = false;
				copy.m_components.Add(clone);
			}
			foreach (Transform child in transform.m_children) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Transform : Component
	{
		internal List<Transform> m_children = new List<Transform>();
		Transform m_parent;

		public Vector3 position;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value); }
		}

		public void SetParent(Transform value)
		{
			if (m_parent != null) m_parent.m_children.Remove(this);
			else Host.s_roots.Remove(gameObject);
			m_parent = value;
			if (value != null) value.m_children.Add(this);
			else if (!gameObject.m_isPrefab) Host.s_roots.Add(gameObject);
		}

		public int childCount { get { return m_children.Count; } }

		public Transform GetChild(int index) { return m_children[index]; }

		public Transform FindChild(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = current.m_children.Find(x => x.name == part && !x.m_destroyed);
				if (next == null)
				{
					GameObject made = new GameObject(part, gameObject.m_isPrefab);
					made.transform.SetParent(current);
					next = made.transform;
				}
				current = next;
			}
			return current;
		}
	}
}
