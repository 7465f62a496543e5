// Stand-in for UnityScript's runtime (UnityScript.Lang, Boo.Lang.Runtime): the namespaces the
// scripts import, and the "+" of the script language: numbers add, anything else joins as text.
using System;

namespace UnityScript.Lang
{
	// Only imported by the scripts; this type makes the namespace exist.
	internal static class Imported { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object op_Addition(object a, object b)
		{
			if (a is string || b is string || a == null || b == null) return string.Concat(a, b);
			if (a is int x && b is int y) return x + y;
			return Convert.ToDouble(a) + Convert.ToDouble(b);
		}
	}
}
