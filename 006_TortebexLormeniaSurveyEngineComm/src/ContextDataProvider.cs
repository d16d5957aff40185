/*
 * Defines a replaceable store for per-call values keyed by string. The static constructor installs
 * a CallContext-backed provider as the default, and Current can be reassigned to swap the store.
 */
using System.Runtime.Remoting.Messaging;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
	public abstract class ContextDataProvider
	{
		public abstract T GetData<T>(string key) where T : class;
		public abstract void SetData(string key, object obj);

        static ContextDataProvider()
        {
            Current = new CallContextDataProvider();
        }

		public static ContextDataProvider Current { get; set; }
	}

	public class CallContextDataProvider : ContextDataProvider
	{
		#region Overrides of ContextDataProvider

		public override T GetData<T>(string key)
		{
			// Returns null when the key is absent or holds another type.
			return CallContext.GetData(key) as T;
		}

		public override void SetData(string key, object obj)
		{
			CallContext.SetData(key, obj);
		}
		#endregion
	}
}
