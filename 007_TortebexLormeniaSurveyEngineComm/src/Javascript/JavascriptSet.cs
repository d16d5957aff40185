/*
 * Presents a Set to the JavaScript engine: members come back as object arrays, mutating calls
 * return this object so scripts can chain them, and union, isect and diff wrap their new Set
 * result in a fresh JavascriptSet.
 */
using System.Linq;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript
{
	public class JavascriptSet : IJavascriptSet
	{
		private Set _set;
		ISet IJavascriptSet.Set { get { return _set;} }
		
		public JavascriptSet(int initialSize)
		{
			_set = new Set(initialSize);
		}

		public JavascriptSet()
		{
			_set = new Set();
		}

        /// <summary>
        /// A Set is wrapped directly and shared, so changes made through either are seen by both;
        /// any other ISet is copied member by member into a new Set.
        /// </summary>
        public JavascriptSet(ISet set)
        {
            if (set is Set)
            {
                _set = set as Set;
            }
            else
            {
                _set = new Set();
                foreach (string member in set.members())
                {
                    _set.add(member);
                }
            }
        }

		public object[] members()
		{
			return _set.members().ToArray();
		}

		public object[] valueOf()
		{
			return members();
		}

		public override string ToString()
		{
			return _set.ToString();
		}

		public string toString()
		{
			return ToString();
		}

		/// <summary>
		/// Ints go through Set.add(int), strings are added as given, and any other type is ignored
		/// while the set is still returned.
		/// </summary>
		public IJavascriptSet  add(object mem)
		{
			if (mem is int)
			{
				_set.add((int) mem);
			}
			else if (mem is string)
			{
				_set.add((string) mem);
			}
			return this;
		}
        
		public IJavascriptSet remove(string mem)
		{
			_set.remove(mem);
			return this;
		}

		public int size()
		{
			return _set.size();
		}

		public bool inc(string rhs)
		{
			return _set.inc(rhs);
		}

		public IJavascriptSet union(IJavascriptSet rhs)
		{
			return new JavascriptSet(_set.union(rhs.Set));
		}

		public IJavascriptSet isect(IJavascriptSet rhs)
		{
			return new JavascriptSet(_set.isect(rhs.Set));
		}

		public IJavascriptSet diff(IJavascriptSet rhs)
		{
			return new JavascriptSet(_set.diff(rhs.Set));
		}

		/// <summary>
		/// Every argument is cast to string, so a numeric argument throws InvalidCastException.
		/// </summary>
		public bool any(params object[] mems)
		{
		    return _set.any(mems.Cast<string>().ToArray());
		}

		public bool none(params object[] mems)
		{
			return !any(mems);
		}

		public bool all(params object[] mems)
		{
			return _set.all(mems.Cast<string>().ToArray());
		}

		public object item(string index)
		{
			return _set[index];
		}
	}
}
