// Stand-in for the Unity engine's UnityScript array: it grows when an index past its end is set.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		public int length { get { return items.Count; } }

		public object this[int index]
		{
			get { return items[index]; }
			set {
				while (items.Count <= index)
					items.Add(null);
				items[index] = value;
			}
		}
	}
}
