/*
 * A node in a hierarchy tree. It holds a HierarchyLevel, an id, localized text, child nodes and a
 * parent reference, and SetParents wires the parent references after the tree is built. Identity
 * and ordering use the lower-cased id, table name and relation name. Sorted children are cached
 * per language on first request. Clone copies the whole subtree. CloneWithoutChildren serializes
 * through HierarchyNodeSerializationSurrogate, which writes only scalar data, so its copy is a
 * single node.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Framework;

namespace Tortebex.Lormenia.Authoring.TableSchemas
{
	[Serializable]
	[WSIgnore]
	public class HierarchyNode : IComparable
	{
		private HierarchyLevel level;
		private string id;
		private bool isLeaf;
		private bool hasChildren;
		/// <summary>
		/// The Children getter hands out a copy of this list, so edits to the returned array never
		/// reach the node. Use AddChild, SetChild or the Children setter instead.
		/// </summary>
		private ArrayList children = new ArrayList();
		private LocaleStringSimple text;

		/// <summary>
		/// This is a reference to the parent node
		/// </summary>
		private HierarchyNode parentNode;

		private Dictionary<string, string> _parentNodes;

		//This is a reference to the list of parent nodes (all levels).
		//It is NonSerialized, since we need to ignore it when creating XML file
		[NonSerialized]
		private HierarchyNodeRef[] _parentNodes2;

		/// <summary>
		/// Filled lazily by GetSortedChildren, one entry per language id. AddChild, SetChild, the
		/// Children setter and ClearChildren do not clear it, so a cached order reflects the
		/// children present at the first call for that language.
		/// </summary>
		private readonly Dictionary<int, List<HierarchyNode>> m_SortedChildren = new Dictionary<int, List<HierarchyNode>>();

		public HierarchyNode()
		{
		}

		public HierarchyNode(HierarchyLevel hierLevel, string hierId, LocaleStringSimple hierText)
		{
			level = hierLevel;
			id = hierId;
			text = hierText;
		}

		public HierarchyNode(HierarchyLevel hierLevel, string hierId)
		{
			level = hierLevel;
			id = hierId;
		}

		public HierarchyLevel Level
		{
			get { return level; }
			set { level = value; }
		}
        
		[XmlIgnore]
		public int SelfRefLevel { get; set; }

		[XmlAttribute]
		public string Id
		{
			get { return id; }
			set { id = value; }
		}

		[XmlIgnore]
		public object ParentId { get; set; }

		// property just for GUI display
		[XmlIgnore]
		public int ChildrenCount
		{
			get { return children.Count; }
		}

		[XmlIgnore]
		public LocaleStringSimple Text
		{
			get { return text; }
			set { text = value; }
		}


		[XmlAttribute]
		public bool IsLeaf
		{
			get { return isLeaf; }
			set { isLeaf = value; }
		}

		public string GetTextLSValue(int language)
		{
			// Returns null when the node has no text at all.
			return text == null ? null : text.GetLocaleStringValue(language);
		}

		public string GetTextLSValue(int language, int fallbackLanguage)
		{
			string result = GetTextLSValue(language);
			// The fallback is tried only when the first result is null or empty and
			// fallbackLanguage is positive, so passing 0 turns it off.
			if (string.IsNullOrEmpty(result) && fallbackLanguage > 0)
			{
				result = GetTextLSValue(fallbackLanguage);
			}
			return result;
		}

		public string GetTextSafe(int language, int fallbackLanguage)
		{
			string result = GetTextLSValue(language, fallbackLanguage);
			if (!string.IsNullOrEmpty(result))
			{
				return result;
			}

			// The last text attempt uses the fixed language id 9. If that is empty too, the node
			// Id is returned, so the result is never empty unless Id is.
			result = GetTextLSValue(9);

			return string.IsNullOrEmpty(result) ? Id : result;
		}


		[XmlAttribute]
		public bool HasChildren
		{
			get
			{
				// True if the flag was set (for example from XML or the surrogate) or any children
				// are loaded. Setting false does not hide children that are already loaded.
				return hasChildren || (children != null && children.Count > 0);
			}
			set { hasChildren = value; }
		}


		/// <summary>
		/// remember not to manipulate this list, rather use AddChild programattically.
		/// The hack is because of WSDL 1.1, and it's inability to specify
		/// nillable elements and unbounded element collections. 
		/// </summary>
		public HierarchyNode[] Children
		{
			get
			{
				if (children == null) children = new ArrayList();
				return (HierarchyNode[])children.ToArray(typeof(HierarchyNode));
			}
			set
			{
				if (children == null)
				{
					children = new ArrayList();
				}
				children.Clear();
				// Replaces the contents of the same list. A null value throws at the foreach.
				foreach (HierarchyNode node in value)
				{
					children.Add(node);
				}
			}
		}

		public void ClearChildren()
		{
			if (children != null)
			{
				children.Clear();
			}
		}

		public HierarchyNode[] GetSortedChildren(int languageId)
		{
			// Locking the cache serializes concurrent callers on this node while its cache is read
			// or filled.
			lock (m_SortedChildren)
			{
				// Checked under the lock so a thread that waited does not Add a key
				// already present, which Dictionary rejects.
				if (!m_SortedChildren.ContainsKey(languageId))
				{
					// not cached before -> sort and cache
					List<HierarchyNode> sorted = new List<HierarchyNode>(Children.OrderBy(hn => hn.GetTextLSValue(languageId)));
					// OrderBy is stable, so children with equal or null text (null sorts first)
					// keep their insertion order. The key uses only the requested language, with
					// no fallback.
					m_SortedChildren.Add(languageId, sorted);
				}

				// A new array on every call, so callers cannot reorder the cached list.
				return m_SortedChildren[languageId].ToArray();
			}
		}

		public void AddChild(HierarchyNode child)
		{
			// No parent link is set here. Call SetParents on the root afterwards if ParentNode is
			// needed.
			children.Add(child);
		}

		public void SetChild(HierarchyNode child, int index)
		{
			// The index must be between 0 and the child count minus 1, or the ArrayList indexer
			// throws ArgumentOutOfRangeException.
			children[index] = child;
		}

		[WSIgnore]
		public override int GetHashCode()
		{
			// Built from Id, table name and relation name joined by tabs. Level must be non-null
			// or this throws.
			return (Id + "\t" + Level.TableName + "\t" + Level.RelationName).GetHashCode();
		}

		private static string GetCompareString(HierarchyNode node)
		{
			// For Id "A1", table "Orders" and a null relation, this gives "a1\torders\t", because
			// a null value concatenates as empty.
			return (node.Id + "\t" + node.Level.TableName + "\t" + node.Level.RelationName).ToLowerInvariant();
		}

		public HierarchyNode ParentNode
		{
			get { return parentNode; }
		}

		[XmlIgnore]
		public HierarchyNodeRef[] ParentNodes
		{
			get { return _parentNodes2 ?? new HierarchyNodeRef[0]; }
			set { _parentNodes2 = value; }
		}

		public void SetParents(HierarchyNode parent)
		{
			// Recurses downward through the whole subtree, so calling it once on the root, usually
			// with null, wires every ParentNode.
			parentNode = parent; //setting the parent of the current node to the parameter value

			if (children == null) return;

			foreach (HierarchyNode child in children)
			{
				child.SetParents(this);
			}
		}


		public void BuildLeafHash(Hashtable leafs, HierarchyLevel leafTableLevel)
		{
			// Uses the case-insensitive HierarchyLevel ==. A later node with the same id
			// overwrites an earlier entry, and the recursion continues below a matching node.
			if (Level == leafTableLevel)
			{
				leafs[id] = this;
			}

			if (children == null) return;

			foreach (HierarchyNode child in children)
			{
				child.BuildLeafHash(leafs, leafTableLevel);
			}
		}

		public override bool Equals(object node)
		{
			// The argument must be a non-null HierarchyNode, or the cast or the key lookup throws.
			string compare = GetCompareString(this), thatCompare = GetCompareString((HierarchyNode)node);
			return compare == thatCompare;
		}

		public int GetDepth()
		{
			// A node without children has depth 1. A root with one child that itself has one child
			// gives 3.
			return children == null || children.Count == 0 ? 1 : children.Cast<HierarchyNode>().Select(node => node.GetDepth()).Concat(new[] { 0 }).Max() + 1;
		}

		public int CompareTo(object compareObject)
		{
			string compare = GetCompareString(this), thatCompare = GetCompareString((HierarchyNode)compareObject);

			// An ordinal comparison of the same lower-cased key that Equals uses, so nodes order
			// by Id first, then table, then relation.
			return string.Compare(compare, thatCompare, StringComparison.Ordinal);
		}

		public virtual object Clone()
		{
			// The clone gets its own child list, a cloned Level and Text, and recursively cloned
			// children. The parentNode reference is copied as is, so call SetParents on the clone
			// root to point parents at the cloned nodes.
			var result = (HierarchyNode)MemberwiseClone();
			result.children = new ArrayList();
			if (Level != null)
			{
				result.Level = (HierarchyLevel)Level.Clone();
			}

			if (ParentId != null)
			{
				result.ParentId = ParentId;
			}

			if (Text != null)
			{
				result.Text = (LocaleStringSimple)Text.Clone();
			}

			if (Children != null && Children.Length > 0)
			{
				var clonedChildren = new HierarchyNode[Children.Length];
				for (int i = 0; i < Children.Length; i++)
				{
					clonedChildren[i] = (HierarchyNode)Children[i].Clone();
				}
				result.Children = clonedChildren;
			}

			return result;
		}

		public HierarchyNode CloneWithoutChildren()
		{
			// The copy is made by BinaryLib.Clone with a formatter whose surrogate skips children
			// and parent links. The result keeps the source's HasChildren value but holds no
			// children. A SerializationException is retried, with a 50 ms sleep between tries; the
			// tenth failure (att 9) is rethrown.
			var formatter = CreateBinaryFormatterWithSurrogateSelector();
			HierarchyNode result = null;

			int att = 0;
			while (result == null)
			{
				try
				{
					result = (HierarchyNode)BinaryLib.Clone(this, formatter);
				}
				catch (SerializationException)
				{
					if (att >= 9)
					{
						throw;
					}
					Thread.Sleep(50);
				}
				att++;
			}

			return result;
		}

		private static BinaryFormatter CreateBinaryFormatterWithSurrogateSelector()
		{
			var sSelector = new SurrogateSelector();
			// The surrogate applies only to HierarchyNode in all streaming contexts. Level and
			// Text inside it serialize normally.
			sSelector.AddSurrogate(typeof(HierarchyNode), new StreamingContext(StreamingContextStates.All), new HierarchyNodeSerializationSurrogate());

			return new BinaryFormatter
			{
				SurrogateSelector = sSelector
			};
		}

		public override string ToString()
		{
			// For example, "Hierarchy node: 42:Hierarchy level: Orders:Rel".
			StringBuilder sb = new StringBuilder("Hierarchy node: ");
			sb.Append(Id);
			if (Level != null)
			{
				sb.AppendFormat(":{0}", Level);
			}
			return sb.ToString();
		}
	}
}
