/*
 * Builds the column catalogue for the PanelRule table. Each ColumnDefinition pairs a database
 * column name with its SQL parameter type, a size and several flags. Each definition is then
 * registered twice: in a Hashtable keyed by that column name, and in an ArrayList that keeps
 * declaration order. The static constructor does all of this before the class is first used, so
 * GetColumns and GetOrderedColumns always see filled collections. Both getters return the same
 * shared instances rather than copies.
 */
namespace Tortebex.Framework.DataService.RDataAccess
{
	using System.Collections;
	using Tortebex.Framework.Common;	
	public partial struct ColumnDefinitions
	{		
		public partial class PanelRule : ColumnDefinitionCollection
		{
			/// <summary>
			/// The runtime runs this constructor once, before the first instance is created or any
			/// static member is used. If it threw, every later use of the type would raise
			/// TypeInitializationException.
			/// </summary>
			static PanelRule()
			{
				// Both collections start empty here, so each of the 38 definitions below ends up
				// exactly once in each collection.
				Columns = new System.Collections.Hashtable();
				OrderedColumns = new System.Collections.ArrayList();

				// The arguments are the table, the database column name, the parameter type, a
				// flag, a size, two zeros and two more flags. Size is non-zero only for RuleName
				// (128) and the four VarChar user columns (64). RuleId is the only column whose
				// last two flags are both true.
				RuleId = new ColumnDefinition(TableDefinitions.PanelRule, "RuleId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true,true);
				PanelId = new ColumnDefinition(TableDefinitions.PanelRule, "PanelId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false,false);
				RuleName = new ColumnDefinition(TableDefinitions.PanelRule, "RuleName", TortebexConstants.SqlParamType.NVarChar, true, 128, 0, 0, false,false);
				// The field and column names differ here. The Target field describes the
				// TargetType column, while TargetSettings below describes the column literally
				// named Target. Source/SourceType and SourceSettings/Source are swapped in the
				// same way.
				Target = new ColumnDefinition(TableDefinitions.PanelRule, "TargetType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false,false);
				Status = new ColumnDefinition(TableDefinitions.PanelRule, "Status", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false,false);
				Created = new ColumnDefinition(TableDefinitions.PanelRule, "Created", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false,false);
				CreatedBy = new ColumnDefinition(TableDefinitions.PanelRule, "CreatedBy", TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false,false);
				// OwnerUserName describes the OwnerUserId column, so a name lookup must use
				// OwnerUserId.
				OwnerUserName = new ColumnDefinition(TableDefinitions.PanelRule, "OwnerUserId", TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false,false);
				Modified = new ColumnDefinition(TableDefinitions.PanelRule, "Modified", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false,false);
				ModifiedBy = new ColumnDefinition(TableDefinitions.PanelRule, "ModifiedBy", TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false,false);
				ConditionExpression = new ColumnDefinition(TableDefinitions.PanelRule, "ConditionExpression", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false,false);
				Variables = new ColumnDefinition(TableDefinitions.PanelRule, "Variables", TortebexConstants.SqlParamType.NVarChar, false, 0, 0, 0, false,false);
				Action = new ColumnDefinition(TableDefinitions.PanelRule, "Action", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false,false);
				Comment = new ColumnDefinition(TableDefinitions.PanelRule, "Comment", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false,false);
				IsAdHoc = new ColumnDefinition(TableDefinitions.PanelRule, "IsAdHoc", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false,false);
				SelectedCount = new ColumnDefinition(TableDefinitions.PanelRule, "SelectedCount", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false,false);
				QualifiedCount = new ColumnDefinition(TableDefinitions.PanelRule, "QualifiedCount", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false,false);
				UpdatedCount = new ColumnDefinition(TableDefinitions.PanelRule, "UpdatedCount", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false,false);
				CurrentRuleTaskId = new ColumnDefinition(TableDefinitions.PanelRule, "CurrentRuleTaskId", TortebexConstants.SqlParamType.Long, false, 0, 0, 0, false,false);
				Source = new ColumnDefinition(TableDefinitions.PanelRule, "SourceType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false,false);
				TargetSettings = new ColumnDefinition(TableDefinitions.PanelRule, "Target", TortebexConstants.SqlParamType.Xml, false, 0, 0, 0, false, false);
				SourceSettings = new ColumnDefinition(TableDefinitions.PanelRule, "Source", TortebexConstants.SqlParamType.Xml, false, 0, 0, 0, false, false);
				LastExecuted = new ColumnDefinition(TableDefinitions.PanelRule, "LastExecuted", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
				LastExecutedBy = new ColumnDefinition(TableDefinitions.PanelRule, "LastExecutedBy", TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false, false);
				FormattedVariables = new ColumnDefinition(TableDefinitions.PanelRule, "FormattedVariables", TortebexConstants.SqlParamType.Xml, false, 0, 0, 0, false, false);
				GlobalScript = new ColumnDefinition(TableDefinitions.PanelRule, "GlobalScript", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				GlobalProperties = new ColumnDefinition(TableDefinitions.PanelRule, "GlobalProperties", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				RuleType = new ColumnDefinition(TableDefinitions.PanelRule, "RuleType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
				PostScript = new ColumnDefinition(TableDefinitions.PanelRule, "PostScript", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false, false);
				CompanyId = new ColumnDefinition(TableDefinitions.PanelRule, "CompanyId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
				SourceAndTargetValidationSettings = new ColumnDefinition(TableDefinitions.PanelRule, "SourceAndTargetValidationSettings", TortebexConstants.SqlParamType.Xml, false, 0, 0, 0, false, false);
				LoopActions = new ColumnDefinition(TableDefinitions.PanelRule, "LoopActions", TortebexConstants.SqlParamType.Xml, false, 0, 0, 0, false, false);
				LoopIds = new ColumnDefinition(TableDefinitions.PanelRule, "LoopIds", TortebexConstants.SqlParamType.Xml, false, 0, 0, 0, false, false);
				DataCentralProjectXml = new ColumnDefinition(TableDefinitions.PanelRule, "DataCentralProjectXml", TortebexConstants.SqlParamType.Xml, false, 0, 0, 0, false, false);
				DataCentralBinary = new ColumnDefinition(TableDefinitions.PanelRule, "DataCentralBinary", TortebexConstants.SqlParamType.Image, false, 0, 0, 0, false, false);
				IsTemporary = new ColumnDefinition(TableDefinitions.PanelRule, "IsTemporary", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false);
				DataCentralProjectId = new ColumnDefinition(TableDefinitions.PanelRule, "DataCentralProjectId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
				DataCentralProjectLastUpdated = new ColumnDefinition(TableDefinitions.PanelRule, "DataCentralProjectLastUpdated", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);

				// Each key must equal the column name given to its definition above, because
				// lookups go by database name. The Hashtable indexer overwrites a repeated key
				// instead of throwing, so a duplicate key would leave Columns with only the later
				// definition while OrderedColumns held both.
				Columns["RuleId"] = RuleId;
				// OrderedColumns exists because a Hashtable keeps no insertion order; this list
				// follows the declaration order above.
				OrderedColumns.Add(RuleId);
				Columns["PanelId"] = PanelId;
				OrderedColumns.Add(PanelId);
				Columns["RuleName"] = RuleName;
				OrderedColumns.Add(RuleName);
				// For example, Columns["TargetType"] yields the Integer Target field, whereas
				// Columns["Target"] further down yields the Xml TargetSettings field.
				Columns["TargetType"] = Target;
				OrderedColumns.Add(Target);
				Columns["Status"] = Status;
				OrderedColumns.Add(Status);
				Columns["Created"] = Created;
				OrderedColumns.Add(Created);
				Columns["CreatedBy"] = CreatedBy;
				OrderedColumns.Add(CreatedBy);
				Columns["OwnerUserId"] = OwnerUserName;
				OrderedColumns.Add(OwnerUserName);
				Columns["Modified"] = Modified;
				OrderedColumns.Add(Modified);
				Columns["ModifiedBy"] = ModifiedBy;
				OrderedColumns.Add(ModifiedBy);
				Columns["ConditionExpression"] = ConditionExpression;
				OrderedColumns.Add(ConditionExpression);
				Columns["Variables"] = Variables;
				OrderedColumns.Add(Variables);
				Columns["Action"] = Action;
				OrderedColumns.Add(Action);
				Columns["Comment"] = Comment;
				OrderedColumns.Add(Comment);
				Columns["IsAdHoc"] = IsAdHoc;
				OrderedColumns.Add(IsAdHoc);
				Columns["SelectedCount"] = SelectedCount;
				OrderedColumns.Add(SelectedCount);
				Columns["QualifiedCount"] = QualifiedCount;
				OrderedColumns.Add(QualifiedCount);
				Columns["UpdatedCount"] = UpdatedCount;
				OrderedColumns.Add(UpdatedCount);
				Columns["CurrentRuleTaskId"] = CurrentRuleTaskId;
				OrderedColumns.Add(CurrentRuleTaskId);
	

				// These keys are SourceType, Target and Source, following the column names rather
				// than the field names Source, TargetSettings and SourceSettings.
				Columns["SourceType"] = Source;
				OrderedColumns.Add(Source);
				Columns["Target"] = TargetSettings;
				OrderedColumns.Add(TargetSettings);
				Columns["Source"] = SourceSettings;
				OrderedColumns.Add(SourceSettings);
				Columns["LastExecuted"] = LastExecuted;
				OrderedColumns.Add(LastExecuted);
				Columns["LastExecutedBy"] = LastExecutedBy;
				OrderedColumns.Add(LastExecutedBy);
				Columns["FormattedVariables"] = FormattedVariables;
				OrderedColumns.Add(FormattedVariables);
				Columns["GlobalScript"] = GlobalScript;
				OrderedColumns.Add(GlobalScript);
				Columns["GlobalProperties"] = GlobalProperties;
				OrderedColumns.Add(GlobalProperties);
				Columns["RuleType"] = RuleType;
				OrderedColumns.Add(RuleType);
				Columns["PostScript"] = PostScript;
				OrderedColumns.Add(PostScript);
				Columns["CompanyId"] = CompanyId;
				OrderedColumns.Add(CompanyId);
				Columns["SourceAndTargetValidationSettings"] = SourceAndTargetValidationSettings;
				OrderedColumns.Add(SourceAndTargetValidationSettings);
				Columns["LoopActions"] = LoopActions;
				OrderedColumns.Add(LoopActions);
				Columns["LoopIds"] = LoopIds;
				OrderedColumns.Add(LoopIds);
				Columns["DataCentralProjectXml"] = DataCentralProjectXml;
				OrderedColumns.Add(DataCentralProjectXml);
				Columns["DataCentralBinary"] = DataCentralBinary;
				OrderedColumns.Add(DataCentralBinary);
				Columns["IsTemporary"] = IsTemporary;
				OrderedColumns.Add(IsTemporary);
				Columns["DataCentralProjectId"] = DataCentralProjectId;
				OrderedColumns.Add(DataCentralProjectId);
				Columns["DataCentralProjectLastUpdated"] = DataCentralProjectLastUpdated;
				OrderedColumns.Add(DataCentralProjectLastUpdated);

			}
			/// <summary>
			/// Returns the static Hashtable itself, shared by every instance, so any change a
			/// caller makes is seen by all others. A name that is not registered, or that differs
			/// in case, yields null, because string keys compare case-sensitively.
			/// </summary>
			public override System.Collections.Hashtable GetColumns()
			{
				return Columns;
			}
			
			/// <summary>
			/// Returns the shared list in registration order, which is the sequence to rely on when
			/// order matters, since enumerating Columns gives no defined order.
			/// </summary>
			public override System.Collections.ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}

		}
	}
}
