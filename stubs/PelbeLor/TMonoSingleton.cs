// The maker's library (written from its callers): one scene-wide instance of T, found or made on demand.
using UnityEngine;

namespace PelbeLor.Library.Unity
{
	public class TMonoSingleton<T> : MonoBehaviour where T : TMonoSingleton<T>
	{
		static T s_instance;
		bool m_isInitialized;

		public static T Instance
		{
			get
			{
				if (s_instance == null)
				{
					s_instance = FindInScene() ?? new GameObject(typeof(T).Name).AddComponent<T>();
					if (!s_instance.m_isInitialized)
					{
						s_instance.m_isInitialized = true;
						s_instance.Initialize();
					}
				}
				return s_instance;
			}
		}

		static T FindInScene()
		{
			foreach (GameObject root in Host.s_roots)
			{
				T found = Search(root);
				if (found != null) return found;
			}
			return null;
		}

		static T Search(GameObject obj)
		{
			Component found = obj.m_components.Find(x => x is T && !x.IsDead());
			if (found != null) return (T)found;
			foreach (Transform child in obj.transform.m_children)
			{
				T inChild = Search(child.gameObject);
				if (inChild != null) return inChild;
			}
			return null;
		}

		public virtual void Initialize() { }
	}
}
