/*
 * Pairs a HierarchyLevel with a hidden flag and an optional SQL filter text, and renders them as a
 * readable sentence.
 */
using System;
using System.Text;
using Tortebex.Framework;

namespace Tortebex.Lormenia.Authoring.TableSchemas
{
	[WSIgnore]
	public class HierarchyFilter
	{
		private HierarchyLevel _level;
		private bool _hidden;
		private string _sqlFilter;

		public HierarchyLevel Level
		{
			get { return _level; }
			set { _level = value; }
		}

		public bool Hidden
		{
			get { return _hidden; }
			set { _hidden = value; }
		}

		public string SqlFilter
		{
			get { return _sqlFilter; }
			set { _sqlFilter = value; }
		}

		public HierarchyFilter(HierarchyLevel level, bool hidden, string sqlFilter)
		{
			_level = level;
			_hidden = hidden;
			_sqlFilter = sqlFilter;
		}

		public HierarchyFilter()
		{
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("Hierarchy filter: ");
			// For table Orders, Hidden false and SqlFilter "x=1", this gives "Hierarchy filter:
			// Level Hierarchy level: Orders should not be hidden with SQL filter x=1". A null
			// Level formats as empty.
			sb.AppendFormat("Level {0} should {1}be hidden", Level, Hidden ? "" : "not ");
			if (!String.IsNullOrEmpty(SqlFilter))
			{
				sb.AppendFormat(" with SQL filter {0}", SqlFilter);
			}
			return sb.ToString();
		}
	}
}
