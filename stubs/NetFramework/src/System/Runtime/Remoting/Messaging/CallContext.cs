// Stands in for System.Runtime.Remoting.Messaging.CallContext of the .NET Framework, which .NET does
// not have: GetData and SetData keep named values for the calling thread, as the framework's call
// context does for values that do not flow to other threads.
using System.Collections.Generic;

namespace System.Runtime.Remoting.Messaging
{
	public static class CallContext
	{
		[ThreadStatic]
		private static Dictionary<string, object> data;

		public static object GetData(string name)
		{
			object value;
			return data != null && data.TryGetValue(name, out value) ? value : null;
		}

		public static void SetData(string name, object value)
		{
			if (data == null)
			{
				data = new Dictionary<string, object>();
			}
			data[name] = value;
		}
	}
}
