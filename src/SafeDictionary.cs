/*
 * A Dictionary whose indexer getter returns default(V) for a missing key instead of throwing; for
 * example, a missing key in a SafeDictionary<int,int> reads as 0. The protected constructor lets
 * the serialization machinery rebuild an instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

[Serializable]
public class SafeDictionary<K, V> : Dictionary<K, V> {
	protected SafeDictionary(SerializationInfo info, StreamingContext context)
		: base(info, context) { }
	
	
	public SafeDictionary(Dictionary<K, V> dict) {
		foreach(var data in dict) {
			this.Add(data.Key, data.Value);
		}
	}
	public SafeDictionary() {}
	
	/// <summary>
	/// Because this indexer uses new rather than override, the forgiving lookup only applies when
	/// the variable's static type is SafeDictionary; through a Dictionary reference a missing key
	/// still throws.
	/// </summary>
	new public V this[K key] {
		get {
			V data;
			if (TryGetValue(key, out data)) {
				return data;
			}
			return default(V);
		}
		set { base[key] = value; }
	}
}
