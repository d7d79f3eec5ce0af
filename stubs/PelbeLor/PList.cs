// The maker's library (written from its callers): an XML property list read with plist-cil.
using System.Collections.Generic;
using System.Text;
using Claunia.PropertyList;

namespace PelbeLor.Library.Data
{
	public class PList
	{
		NSDictionary m_dict;

		public PList(string xml) : this((NSDictionary)PropertyListParser.Parse(Encoding.UTF8.GetBytes(xml))) { }

		PList(NSDictionary dict) { m_dict = dict; }

		public ICollection<string> Keys { get { return m_dict.Keys; } }

		public object this[string key] { get { return Convert(m_dict[key]); } }

		static object Convert(NSObject value)
		{
			if (value is NSNumber) return ((NSNumber)value).isInteger() ? (object)((NSNumber)value).ToInt() : ((NSNumber)value).floatValue();
			if (value is NSString) return ((NSString)value).Content;
			if (value is NSDictionary) return new PList((NSDictionary)value);
			List<object> list = new List<object>();
			foreach (NSObject item in (NSArray)value) list.Add(Convert(item));
			return list;
		}
	}
}
