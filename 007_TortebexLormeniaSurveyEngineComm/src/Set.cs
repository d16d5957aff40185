/*
 * Keeps a set of string members as the keys of a Hashtable, each mapped to an empty string, and
 * counts them in _size, which add and remove change only when membership really changes. union,
 * isect and diff build a new Set and leave this one unchanged, reading the other side only through
 * its members() and inc().
 */
using System.Collections;
using System.Linq;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects
{
	public class Set : ISet
	{
		private Hashtable _members;
		private int _size;

		public Set(int initialSize)
		{
			_members = new Hashtable(initialSize);
		}

		public Set()
		{
			_members = new Hashtable();
		}

		public virtual SurveyArrayList members()
		{
			var list = new SurveyArrayList(size());
			foreach (var member in _members.Keys)
			{
				list.Add(member);
			}
			return list;
		}

		public virtual SurveyArrayList valueOf()
		{
			return members();
		}

		public override string ToString()
		{
			return members().ToString();
		}

		public string toString()
		{
			return ToString();
		}

		/// <summary>
		/// Ints are stored as their text in ExprObj.NumberFormat, so after add(5) the call inc("5")
		/// is true.
		/// </summary>
		public virtual Set add(int mem)
		{
			return add(mem.ToString(ExprObj.NumberFormat));
		}

		public virtual Set add(string mem)
		{
			if (!_members.ContainsKey(mem))
			{
				_members[mem] = "";
				_size++;
			}
			return this;
		}

		public virtual Set remove(string mem)
		{
			if (_members.ContainsKey(mem))
			{
				_members.Remove(mem);
				_size--;
			}
			return this;
		}

		public virtual int size()
		{
			return _size;
		}

		public virtual bool inc(string rhs)
		{
			return _members.ContainsKey(rhs);
		}

		ISet ISet.union(ISet rhs)
		{
			return union(rhs);
		}

		public virtual Set union(ISet rhs)
		{
			var result = new Set(size());
			foreach (string member in _members.Keys)
			{
				result.add(member);
			}
			foreach (string member in rhs.members())
			{
				result.add(member);
			}
			return result;
		}

		ISet ISet.isect(ISet rhs)
		{
			return isect(rhs);
		}

		/// <summary>
		/// Walks only this set's keys and keeps those rhs includes: {a,b,c} with {b,d} gives {b},
		/// while diff below keeps the rest, {a,c}.
		/// </summary>
		public virtual Set isect(ISet rhs)
		{
			var result = new Set();
			foreach (string member in _members.Keys)
			{
				if (rhs.inc(member))
				{
					result.add(member);
				}
			}
			return result;
		}

		ISet ISet.diff(ISet rhs)
		{
			return diff(rhs);
		}

		public virtual Set diff(ISet rhs)
		{
			var result = new Set();
			foreach (string member in _members.Keys)
			{
				if (!rhs.inc(member))
				{
					result.add(member);
				}
			}
			return result;
		}

		/// <summary>
		/// With no arguments any is false and all is true, so none is true too.
		/// </summary>
		public bool any(params string[] mems)
		{
			return mems.Any(inc);
		}

		public bool none(params string[] mems)
		{
			return !any(mems);
		}

		public bool all(params string[] mems)
		{
			return mems.All(inc);
		}

		/// <summary>
		/// Returns the empty string stored for a member and null for a name not in the set.
		/// </summary>
		public object this[string index]
		{
			get { return _members[index]; }
		}

		public object item(string index)
		{
			return _members[index];
		}
	}
}
