using System;
using System.Reflection;

namespace Tests
{
	// Reaches the forms' private fields and handlers, as the designer's wiring does.
	static class Reflect
	{
		public const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

		public static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Any).GetValue(o); }

		public static object Call(object o, string name, params object[] args) { return o.GetType().GetMethod(name, Any).Invoke(o, args); }

		public static void Click(object o, string handler) { Call(o, handler, null, EventArgs.Empty); }
	}
}
