using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;
using Tortebex.Framework;

namespace Tortebex.Lormenia.Authoring.ProjectManagement
{
	/// <summary>
	/// A class that represents a Project. Projects can be grouped in folders.
	/// </summary>
	public class Project
	{
		private string objectId;				// The objectid of the project
		private string name;					// The name of the project
		private string id;						// Projects id as reported by Lormenia Web
		private string company;					// The owner(company) of the project
		private string creator;					// The user which created the project
		/// <summary>
		/// Defaults to DateTime.MinValue until set.
		/// </summary>
		private	DateTime created;				// Date Time when the project was created
		private string closed;				    // This is a string in poet
		/// <summary>
		/// Never null. The XML property and Keywords both work on this one list.
		/// </summary>
		private ArrayList keywords = new ArrayList();	// Keywords for search purposes
		private bool isPanel;					// Is this Project Panel Project

		/// <summary>
		/// Constant represents the poet lifecycle value 'design'
		/// </summary>
		[WSIgnore]
		public const string ProjectLifecycleNotYetStarted = "design";

		/// <summary>
		/// Constant represents the poet lifecycle value 'production'
		/// </summary>
		[WSIgnore]
		public const string ProjectLifecycleProduction = "production";

		/// <summary>
		/// Constant represents the poet lifecycle value 'closed'
		/// </summary>
		[WSIgnore]
		public const string ProjectLifecycleClosed = "closed";

		/// <summary>
		/// Constant represents the poet entity type 'WI_template'
		/// </summary>
		[WSIgnore]
		public const string WITemplatePoet = "WI_template";

		/// <summary>
		/// Constant represents the poet attribute type 'WI_launchDate'
		/// </summary>
		[WSIgnore]
		public const string WILaunchDate = "WI_launchDate";

		/// <summary>
		/// Constant represents the poet attribute type 'TestWI_Timestamp'
		/// </summary>
		[WSIgnore]
		public const string TestWI_Timestamp = "TestWI_Timestamp";

		/// <summary>
		/// Constant represents the poet attribute type 'ProductionWI_Timestamp'
		/// </summary>
		[WSIgnore]
		public const string ProductionWI_Timestamp = "ProductionWI_Timestamp";

		#region Properties
		/// <summary>
		/// Gets or sets the name of the Project.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name=value; }
		}
		/// <summary>
		/// The id of the project.
		/// </summary>
		public string Id
		{
			get { return id; }
			set { id=value; }
		}

		/// <summary>
		/// The company that owns the project, i.e. the company that will book time spent on this project.
		/// </summary>
		public string Company
		{
			get { return company; }
			set { company=value; }
		}

		/// <summary>
		/// The login of the user that created the project.
		/// </summary>
		public string Creator
		{
			get { return creator; }
			set { creator=value; }
		}

		/// <summary>
		/// The closed state of the project.
		/// </summary>
		public string Closed
		{
			get { return closed; }
			set { closed=value; }
		}

		/// <summary>
		/// The date that the project was created.
		/// </summary>
		public DateTime Created
		{
			get { return created; }
			set { created=value; }
		}

		/// <summary>
		/// Project Panel Flag
		/// </summary>
		public bool IsPanel
		{
			get { return isPanel; }
			set { isPanel = value; }
		}

		/// <summary>
		/// Is poll flag
		/// </summary>
		public bool IsSurveyPoll { get; set; }

		#endregion

		#region Private poet serialization methods necessary to run under .Net
		/// <summary>
		/// Poet serialization method which should not be used manually. See Keywords instead.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlArray("KeyWords"), XmlArrayItem("KeyWord", typeof(string))]
		[WSIgnore]
		public string[] _KeyWords_Xml
		{
			// This is the only way XML reads and writes keywords, because Keywords is marked
			// XmlIgnore. Items appear as KeyWord elements inside KeyWords.
			[WSIgnore]
			get { return (string[])(keywords.ToArray(typeof(string))); }

			[WSIgnore]
			set
			{
				// Replaces rather than appends, because the list is cleared first. A null array
				// throws in the foreach after the clear, leaving the list empty.
				keywords.Clear();
				foreach (string keyWord in value)
				{
					keywords.Add(keyWord);
				}
			}
		}

		/// <summary>
		/// Gets a collection of keywords associated with the project.
		/// <para> Keywords are used to simplify search operations for projects. </para>
		/// </summary>
		[XmlIgnore()]
		public ICollection Keywords
		{
			// Returns the live list, not a copy, so it reflects later changes made through
			// _KeyWords_Xml.
			get { return keywords; }
		}

		/// <summary>
		/// Poet serialization method which should not be used manually. See studyid instead.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlIgnore()]
		public string _Objid_Xml
		{
			// The property is marked XmlIgnore, so the object id is neither written to nor read
			// from XML.
			[WSIgnore]
			get { return objectId; }

			[WSIgnore]
			set { objectId = value; }
		}
		#endregion
	}
}
