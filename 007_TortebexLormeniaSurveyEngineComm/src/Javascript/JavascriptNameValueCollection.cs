/*
 * Wraps a NameValueCollection so scripts can read and edit name/value pairs where one name may
 * hold several values; item forwards to Get.
 */
using System.Collections.Specialized;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript
{
	public class JavascriptNameValueCollection : IJavascriptNameValueCollection
	{
		private readonly NameValueCollection _collection;

		public string[] AllKeys
		{
			get { return _collection.AllKeys; }
		}

		public JavascriptNameValueCollection()
		{
			_collection = new NameValueCollection();
		}

		/// <summary>
		/// The given collection is kept by reference, so edits made here change that same
		/// collection.
		/// </summary>
		public JavascriptNameValueCollection(NameValueCollection collection)
		{
			_collection = collection;
		}

		public string item(string name)
		{
			return Get(name);
		}

		/// <summary>
		/// Returns null for an unknown name; for a name with several values NameValueCollection
		/// joins them with commas.
		/// </summary>
		public string Get(string name)
		{
			return _collection.Get(name);
		}

		public string[] GetValues(string name)
		{
			return _collection.GetValues(name);
		}

		/// <summary>
		/// Copies every value of every key from the other collection; a key with no values is added
		/// with a null value so it still appears in AllKeys afterwards.
		/// </summary>
		public void Add(IJavascriptNameValueCollection collection)
		{
			foreach (var allKey in collection.AllKeys)
			{
				var values = collection.GetValues(allKey);
				if (values != null)
				{
					foreach (var value in values)
					{
						Add(allKey, value);
					}
				}
				else
				{
					Add(allKey, null);
				}
			}
		}

		public void Add(string name, string value)
		{
			_collection.Add(name, value);
		}

		public void Set(string name, string value)
		{
			_collection.Set(name, value);
		}

		public void Remove(string name)
		{
			_collection.Remove(name);
		}

		public void Clear()
		{
			_collection.Clear();
		}

		public bool HasKeys()
		{
			return _collection.HasKeys();
		}

		public override string ToString()
		{
			return _collection.ToString();
		}
	}
}
