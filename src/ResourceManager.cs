/*
 * Caches assets loaded through Resources, keyed by the hash of their path string, so each path
 * goes to Resources.Load only once. Initialize must run before Load, because it creates the cache.
 */
using UnityEngine;
using System.Collections.Generic;
using PelbeLor.Library.Unity;
using PelbeLor.Library.Data;

public class ResourceManager : TMonoSingleton<ResourceManager>{
	
	private Dictionary<int, object> m_cachePool;
	
	public override void Initialize(){
		m_cachePool = new Dictionary<int, object>();
	}
	
	public T Load<T>(string path) where T : Object{
		int cacheId = path.GetHashCode();
		if(!m_cachePool.ContainsKey(cacheId))
			load<T>(path);
		// A null result from Resources.Load is cached as well, so a missing asset keeps coming
		// back null without another load attempt.
		return (T)m_cachePool[cacheId];
	}
	
	private void load<T>(string path) where T : Object{
		m_cachePool.Add(path.GetHashCode(), Resources.Load<T>(path));
	}
}
