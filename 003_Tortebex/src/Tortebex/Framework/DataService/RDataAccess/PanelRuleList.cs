/*
 * Describes the PanelRuleList table with 25 column definitions. They match PanelRule's columns in
 * name, type and size but are bound to TableDefinitions.PanelRuleList. Here the collections and
 * definitions are static field initializers, all of which run before the static constructor body.
 * That body then only registers each definition, by column name in Columns and in order in
 * OrderedColumns. The two overrides return those shared collections.
 */
namespace Tortebex.Framework.DataService.RDataAccess
{
	using System.Collections;
	using Tortebex.Framework.Common;

	public partial struct ColumnDefinitions
	{
		public class PanelRuleList : ColumnDefinitionCollection
		{
			/// <summary>
			/// Shared by every instance, and filled only by the static constructor below; readonly
			/// stops reassignment but not changes to the contents.
			/// </summary>
			private static readonly System.Collections.Hashtable Columns = new System.Collections.Hashtable();
			private static readonly System.Collections.ArrayList OrderedColumns = new System.Collections.ArrayList();

			#region Column Definitions
			/// <summary>
			/// Here RuleId's last flag is false, whereas in PanelRule both trailing flags are true.
			/// Every other definition matches its PanelRule counterpart argument for argument,
			/// apart from the table.
			/// </summary>
			public static ColumnDefinition RuleId = new ColumnDefinition(TableDefinitions.PanelRuleList, "RuleId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition PanelId = new ColumnDefinition(TableDefinitions.PanelRuleList, "PanelId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false,false);
			public static ColumnDefinition RuleName = new ColumnDefinition(TableDefinitions.PanelRuleList, "RuleName", TortebexConstants.SqlParamType.NVarChar, true, 128, 0, 0, false,false);
			/// <summary>
			/// As in PanelRule, Target describes the TargetType column, while TargetSettings and
			/// SourceSettings below describe the columns named Target and Source.
			/// </summary>
			public static ColumnDefinition Target = new ColumnDefinition(TableDefinitions.PanelRuleList, "TargetType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false,false);
			public static ColumnDefinition Status = new ColumnDefinition(TableDefinitions.PanelRuleList, "Status", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false,false);
			public static ColumnDefinition Created = new ColumnDefinition(TableDefinitions.PanelRuleList, "Created", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false,false);
			public static ColumnDefinition CreatedBy = new ColumnDefinition(TableDefinitions.PanelRuleList, "CreatedBy", TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false,false);
			public static ColumnDefinition Modified = new ColumnDefinition(TableDefinitions.PanelRuleList, "Modified", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false,false);
			public static ColumnDefinition ModifiedBy = new ColumnDefinition(TableDefinitions.PanelRuleList, "ModifiedBy", TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false,false);
			public static ColumnDefinition ConditionExpression = new ColumnDefinition(TableDefinitions.PanelRuleList, "ConditionExpression", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false,false);
			public static ColumnDefinition Variables = new ColumnDefinition(TableDefinitions.PanelRuleList, "Variables", TortebexConstants.SqlParamType.NVarChar, false, 0, 0, 0, false,false);
			public static ColumnDefinition Action = new ColumnDefinition(TableDefinitions.PanelRuleList, "Action", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false,false);
			public static ColumnDefinition Comment = new ColumnDefinition(TableDefinitions.PanelRuleList, "Comment", TortebexConstants.SqlParamType.NText, false, 0, 0, 0, false,false);
			public static ColumnDefinition IsAdHoc = new ColumnDefinition(TableDefinitions.PanelRuleList, "IsAdHoc", TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false,false);
			public static ColumnDefinition SelectedCount = new ColumnDefinition(TableDefinitions.PanelRuleList, "SelectedCount", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false,false);
			public static ColumnDefinition QualifiedCount = new ColumnDefinition(TableDefinitions.PanelRuleList, "QualifiedCount", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false,false);
			public static ColumnDefinition UpdatedCount = new ColumnDefinition(TableDefinitions.PanelRuleList, "UpdatedCount", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false,false);
			public static ColumnDefinition CurrentRuleTaskId = new ColumnDefinition(TableDefinitions.PanelRuleList, "CurrentRuleTaskId", TortebexConstants.SqlParamType.Long, false, 0, 0, 0, false,false);

			/// <summary>
			/// Only these seven of PanelRule's later columns appear here. OwnerUserId,
			/// GlobalScript, GlobalProperties, RuleType, PostScript,
			/// SourceAndTargetValidationSettings, LoopActions, LoopIds, the four DataCentral
			/// columns and IsTemporary have no entry, so looking them up here returns null.
			/// </summary>
			public static ColumnDefinition Source = new ColumnDefinition(TableDefinitions.PanelRuleList, "SourceType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition TargetSettings = new ColumnDefinition(TableDefinitions.PanelRuleList, "Target", TortebexConstants.SqlParamType.Xml, false, 0, 0, 0, false, false);
			public static ColumnDefinition SourceSettings = new ColumnDefinition(TableDefinitions.PanelRuleList, "Source", TortebexConstants.SqlParamType.Xml, false, 0, 0, 0, false, false);
			public static ColumnDefinition LastExecuted = new ColumnDefinition(TableDefinitions.PanelRuleList, "LastExecuted", TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false);
			public static ColumnDefinition LastExecutedBy = new ColumnDefinition(TableDefinitions.PanelRuleList, "LastExecutedBy", TortebexConstants.SqlParamType.VarChar, false, 64, 0, 0, false, false);
			public static ColumnDefinition FormattedVariables = new ColumnDefinition(TableDefinitions.PanelRuleList, "FormattedVariables", TortebexConstants.SqlParamType.Xml, false, 0, 0, 0, false, false);
			public static ColumnDefinition CompanyId = new ColumnDefinition(TableDefinitions.PanelRuleList, "CompanyId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			
			#endregion

			/// <summary>
			/// Registers the 25 definitions, each under the column name passed to it. The Add order
			/// here, not the field order, is what GetOrderedColumns reports.
			/// </summary>
			static PanelRuleList()
			{
				Columns["RuleId"] = RuleId;
				OrderedColumns.Add(RuleId);
				Columns["PanelId"] = PanelId;
				OrderedColumns.Add(PanelId);
				Columns["RuleName"] = RuleName;
				OrderedColumns.Add(RuleName);
				Columns["TargetType"] = Target;
				OrderedColumns.Add(Target);
				Columns["Status"] = Status;
				OrderedColumns.Add(Status);
				Columns["Created"] = Created;
				OrderedColumns.Add(Created);
				Columns["CreatedBy"] = CreatedBy;
				OrderedColumns.Add(CreatedBy);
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
				// Keys follow the column names, so Columns["Source"] gives SourceSettings and
				// Columns["SourceType"] gives the Source field.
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
				Columns["CompanyId"] = CompanyId;
				OrderedColumns.Add(CompanyId);
			}
			/// <summary>
			/// Returns the shared table itself, so a change made by one caller is visible to every
			/// later caller.
			/// </summary>
			public override System.Collections.Hashtable GetColumns()
			{
				return Columns;
			}
			/// <summary>
			/// Returns the shared list in registration order: 25 entries, from RuleId to CompanyId.
			/// </summary>
			public override System.Collections.ArrayList GetOrderedColumns()
			{
				return OrderedColumns;
			}

		}
	}
}
