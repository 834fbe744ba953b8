// Stand-in for the UnityScript runtime that the scripts were compiled against (not Boo's or Unity's
// code): string joining and conversion as UnityScript's operators do them, and its growable Array.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// UnityScript's "+" with a string: both sides as invariant text.
		public static string op_Addition(object left, object right) => Convert.ToString(left, CultureInfo.InvariantCulture) + Convert.ToString(right, CultureInfo.InvariantCulture);

		public static object Coerce(object value, Type toType) => value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
	}
}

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
