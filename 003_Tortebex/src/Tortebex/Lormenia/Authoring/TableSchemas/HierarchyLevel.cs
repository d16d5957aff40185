/*
 * Names one hierarchy level by a table name plus an optional relation name, both written as XML
 * attributes. Equality ignores case under the invariant culture and treats a null relation as
 * empty. Equals and != both route through the == operator.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml.Serialization;
using Tortebex.Framework;

namespace Tortebex.Lormenia.Authoring.TableSchemas
{
	[Serializable]
	[WSIgnore]
	public class HierarchyLevel
	{
		private string _tableName;
		private string _relationName;

		[XmlAttribute]
		public string TableName
		{
			get { return _tableName; }
			set { _tableName = value; }
		}

		[XmlAttribute]
		public string RelationName
		{
			get { return _relationName; }
			set { _relationName = value; }
		}

		public HierarchyLevel()
		{ }

		public HierarchyLevel(string tableName, string relationName)
		{
			_tableName = tableName;
			_relationName = relationName;
		}

		public static bool operator ==(HierarchyLevel l1, HierarchyLevel l2)
		{
			if (((object)l1 == null) && ((object)l2 == null))
			{
				return true;
			}

			if ((object)l1 == null)
			{
				return false;
			}

			if ((object)l2 == null)
			{
				return false;
			}

			string r1 = l1.RelationName;
			string r2 = l2.RelationName;

			if (r1 == null)
			{
				r1 = String.Empty;
			}

			if (r2 == null)
			{
				r2 = String.Empty;
			}

			// && binds tighter than ||, so two null table names are equal whatever their relations
			// are. Otherwise both the table and the relation must match ignoring case. For
			// example, ("Orders", null) equals ("ORDERS", "").
			return (
				((l1.TableName == null) && (l2.TableName == null)) ||
				(String.Compare(l1.TableName, l2.TableName, true, CultureInfo.InvariantCulture) == 0) &&
				(String.Compare(r1, r2, true, CultureInfo.InvariantCulture) == 0)
				);
		}

		public static bool operator !=(HierarchyLevel l1, HierarchyLevel l2)
		{
			return !(l1 == l2);
		}

		public override bool Equals(object obj)
		{
			HierarchyLevel level = obj as HierarchyLevel;
			// as yields null for other types, and the overloaded != handles that null.
			return (level != null && level == this);
		}

		public virtual object Clone()
		{
			// A shallow copy, which is enough here because both fields are strings.
			return MemberwiseClone();
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			// Gives "Hierarchy level: Orders:Rel", or just "Hierarchy level: Orders" when there is
			// no relation.
			StringBuilder sb = new StringBuilder("Hierarchy level: ");
			sb.Append(_tableName);
			if (!String.IsNullOrEmpty(_relationName))
			{
				sb.AppendFormat(":{0}", _relationName);
			}
			return sb.ToString();
		}
	}
}
