/*
 * Wraps a List of ScriptError and keeps two running counters, one for warnings and one for every
 * other type, so HasErrors and HasWarnings need no scan. Add, Remove and Clear keep the counters
 * in step with the list, and Count is always their sum.
 */
using System.Collections;
using System.Collections.Generic;
using Tortebex.Framework;

namespace Tortebex.Lormenia.Authoring.SurveyScripting
{
	/// <summary>
	/// Ordinary collection for script errors
	/// </summary>
	[WSIgnore]
	public class ScriptErrorCollection :
		ICollection<ScriptError>
	{
		List<ScriptError> innerList = new List<ScriptError>();

		private int errorCount = 0;
		private int warningCount = 0;

		public bool HasErrors
		{
			get { return errorCount > 0; }
		}

		#region ICollection<ScriptError> Members

		public void Add(ScriptError item)
		{
			// Any type other than Warning counts as an error. A null item throws here, before
			// anything is added.
			if( item.ScriptErrorType == ScriptErrorTypes.Warning)
				warningCount++;
			else
				errorCount++;

			innerList.Add(item);
		}

		public void Clear()
		{
			errorCount = 0;
			warningCount = 0;
			innerList.Clear();
		}

		public bool Contains(ScriptError item)
		{
			return innerList.Contains(item);
		}

		public void CopyTo(ScriptError[] array, int arrayIndex)
		{
			innerList.CopyTo(array, arrayIndex);
		}

		public bool Remove(ScriptError item)
		{
			bool result = innerList.Remove(item);
			// Counters move only when an item was actually removed. Because ScriptError does not
			// override Equals, List.Remove matches by reference.
			if (result)
			{
				if (item.ScriptErrorType == ScriptErrorTypes.Warning)
				{
					warningCount--;
					return result;
				}

				errorCount--;
			}

			return result;
		}

		public int Count
		{
			get { return innerList.Count; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public bool HasWarnings
		{
			get { return warningCount > 0; }
		}

		#endregion

		#region IEnumerable<ScriptError> Members

		IEnumerator<ScriptError> IEnumerable<ScriptError>.GetEnumerator()
		{
			return innerList.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		/// <summary>
		/// A foreach over the collection binds to this public non-generic enumerator, so items
		/// arrive as object and are cast to the loop variable's type.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return innerList.GetEnumerator();
		}

		#endregion

		/// <summary>
		/// The source is copied to an array before any Add, so passing this same collection works:
		/// the snapshot of, say, 3 items is added once, giving 6. Each item goes through Add, so
		/// the counters stay correct.
		/// </summary>
		public void AddRange(ScriptErrorCollection collection)
		{
			ScriptError[] errors = new ScriptError[collection.Count];
			collection.CopyTo(errors, 0);
			for (int i = 0; i < errors.Length; i++)
			{
				Add(errors[i]);
			}
		}
	}
}
