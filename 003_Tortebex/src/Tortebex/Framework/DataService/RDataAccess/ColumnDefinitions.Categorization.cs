/*
 * Builds, for each table or query, a fixed catalogue of column definitions that code can read
 * either by column name or in a set order. Each nested class derives from
 * ColumnDefinitionCollection and has one public static ColumnDefinition field per column. Its
 * static constructor fills two private static collections: a Hashtable keyed by the column-name
 * string, and an ArrayList holding the same objects in the order they were added. GetColumns and
 * GetOrderedColumns return those shared instances, so every caller of a class sees the same two
 * collections. Each definition is built with its own TableDefinitions entry, so same-named columns
 * in different classes stay distinct objects.
 */
using System;
using System.Collections;
using Tortebex.Framework.Common;
using Tortebex.Framework.DataService.RDataAccess;

namespace Tortebex.Framework.DataService.RDataAccess
{
	/// <summary>
	/// Class definition for ColumnDefinitions (which are "each table").
	/// </summary>
	public partial struct ColumnDefinitions
	{

		public partial class DataSourceLastAccessed : ColumnDefinitionCollection 
		{
			/// <summary>
			/// The runtime runs this static constructor once, before any static member of the class
			/// is first used, so callers never see the collections half filled. If any
			/// ColumnDefinition constructor call here throws, the class becomes unusable: every
			/// later access raises TypeInitializationException. Each column goes through the same
			/// three steps: build the definition, file it in Columns under its name, then append it
			/// to OrderedColumns. Filing must come after building, or a null would be stored under
			/// that name.
			/// </summary>
			static DataSourceLastAccessed ()
			{
				// DataSourceId and UserId both pass true as the eighth argument, while
				// AccessedDate passes false. That makes this one of the classes with two columns
				// flagged that way. The three integer arguments stay 0 here, as they do for every
				// non-character column in this file.
				DataSourceId = new ColumnDefinition(TableDefinitions.DataSourceLastAccessed, 
										 "DataSourceId", TortebexConstants.SqlParamType.Guid, 
											true, 
											0, 
											0,
											0, 
											true, 
											false);
				// Assigning through the Hashtable indexer replaces an existing entry instead of
				// throwing. A repeated name would therefore leave one Hashtable entry but two
				// ArrayList entries. The key string must match the name passed to the constructor.
				// Lookups use the default comparer, so they are case-sensitive: "userid" finds
				// nothing.
				Columns["DataSourceId"] = DataSourceId;
				// GetOrderedColumns reports the order of these Add calls, not the Hashtable's
				// enumeration order, which is unspecified. Moving a block changes the sequence
				// callers receive.
				OrderedColumns.Add(DataSourceId);

				UserId = new ColumnDefinition(TableDefinitions.DataSourceLastAccessed, 
										 "UserId", TortebexConstants.SqlParamType.Integer, 
											true, 
											0, 
											0,
											0, 
											true, 
											false);
				// UserId is an Integer column here, while DataSourceId above is a Guid. Both pass
				// true as the fourth argument.
				Columns["UserId"] = UserId;
				OrderedColumns.Add(UserId);

				// AccessedDate is appended last, so it is the third and final entry in
				// OrderedColumns.
				AccessedDate = new ColumnDefinition(TableDefinitions.DataSourceLastAccessed, 
										 "AccessedDate", TortebexConstants.SqlParamType.Datetime, 
											true, 
											0, 
											0,
											0, 
											false, 
											false);
				Columns["AccessedDate"] = AccessedDate;
				OrderedColumns.Add(AccessedDate);
			}

			/// <summary>
			/// Retrieve a list of all columns in hashtable format.  Column Name is Key, ColumnDefiniton is value.
			/// </summary>
			override public Hashtable GetColumns ()
			{
				// Returns the live shared Hashtable itself, not a copy. A caller that adds or
				// removes entries changes what every later caller of this class sees.
				return Columns;
			}

			/// <summary>
			/// Follows the same shared-reference rule as GetColumns. The ArrayList holds
			/// DataSourceId, UserId and AccessedDate in that order.
			/// </summary>
			override public ArrayList GetOrderedColumns ()
			{
				return OrderedColumns;
			}
		}

		/// <summary>
		/// This class has no static constructor and no column fields, so both collections stay
		/// empty. GetColumns returns a Hashtable with Count 0, GetOrderedColumns returns an
		/// ArrayList with Count 0, and indexing the Hashtable by any name yields null.
		/// </summary>
		public class DataSourceText : ColumnDefinitionCollection 
		{
			/// <summary>
			/// Here readonly only stops the field from being reassigned. The Hashtable it refers to
			/// can still be changed through the reference that GetColumns returns.
			/// </summary>
			static readonly private Hashtable Columns = new Hashtable();
			static readonly private ArrayList OrderedColumns = new ArrayList();

			/// <summary>
			/// Retrieve a list of all columns in hashtable format.  Column Name is Key, ColumnDefiniton is value.
			/// </summary>
			override public Hashtable GetColumns ()
			{
				return Columns;
			}

			override public ArrayList GetOrderedColumns ()
			{
				return OrderedColumns;
			}
		}


		/// <summary>
		/// Has four columns. CategorizationId is the only one with true as the eighth argument, and
		/// LastUpdated is the only one passing false as the fourth.
		/// </summary>
		public class Categorization : ColumnDefinitionCollection 
		{
			/// <summary>
			/// Static field initializers run before the static constructor body, so these
			/// collections already exist when the constructor starts adding to them.
			/// </summary>
			static readonly private Hashtable Columns = new Hashtable();
			static readonly private ArrayList OrderedColumns = new ArrayList();

			/// <summary>
			/// These public static fields let code reach a column directly, such as
			/// Categorization.CategorizationName, without a string lookup. Reading one first
			/// triggers the static constructor, so the field is assigned by the time its value is
			/// returned.
			/// </summary>
			static public ColumnDefinition CategorizationId;
			static public ColumnDefinition CategorizationName;
			static public ColumnDefinition TopNodeId;
			static public ColumnDefinition LastUpdated;

			static Categorization()
			{
				// This CategorizationId is a separate object from the same-named fields in
				// CategorizationElement and CategorizationLang, because each is built with a
				// different TableDefinitions entry.
				CategorizationId = new ColumnDefinition(TableDefinitions.Categorization, 
											"CategorizationId", TortebexConstants.SqlParamType.Guid, 
											true, 
											0, 
											0,
											0, 
											true, 
											false);
				Columns["CategorizationId"] = CategorizationId;
				OrderedColumns.Add(CategorizationId);

				// CategorizationName is the first column in this class with a nonzero first
				// integer argument (255). Across the file, only VarChar, NVarChar and Char columns
				// carry a nonzero value there.
				CategorizationName = new ColumnDefinition(TableDefinitions.Categorization, 
											"CategorizationName", TortebexConstants.SqlParamType.VarChar, 
											true, 
											255, 
											0,
											0, 
											false, 
											false);
				Columns["CategorizationName"] = CategorizationName;
				OrderedColumns.Add(CategorizationName);

				// TopNodeId is a Guid like CategorizationId, but it passes false as the eighth
				// argument.
				TopNodeId = new ColumnDefinition(TableDefinitions.Categorization, 
									  "TopNodeId", TortebexConstants.SqlParamType.Guid, 
									  true, 
									  0, 
									  0,
									  0, 
									  false, 
									  false);
				Columns["TopNodeId"] = TopNodeId;
				OrderedColumns.Add(TopNodeId);

				// LastUpdated passes false as the fourth argument, unlike the other three columns
				// of this class.
				LastUpdated = new ColumnDefinition(TableDefinitions.Categorization, 
										"LastUpdated", TortebexConstants.SqlParamType.Datetime, 
										false, 
										0, 
										0,
										0, 
										false, 
										false);
				Columns["LastUpdated"] = LastUpdated;
				OrderedColumns.Add(LastUpdated);
			}

			/// <summary>
			/// Retrieve a list of all columns in hashtable format.  Column Name is Key, ColumnDefiniton is value.
			/// </summary>
			override public Hashtable GetColumns ()
			{
				return Columns;
			}

			override public ArrayList GetOrderedColumns ()
			{
				// Returns four entries in this order: CategorizationId, CategorizationName,
				// TopNodeId, LastUpdated.
				return OrderedColumns;
			}
		}


		/// <summary>
		/// Has eleven columns. CategorizationElementId alone passes true as the eighth argument.
		/// CategorizationId here is tied to TableDefinitions.CategorizationElement, so it is not
		/// the same object as Categorization.CategorizationId.
		/// </summary>
		public class CategorizationElement : ColumnDefinitionCollection 
		{
			/// <summary>
			/// These two fields are not readonly, unlike those in Categorization. GetColumns and
			/// GetOrderedColumns return whatever the fields refer to at the moment of the call.
			/// </summary>
			static private Hashtable Columns = new Hashtable();
			static private ArrayList OrderedColumns = new ArrayList();

			static public ColumnDefinition CategorizationElementId;
			static public ColumnDefinition CategorizationId;
			static public ColumnDefinition CategorizationElementType;
			static public ColumnDefinition FormId;
			static public ColumnDefinition Precode;
			static public ColumnDefinition IsOther;
			static public ColumnDefinition Sort;
			/// <summary>
			/// The two names beginning with an underscore serve as-is as both field name and
			/// Hashtable key, so lookups must include the underscore, as in "_RelativeToId".
			/// </summary>
			static public ColumnDefinition _RelativeToPosition;
			static public ColumnDefinition _RelativeToId;
			static public ColumnDefinition DataSourceProjectId;
			static public ColumnDefinition ParentNodeId;

			static CategorizationElement()
			{
				// The first block builds the only column in this class flagged true as the eighth
				// argument.
				CategorizationElementId = new ColumnDefinition(TableDefinitions.CategorizationElement, 
											"CategorizationElementId", TortebexConstants.SqlParamType.Guid, 
											true, 
											0, 
											0,
											0, 
											true, 
											false);
				Columns["CategorizationElementId"] = CategorizationElementId;
				OrderedColumns.Add(CategorizationElementId);

				// CategorizationId here passes true as the fourth argument and false as the
				// eighth.
				CategorizationId = new ColumnDefinition(TableDefinitions.CategorizationElement, 
										"CategorizationId", TortebexConstants.SqlParamType.Guid, 
										true, 
										0, 
										0,
										0, 
										false, 
										false);
				Columns["CategorizationId"] = CategorizationId;
				OrderedColumns.Add(CategorizationId);

				// CategorizationElementType is an Integer passing false as the fourth argument,
				// the same as Sort further down.
				CategorizationElementType = new ColumnDefinition(TableDefinitions.CategorizationElement, 
												"CategorizationElementType", TortebexConstants.SqlParamType.Integer, 
												false, 
												0, 
												0,
												0, 
												false, 
												false);
				Columns["CategorizationElementType"] = CategorizationElementType;
				OrderedColumns.Add(CategorizationElementType);

				FormId = new ColumnDefinition(TableDefinitions.CategorizationElement, 
						"FormId", TortebexConstants.SqlParamType.VarChar, 
						true, 
						255, 
						0,
						0, 
						false, 
						false);
				Columns["FormId"] = FormId;
				OrderedColumns.Add(FormId);

				// Precode passes false as the fourth argument while FormId above passes true,
				// although both are VarChar with 255 as the first integer argument.
				Precode = new ColumnDefinition(TableDefinitions.CategorizationElement, 
							"Precode", TortebexConstants.SqlParamType.VarChar, 
							false, 
							255, 
							0,
							0, 
							false, 
							false);
				Columns["Precode"] = Precode;
				OrderedColumns.Add(Precode);

				IsOther = new ColumnDefinition(TableDefinitions.CategorizationElement, 
							"IsOther", TortebexConstants.SqlParamType.Bool, 
							true, 
							0, 
							0,
							0, 
							false, 
							false);
				Columns["IsOther"] = IsOther;
				OrderedColumns.Add(IsOther);

				Sort = new ColumnDefinition(TableDefinitions.CategorizationElement, 
						"Sort", TortebexConstants.SqlParamType.Integer, 
						false, 
						0, 
						0,
						0, 
						false, 
						false);
				Columns["Sort"] = Sort;
				OrderedColumns.Add(Sort);

				// _RelativeToPosition is the only Char column in this file, and its first integer
				// argument is 1.
				_RelativeToPosition = new ColumnDefinition(TableDefinitions.CategorizationElement, 
								"_RelativeToPosition", TortebexConstants.SqlParamType.Char, 
								false, 
								1, 
								0,
								0, 
								false, 
								false);
				Columns["_RelativeToPosition"] = _RelativeToPosition;
				OrderedColumns.Add(_RelativeToPosition);

				_RelativeToId = new ColumnDefinition(TableDefinitions.CategorizationElement, 
									  "_RelativeToId", TortebexConstants.SqlParamType.Guid, 
									  false, 
									  0, 
									  0,
									  0, 
									  false, 
									  false);
				Columns["_RelativeToId"] = _RelativeToId;
				OrderedColumns.Add(_RelativeToId);

				DataSourceProjectId = new ColumnDefinition(TableDefinitions.CategorizationElement, 
								"DataSourceProjectId", TortebexConstants.SqlParamType.Guid, 
								true, 
								0, 
								0,
								0, 
								false, 
								false);
				Columns["DataSourceProjectId"] = DataSourceProjectId;
				OrderedColumns.Add(DataSourceProjectId);

				// ParentNodeId is appended last, so it is the eleventh and final entry that
				// GetOrderedColumns returns.
				ParentNodeId = new ColumnDefinition(TableDefinitions.CategorizationElement, 
									  "ParentNodeId", TortebexConstants.SqlParamType.Guid, 
									  false, 
									  0, 
									  0,
									  0, 
									  false, 
									  false);
				Columns["ParentNodeId"] = ParentNodeId;
				OrderedColumns.Add(ParentNodeId);
			}

			/// <summary>
			/// Retrieve a list of all columns in hashtable format.  Column Name is Key, ColumnDefiniton is value.
			/// </summary>
			override public Hashtable GetColumns ()
			{
				return Columns;
			}

			override public ArrayList GetOrderedColumns ()
			{
				// Returns eleven entries, starting with CategorizationElementId and ending with
				// ParentNodeId.
				return OrderedColumns;
			}
		}

		/// <summary>
		/// Has three columns. CategorizationElementId and ParentNodeId both pass true as the eighth
		/// argument, and LevelsBelow passes false.
		/// </summary>
		public class CategorizationElement_SelfRef : ColumnDefinitionCollection 
		{
			static private Hashtable Columns = new Hashtable();
			static private ArrayList OrderedColumns = new ArrayList();

			static public ColumnDefinition CategorizationElementId;
			static public ColumnDefinition ParentNodeId;
			static public ColumnDefinition LevelsBelow;

			static CategorizationElement_SelfRef()
			{
				CategorizationElementId = new ColumnDefinition(TableDefinitions.CategorizationElement_SelfRef, 
											"CategorizationElementId", TortebexConstants.SqlParamType.Guid, 
											true, 
											0, 
											0,
											0, 
											true, 
											false);
				Columns["CategorizationElementId"] = CategorizationElementId;
				OrderedColumns.Add(CategorizationElementId);

				// This ParentNodeId is a different object from CategorizationElement.ParentNodeId.
				// It names TableDefinitions.CategorizationElement_SelfRef and passes true, not
				// false, as both the fourth and eighth arguments.
				ParentNodeId = new ColumnDefinition(TableDefinitions.CategorizationElement_SelfRef, 
										  "ParentNodeId", TortebexConstants.SqlParamType.Guid, 
										  true, 
										  0, 
										  0,
										  0, 
										  true, 
										  false);
				Columns["ParentNodeId"] = ParentNodeId;
				OrderedColumns.Add(ParentNodeId);

				// LevelsBelow is an Integer passing true as the fourth argument and false as the
				// eighth.
				LevelsBelow = new ColumnDefinition(TableDefinitions.CategorizationElement_SelfRef, 
										"LevelsBelow", TortebexConstants.SqlParamType.Integer, 
										true, 
										0, 
										0,
										0, 
										false, 
										false);
				Columns["LevelsBelow"] = LevelsBelow;
				OrderedColumns.Add(LevelsBelow);
			}

			/// <summary>
			/// Retrieve a list of all columns in hashtable format.  Column Name is Key, ColumnDefiniton is value.
			/// </summary>
			override public Hashtable GetColumns ()
			{
				return Columns;
			}

			override public ArrayList GetOrderedColumns ()
			{
				return OrderedColumns;
			}
		}

		/// <summary>
		/// Has three columns: CategorizationId and LanguageId, both flagged true as the eighth
		/// argument, and Title, an NVarChar with 500 as the first integer argument.
		/// </summary>
		public class CategorizationLang : ColumnDefinitionCollection 
		{
			static readonly private Hashtable Columns = new Hashtable();
			static readonly private ArrayList OrderedColumns = new ArrayList();

			static public ColumnDefinition CategorizationId;
			static public ColumnDefinition LanguageId;
			static public ColumnDefinition Title;

			static CategorizationLang()
			{
				// This CategorizationId passes true as the eighth argument, as
				// Categorization.CategorizationId does. CategorizationElement.CategorizationId
				// does not.
				CategorizationId = new ColumnDefinition(TableDefinitions.CategorizationLang, 
											"CategorizationId", TortebexConstants.SqlParamType.Guid, 
											true, 
											0, 
											0,
											0, 
											true, 
											false);
				Columns["CategorizationId"] = CategorizationId;
				OrderedColumns.Add(CategorizationId);

				LanguageId = new ColumnDefinition(TableDefinitions.CategorizationLang, 
										"LanguageId", TortebexConstants.SqlParamType.Integer, 
										true, 
										0, 
										0,
										0, 
										true, 
										false);
				Columns["LanguageId"] = LanguageId;
				OrderedColumns.Add(LanguageId);

				// Title passes false as the fourth argument, while both identifier columns before
				// it pass true.
				Title = new ColumnDefinition(TableDefinitions.CategorizationLang, 
							"Title", TortebexConstants.SqlParamType.NVarChar, 
							false, 
							500, 
							0,
							0, 
							false, 
							false);
				Columns["Title"] = Title;
				OrderedColumns.Add(Title);
			}

			/// <summary>
			/// Retrieve a list of all columns in hashtable format.  Column Name is Key, ColumnDefiniton is value.
			/// </summary>
			override public Hashtable GetColumns ()
			{
				return Columns;
			}

			override public ArrayList GetOrderedColumns ()
			{
				return OrderedColumns;
			}
		}

		#region DataSourceTextOverride 
		/// <summary>
		/// Has seven columns, and TextOverrideId alone passes true as the eighth argument. Precode,
		/// FormPoetId and FormId are all VarChar with 255 and pass false as the fourth argument.
		/// </summary>
		public class DataSourceTextOverride : ColumnDefinitionCollection 
		{
			static readonly private Hashtable Columns = new Hashtable();
			static readonly private ArrayList OrderedColumns = new ArrayList();

			static public ColumnDefinition TextOverrideId;
			static public ColumnDefinition DataSourceProjectId;
			static public ColumnDefinition Type;
            static public ColumnDefinition Precode;
			static public ColumnDefinition FormPoetId;
			static public ColumnDefinition FormId;
			static public ColumnDefinition IsOther;

			static DataSourceTextOverride()
			{
				// TextOverrideId is built first, so it leads OrderedColumns for this class.
				TextOverrideId = new ColumnDefinition(TableDefinitions.DataSourceTextOverride, 
											"TextOverrideId", TortebexConstants.SqlParamType.Guid, 
											true, 
											0, 
											0,
											0, 
											true, 
											false);
				Columns["TextOverrideId"] = TextOverrideId;
				OrderedColumns.Add(TextOverrideId);

				DataSourceProjectId = new ColumnDefinition(TableDefinitions.DataSourceTextOverride, 
										"DataSourceProjectId", TortebexConstants.SqlParamType.Guid, 
										true, 
										0, 
										0,
										0, 
										false, 
										false);
				Columns["DataSourceProjectId"] = DataSourceProjectId;
				OrderedColumns.Add(DataSourceProjectId);

				// Type is an Integer column passing true as the fourth argument. Its Hashtable key
				// is the plain string "Type".
				Type = new ColumnDefinition(TableDefinitions.DataSourceTextOverride, 
						"Type", TortebexConstants.SqlParamType.Integer, 
						true, 
						0, 
						0,
						0, 
						false, 
						false);
				Columns["Type"] = Type;
				OrderedColumns.Add(Type);

				Precode = new ColumnDefinition(TableDefinitions.DataSourceTextOverride, 
							"Precode", TortebexConstants.SqlParamType.VarChar, 
							false, 
							255, 
							0,
							0, 
							false, 
							false);
				Columns["Precode"] = Precode;
				OrderedColumns.Add(Precode);

				FormPoetId = new ColumnDefinition(TableDefinitions.DataSourceTextOverride, 
							"FormPoetId", TortebexConstants.SqlParamType.VarChar, 
							false, 
							255, 
							0,
							0, 
							false, 
							false);
				Columns["FormPoetId"] = FormPoetId;
				OrderedColumns.Add(FormPoetId);

				FormId = new ColumnDefinition(TableDefinitions.DataSourceTextOverride, 
						"FormId", TortebexConstants.SqlParamType.VarChar, 
						false, 
						255, 
						0,
						0, 
						false, 
						false);
				Columns["FormId"] = FormId;
				OrderedColumns.Add(FormId);

				// IsOther here and IsOther in CategorizationElement are both Bool with true as the
				// fourth argument, but they are separate objects tied to different tables.
				IsOther = new ColumnDefinition(TableDefinitions.DataSourceTextOverride, 
							"IsOther", TortebexConstants.SqlParamType.Bool, 
							true, 
							0, 
							0,
							0, 
							false, 
							false);
				Columns["IsOther"] = IsOther;
				OrderedColumns.Add(IsOther);

			}
			
			/// <summary>
			/// Retrieve a list of all columns in hashtable format.  Column Name is Key, ColumnDefiniton is value.
			/// </summary>
			override public Hashtable GetColumns ()
			{
				return Columns;
			}

			override public ArrayList GetOrderedColumns ()
			{
				return OrderedColumns;
			}
		}
		#endregion DataSourceTextOverride 


		#region DataSourceTextOverrideLang 
		/// <summary>
		/// Has three columns, laid out like CategorizationLang: TextOverrideId and LanguageId
		/// flagged true as the eighth argument, plus one NVarChar text column with 500.
		/// </summary>
		public class DataSourceTextOverrideLang : ColumnDefinitionCollection 
		{
			static readonly private Hashtable Columns = new Hashtable();
			static readonly private ArrayList OrderedColumns = new ArrayList();

			static public ColumnDefinition TextOverrideId;
			static public ColumnDefinition LanguageId;
			static public ColumnDefinition OverridedText;

			static DataSourceTextOverrideLang()
			{
				// This TextOverrideId is built with TableDefinitions.DataSourceTextOverrideLang,
				// so it is a different object from DataSourceTextOverride.TextOverrideId.
				TextOverrideId = new ColumnDefinition(TableDefinitions.DataSourceTextOverrideLang, 
											"TextOverrideId", TortebexConstants.SqlParamType.Guid, 
											true, 
											0, 
											0,
											0, 
											true, 
											false);
				Columns["TextOverrideId"] = TextOverrideId;
				OrderedColumns.Add(TextOverrideId);

				LanguageId = new ColumnDefinition(TableDefinitions.DataSourceTextOverrideLang, 
										"LanguageId", TortebexConstants.SqlParamType.Integer, 
										true, 
										0, 
										0,
										0, 
										true, 
										false);
				Columns["LanguageId"] = LanguageId;
				OrderedColumns.Add(LanguageId);

				// OverridedText passes true as the fourth argument, whereas
				// CategorizationLang.Title passes false, although both are NVarChar with 500.
				OverridedText = new ColumnDefinition(TableDefinitions.DataSourceTextOverrideLang, 
							"OverridedText", TortebexConstants.SqlParamType.NVarChar, 
							true, 
							500, 
							0,
							0, 
							false, 
							false);
				Columns["OverridedText"] = OverridedText;
				OrderedColumns.Add(OverridedText);
			}

			/// <summary>
			/// Retrieve a list of all columns in hashtable format.  Column Name is Key, ColumnDefiniton is value.
			/// </summary>
			override public Hashtable GetColumns ()
			{
				return Columns;
			}

			override public ArrayList GetOrderedColumns ()
			{
				return OrderedColumns;
			}
		}
		#endregion


		/// <summary>
		/// Has eleven columns, and DataSourceId alone passes true as the eighth argument.
		/// AccessedDate and UserId reuse names from DataSourceLastAccessed but are separate objects
		/// tied to TableDefinitions.qDataSourceList.
		/// </summary>
		public class qDataSourceList : ColumnDefinitionCollection 
		{
			static private Hashtable Columns = new Hashtable();
			static private ArrayList OrderedColumns = new ArrayList();

			static public ColumnDefinition DataSourceId;
			static public ColumnDefinition DataSourceName;
			static public ColumnDefinition Created;
			static public ColumnDefinition DataSourceNumber;
			static public ColumnDefinition CreatedBy;
			static public ColumnDefinition AccessedDate;
			static public ColumnDefinition UserId;
			static public ColumnDefinition CompanyId;
			static public ColumnDefinition CompanyName;
			static public ColumnDefinition HubId;
			static public ColumnDefinition HubType;

			static qDataSourceList()
			{
				// DataSourceId here passes true as both the fourth and eighth arguments, matching
				// DataSourceLastAccessed.DataSourceId.
				DataSourceId = new ColumnDefinition(TableDefinitions.qDataSourceList, 
											"DataSourceId", TortebexConstants.SqlParamType.Guid, 
											true, 
											0, 
											0,
											0, 
											true, 
											false);
				Columns["DataSourceId"] = DataSourceId;
				OrderedColumns.Add(DataSourceId);

				// DataSourceName is NVarChar with 100, while CreatedBy below is VarChar with 100.
				// Both pass true as the fourth argument.
				DataSourceName = new ColumnDefinition(TableDefinitions.qDataSourceList, 
										"DataSourceName", TortebexConstants.SqlParamType.NVarChar, 
										true, 
										100, 
										0,
										0, 
										false, 
										false);
				Columns["DataSourceName"] = DataSourceName;
				OrderedColumns.Add(DataSourceName);

				Created = new ColumnDefinition(TableDefinitions.qDataSourceList, 
									"Created", TortebexConstants.SqlParamType.Datetime, 
									true, 
									0, 
									0,
									0, 
									false, 
									false);
				Columns["Created"] = Created;
				OrderedColumns.Add(Created);

				DataSourceNumber = new ColumnDefinition(TableDefinitions.qDataSourceList, 
											  "DataSourceNumber", TortebexConstants.SqlParamType.Integer, 
											  true, 
											  0, 
											  0,
											  0, 
											  false, 
											  false);
				Columns["DataSourceNumber"] = DataSourceNumber;
				OrderedColumns.Add(DataSourceNumber);

				CreatedBy = new ColumnDefinition(TableDefinitions.qDataSourceList, 
										"CreatedBy", TortebexConstants.SqlParamType.VarChar, 
										true, 
										100, 
										0,
										0, 
										false, 
										false);
				Columns["CreatedBy"] = CreatedBy;
				OrderedColumns.Add(CreatedBy);

				AccessedDate = new ColumnDefinition(TableDefinitions.qDataSourceList, 
										  "AccessedDate", TortebexConstants.SqlParamType.Datetime, 
										  true, 
										  0, 
										  0,
										  0, 
										  false, 
										  false);
				Columns["AccessedDate"] = AccessedDate;
				OrderedColumns.Add(AccessedDate);

				// From UserId onward, every column in this class passes false as the fourth
				// argument. UserId in DataSourceLastAccessed passes true there.
				UserId = new ColumnDefinition(TableDefinitions.qDataSourceList, 
									"UserId", TortebexConstants.SqlParamType.Integer, 
									false, 
									0, 
									0,
									0, 
									false, 
									false);
				Columns["UserId"] = UserId;
				OrderedColumns.Add(UserId);

				CompanyId = new ColumnDefinition(TableDefinitions.qDataSourceList, 
									   "CompanyId", TortebexConstants.SqlParamType.Integer, 
									   false, 
									   0, 
									   0,
									   0, 
									   false, 
									   false);
				Columns["CompanyId"] = CompanyId;
				OrderedColumns.Add(CompanyId);

				CompanyName = new ColumnDefinition(TableDefinitions.qDataSourceList, 
										 "CompanyName", TortebexConstants.SqlParamType.VarChar, 
										 false, 
										 255, 
										 0,
										 0, 
										 false, 
										 false);
				Columns["CompanyName"] = CompanyName;
				OrderedColumns.Add(CompanyName);

				// HubId is the only column in this file typed SqlParamType.Long.
				HubId = new ColumnDefinition(TableDefinitions.qDataSourceList, 
								   "HubId", TortebexConstants.SqlParamType.Long, 
								   false, 
								   0, 
								   0,
								   0, 
								   false, 
								   false);
				Columns["HubId"] = HubId;
				OrderedColumns.Add(HubId);

				HubType = new ColumnDefinition(TableDefinitions.qDataSourceList, 
									 "HubType", TortebexConstants.SqlParamType.Integer, 
									 false, 
									 0, 
									 0,
									 0, 
									 false, 
									 false);
				Columns["HubType"] = HubType;
				OrderedColumns.Add(HubType);
			}

			/// <summary>
			/// Retrieve a list of all columns in hashtable format.  Column Name is Key, ColumnDefiniton is value.
			/// </summary>
			override public Hashtable GetColumns ()
			{
				return Columns;
			}

			override public ArrayList GetOrderedColumns ()
			{
				// Returns eleven entries, from DataSourceId through HubType.
				return OrderedColumns;
			}
		}

		/// <summary>
		/// Has eighteen columns, the most of any class in this file. ReportId alone passes true as
		/// the eighth argument.
		/// </summary>
		public class qReportList : ColumnDefinitionCollection 
		{
			static private Hashtable Columns = new Hashtable();
			static private ArrayList OrderedColumns = new ArrayList();

			static public ColumnDefinition ReportId;
			static public ColumnDefinition ReportName;
			static public ColumnDefinition ReportMasterContainerId;
			static public ColumnDefinition CreatedDate;
			static public ColumnDefinition IsTemplate;
			static public ColumnDefinition ReportNumber;
			static public ColumnDefinition IsPublic;
			static public ColumnDefinition CreatedBy;
			static public ColumnDefinition Offline;
			static public ColumnDefinition CustomKeywords;
			static public ColumnDefinition UserId;
			static public ColumnDefinition PermissionType;
			static public ColumnDefinition DataSourceId;
			static public ColumnDefinition CompanyId;
			static public ColumnDefinition CompanyName;
			static public ColumnDefinition IsDeleted;
			static public ColumnDefinition InstantAnalyticsReport;
			static public ColumnDefinition LastViewed;

			static qReportList()
			{
				// ReportId is built first, so it heads OrderedColumns and is the only column here
				// flagged true as the eighth argument.
				ReportId = new ColumnDefinition(TableDefinitions.qReportList, 
										"ReportId", TortebexConstants.SqlParamType.Guid, 
										true, 
										0, 
										0,
										0, 
										true, 
										false);
				Columns["ReportId"] = ReportId;
				OrderedColumns.Add(ReportId);

				// ReportName is NVarChar with 64 as the first integer argument, the smallest
				// nonzero value there apart from the two single-character columns.
				ReportName = new ColumnDefinition(TableDefinitions.qReportList, 
										"ReportName", TortebexConstants.SqlParamType.NVarChar, 
										true, 
										64, 
										0,
										0, 
										false, 
										false);
				Columns["ReportName"] = ReportName;
				OrderedColumns.Add(ReportName);

				ReportMasterContainerId = new ColumnDefinition(TableDefinitions.qReportList, 
												 "ReportMasterContainerId", TortebexConstants.SqlParamType.Guid, 
												 false, 
												 0, 
												 0,
												 0, 
												 false, 
												 false);
				Columns["ReportMasterContainerId"] = ReportMasterContainerId;
				OrderedColumns.Add(ReportMasterContainerId);

				CreatedDate = new ColumnDefinition(TableDefinitions.qReportList, 
										 "CreatedDate", TortebexConstants.SqlParamType.Datetime, 
										 true, 
										 0, 
										 0,
										 0, 
										 false, 
										 false);
				Columns["CreatedDate"] = CreatedDate;
				OrderedColumns.Add(CreatedDate);

				// IsTemplate, IsPublic and Offline are the Bool columns of this class. IsDeleted
				// and InstantAnalyticsReport below are declared with SqlParamType.Integer instead.
				IsTemplate = new ColumnDefinition(TableDefinitions.qReportList, 
										"IsTemplate", TortebexConstants.SqlParamType.Bool, 
										true, 
										0, 
										0,
										0, 
										false, 
										false);
				Columns["IsTemplate"] = IsTemplate;
				OrderedColumns.Add(IsTemplate);

				ReportNumber = new ColumnDefinition(TableDefinitions.qReportList, 
										  "ReportNumber", TortebexConstants.SqlParamType.Integer, 
										  true, 
										  0, 
										  0,
										  0, 
										  false, 
										  false);
				Columns["ReportNumber"] = ReportNumber;
				OrderedColumns.Add(ReportNumber);

				IsPublic = new ColumnDefinition(TableDefinitions.qReportList, 
									  "IsPublic", TortebexConstants.SqlParamType.Bool, 
									  false, 
									  0, 
									  0,
									  0, 
									  false, 
									  false);
				Columns["IsPublic"] = IsPublic;
				OrderedColumns.Add(IsPublic);

				CreatedBy = new ColumnDefinition(TableDefinitions.qReportList, 
										"CreatedBy", TortebexConstants.SqlParamType.VarChar, 
										true, 
										100, 
										0,
										0, 
										false, 
										false);
				Columns["CreatedBy"] = CreatedBy;
				OrderedColumns.Add(CreatedBy);

				Offline = new ColumnDefinition(TableDefinitions.qReportList, 
									 "Offline", TortebexConstants.SqlParamType.Bool, 
									 true, 
									 0, 
									 0,
									 0, 
									 false, 
									 false);
				Columns["Offline"] = Offline;
				OrderedColumns.Add(Offline);

				CustomKeywords = new ColumnDefinition(TableDefinitions.qReportList, 
										"CustomKeywords", TortebexConstants.SqlParamType.NVarChar, 
										false, 
										255, 
										0,
										0, 
										false, 
										false);
				Columns["CustomKeywords"] = CustomKeywords;
				OrderedColumns.Add(CustomKeywords);

				UserId = new ColumnDefinition(TableDefinitions.qReportList, 
									"UserId", TortebexConstants.SqlParamType.Integer, 
									true, 
									0, 
									0,
									0, 
									false, 
									false);
				Columns["UserId"] = UserId;
				OrderedColumns.Add(UserId);

				// PermissionType is VarChar with 1 as the first integer argument, whereas
				// _RelativeToPosition in CategorizationElement uses Char with the same 1.
				PermissionType = new ColumnDefinition(TableDefinitions.qReportList, 
										  "PermissionType", TortebexConstants.SqlParamType.VarChar, 
										  false, 
										  1, 
										  0,
										  0, 
										  false, 
										  false);
				Columns["PermissionType"] = PermissionType;
				OrderedColumns.Add(PermissionType);

				// DataSourceId here passes false as both the fourth and eighth arguments, unlike
				// qDataSourceList.DataSourceId, which passes true for both.
				DataSourceId = new ColumnDefinition(TableDefinitions.qReportList, 
										  "DataSourceId", TortebexConstants.SqlParamType.Guid, 
										  false, 
										  0, 
										  0,
										  0, 
										  false, 
										  false);
				Columns["DataSourceId"] = DataSourceId;
				OrderedColumns.Add(DataSourceId);

				CompanyId = new ColumnDefinition(TableDefinitions.qReportList, 
									   "CompanyId", TortebexConstants.SqlParamType.Integer, 
									   false, 
									   0, 
									   0,
									   0, 
									   false, 
									   false);
				Columns["CompanyId"] = CompanyId;
				OrderedColumns.Add(CompanyId);

				// CompanyName passes true as the fourth argument here but false in
				// qDataSourceList, although both are VarChar with 255.
				CompanyName = new ColumnDefinition(TableDefinitions.qReportList, 
										 "CompanyName", TortebexConstants.SqlParamType.VarChar, 
										 true, 
										 255, 
										 0,
										 0, 
										 false, 
										 false);
				Columns["CompanyName"] = CompanyName;
				OrderedColumns.Add(CompanyName);

				IsDeleted = new ColumnDefinition(TableDefinitions.qReportList, 
									   "IsDeleted", TortebexConstants.SqlParamType.Integer, 
									   true, 
									   0, 
									   0,
									   0, 
									   false, 
									   false);
				Columns["IsDeleted"] = IsDeleted;
				OrderedColumns.Add(IsDeleted);

				InstantAnalyticsReport = new ColumnDefinition(TableDefinitions.qReportList, 
											"InstantAnalyticsReport", TortebexConstants.SqlParamType.Integer, 
											true, 
											0, 
											0,
											0, 
											false, 
											false);
				Columns["InstantAnalyticsReport"] = InstantAnalyticsReport;
				OrderedColumns.Add(InstantAnalyticsReport);

				// LastViewed is added last, so it is the eighteenth entry in OrderedColumns.
				LastViewed = new ColumnDefinition(TableDefinitions.qReportList, 
										"LastViewed", TortebexConstants.SqlParamType.Datetime, 
										false, 
										0, 
										0,
										0, 
										false, 
										false);
				Columns["LastViewed"] = LastViewed;
				OrderedColumns.Add(LastViewed);
			}

			/// <summary>
			/// Retrieve a list of all columns in hashtable format.  Column Name is Key, ColumnDefiniton is value.
			/// </summary>
			override public Hashtable GetColumns ()
			{
				return Columns;
			}

			override public ArrayList GetOrderedColumns ()
			{
				// Returns all eighteen entries, from ReportId through LastViewed, in the order
				// added above.
				return OrderedColumns;
			}
		}

		#region qReportListBaseInProjectCode 
		public partial class qReportListBaseInProjectCode : ColumnDefinitionCollection 
		{
			/// <summary>
			/// Both collections start empty, and none of the declarations here add anything to
			/// them.
			/// </summary>
			static private Hashtable Columns = new Hashtable();
			static private ArrayList OrderedColumns = new ArrayList();

			/// <summary>
			/// No value is assigned to any of these fifteen fields in their declarations, so each
			/// reads as null until something assigns it. Their names mostly repeat those in
			/// qReportList.
			/// </summary>
			static public ColumnDefinition ReportId;
			static public ColumnDefinition ReportName;
			static public ColumnDefinition CreatedDate;
			static public ColumnDefinition ReportNumber;
			static public ColumnDefinition IsPublic;
			static public ColumnDefinition CreatedBy;
			static public ColumnDefinition CustomKeywords;
			static public ColumnDefinition DataSourceId;
			static public ColumnDefinition IsDeleted;
			/// <summary>
			/// ProjectCode is the one field name here that appears in no other class of this file.
			/// </summary>
			static public ColumnDefinition ProjectCode;
			static public ColumnDefinition CompanyName;
			static public ColumnDefinition PermissionType;
			static public ColumnDefinition Offline;
			static public ColumnDefinition UserId;
			static public ColumnDefinition CompanyId;
		}
		#endregion qReportListBaseInProjectCode 
	}
}
