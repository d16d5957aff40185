using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using Tortebex.Framework;

namespace Tortebex.Lormenia.Authoring.TableSchemas
{
	public sealed class DbRelation
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public DbRelation()
		{
		}
	}
	/// <summary>
	/// Only TableName is held, with no checks on the value.
	/// </summary>
	public sealed class DbTable
	{
		/// <summary>
		/// name of the table
		/// </summary>
		public string TableName { get; set; }

		/// <summary>
		/// Constructor.
		/// </summary>
		public DbTable()
		{
		}
	}
	public class Hierarchy
	{
		public string HierarchyName { get; set; }

		public Hierarchy()
		{

		}
	}
}
