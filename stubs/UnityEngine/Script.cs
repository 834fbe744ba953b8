// Stand-in for the UnityScript runtime that the scripts were compiled against (not Unity's code):
// its growable Array.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		// Writing past the end grows the array; reading past the end throws.
		public object this[int index]
		{
			get => items[index];
			set
			{
				while (items.Count <= index)
					items.Add(null);
				items[index] = value;
			}
		}
	}
}
