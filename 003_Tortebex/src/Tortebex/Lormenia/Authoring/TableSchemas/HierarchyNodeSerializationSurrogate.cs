/*
 * Tells the binary formatter how to write and rebuild a HierarchyNode as seven named values.
 * Children, parent links and the sorted cache are left out. Rebuilding gives a lone node with an
 * empty child list, which HierarchyNode.CloneWithoutChildren relies on.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Tortebex.Framework;

namespace Tortebex.Lormenia.Authoring.TableSchemas
{
	[WSIgnore]
	public class HierarchyNodeSerializationSurrogate : ISerializationSurrogate
	{
		private const string Level = "level";
		private const string Id = "id";
		private const string Text = "text";
		private const string IsLeaf = "isLeaf";
		private const string HasChildren = "hasChildren";
		private const string SelfRefLevel = "selfRefLevel";
		private const string ParentId = "parentId";

		public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
		{
			var node = (HierarchyNode)obj;
			info.AddValue(Level, node.Level);
			info.AddValue(Id, node.Id);
			// ParentId is stored as object, so its runtime type must itself be serializable.
			info.AddValue(ParentId, node.ParentId);
			info.AddValue(Text, node.Text);
			info.AddValue(IsLeaf, node.IsLeaf);
			info.AddValue(SelfRefLevel, node.SelfRefLevel);
			// This is the HasChildren getter value, which is true when children were loaded. A
			// restored node can therefore report children while holding none.
			info.AddValue(HasChildren, node.HasChildren);
		}


		public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
		{
			var node = (HierarchyNode)obj;
			node.Level = (HierarchyLevel) info.GetValue(Level, typeof (HierarchyLevel));
			node.Id = info.GetString(Id);
			node.ParentId = info.GetValue(ParentId, typeof(object));
			node.Text = (LocaleStringSimple) info.GetValue(Text, typeof (LocaleStringSimple));
			node.IsLeaf = info.GetBoolean(IsLeaf);
			// Stored as an int but read as Int16, so the value must fit in a short or the
			// conversion throws.
			node.SelfRefLevel = info.GetInt16(SelfRefLevel);
			node.HasChildren = info.GetBoolean(HasChildren);
			// The formatter builds the object without running field initializers, so this line
			// gives the node a usable, empty child list.
			node.Children = new HierarchyNode[0];

			return node;
		}


	}
}
