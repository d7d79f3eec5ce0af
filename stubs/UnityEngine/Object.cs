// Stand-in for the Unity engine (not rebuilt): the object model the game's scripts call, with the
// scene made on demand and no renderer. Host drives the frames.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string m_name;
		internal bool m_destroyed;

		public virtual string name { get { return m_name; } set { m_name = value; } }

		internal virtual bool IsDead() { return m_destroyed; }

		public static Object Instantiate(Object original)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			GameObject copy = source.Copy(null);
			Host.Awaken(copy);
			return original is Component ? copy.GetComponent(original.GetType()) : copy;
		}

		public static void Destroy(Object obj)
		{
			if (obj != null) Host.s_pendingDestroy.Add(obj);
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.IsDead();
			bool bNull = ReferenceEquals(b, null) || b.IsDead();
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return other is Object ? this == (Object)other : other == null && IsDead(); }

		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool IsDead() { return m_destroyed || gameObject.m_destroyed; }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_started;

		public void StartCoroutine(string methodName, object value = null)
		{
			MethodInfo method = Host.FindMethod(GetType(), methodName);
			StartCoroutine((System.Collections.IEnumerator)method.Invoke(this, method.GetParameters().Length == 0 ? null : new object[] { value }));
		}

		public void StartCoroutine(System.Collections.IEnumerator routine)
		{
			if (routine.MoveNext()) Host.s_coroutines.Add(new KeyValuePair<MonoBehaviour, System.Collections.IEnumerator>(this, routine));
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}
}
