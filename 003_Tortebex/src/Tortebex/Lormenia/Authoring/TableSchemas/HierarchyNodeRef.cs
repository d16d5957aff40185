/*
 * An immutable value pairing a parent node id with a display title. Equality and hashing use only
 * Id, so two refs with the same id but different titles are equal.
 */
using System;
using System.Xml.Serialization;
using Tortebex.Framework;

namespace Tortebex.Lormenia.Authoring.TableSchemas
{
	/// <summary>
	/// This is a structure containing data about a Parent node id with its title
	/// </summary>
	[Serializable]
	[WSIgnore]
	public struct HierarchyNodeRef : IEquatable<HierarchyNodeRef>
	{
		[XmlAttribute]
		public readonly string Id;
		[XmlAttribute]
		public readonly string Title;

		public HierarchyNodeRef(string id, string title)
		{
			Id = id;
			Title = title;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				const uint prime = 0x17D;
				// The Id hash is XORed with a constant. A null Id hashes like an empty one,
				// although Equals still tells null and "" apart.
				return (int)(prime ^ (uint)(Id ?? string.Empty).GetHashCode());
			}
		}

		public override bool Equals(object obj)
		{
			return obj is HierarchyNodeRef && Equals((HierarchyNodeRef)obj);
		}

		public override string ToString()
		{
			// Gives, for example, "North (12)".
			return string.Format("{0} ({1})", Title, Id);
		}


		#region IEquatable<HierarchyNodeRef> Members

		public bool Equals(HierarchyNodeRef val)
		{
			// An ordinal, case-sensitive comparison that ignores Title.
			return Id == val.Id;
		}

		#endregion

		public static bool operator ==(HierarchyNodeRef n1, HierarchyNodeRef n2)
		{
			return n1.Equals(n2);
		}

		public static bool operator !=(HierarchyNodeRef n1, HierarchyNodeRef n2)
		{
			return !(n1 == n2);
		}
	}
}
