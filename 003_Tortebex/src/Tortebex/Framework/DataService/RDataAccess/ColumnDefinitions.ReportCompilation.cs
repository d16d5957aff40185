/*
 * Builds, for several tables, static catalogs of column definitions that each table's class
 * exposes through two overrides of its ColumnDefinitionCollection base. Each class creates one
 * ColumnDefinition per column as a public static field. Its static constructor then registers each
 * field twice: in a Hashtable keyed by the column's name for lookup, and in an ArrayList that
 * keeps declaration order. GetColumns and GetOrderedColumns return those same two static
 * collections, so every instance of a class and every caller shares one set. C# runs static field
 * initializers before the static constructor body, so the fields and collections already exist
 * when registration runs.
 */
using System.Collections;
using Tortebex.Framework.Common;

namespace Tortebex.Framework.DataService.RDataAccess {
	public partial struct ColumnDefinitions {
		public partial class UserNewsItem: ColumnDefinitionCollection {
			/// <summary>
			/// Registers six columns, each under the same string as its field name, keeping the
			/// Hashtable and the ArrayList in step. The Hashtable indexer overwrites an existing
			/// key instead of throwing, so a repeated name would leave one Hashtable entry but two
			/// list entries.
			/// </summary>
			static UserNewsItem() {
				Columns["Id"] = Id;
				OrderedColumns.Add(Id);
				Columns["NewsItemId"] = NewsItemId;
				OrderedColumns.Add(NewsItemId);
				Columns["UserId"] = UserId;
				OrderedColumns.Add(UserId);
				Columns["IsRead"] = IsRead;
				OrderedColumns.Add(IsRead);
				Columns["LastShown"] = LastShown;
				OrderedColumns.Add(LastShown);
				Columns["EmailSent"] = EmailSent;
				OrderedColumns.Add(EmailSent);
			}

			/// <summary>
			/// Returns the class-wide table itself, so entries a caller adds or removes change what
			/// every later caller of this type sees.
			/// </summary>
			public override Hashtable GetColumns() {
				return Columns;
			}

			/// <summary>
			/// Returns the shared list, whose order is the sequence of Add calls in the static
			/// constructor: Id, NewsItemId, UserId, IsRead, LastShown, EmailSent.
			/// </summary>
			public override ArrayList GetOrderedColumns() {
				return OrderedColumns;
			}
		}
		/// <summary>
		/// Columns of the ReportCompilation table: eight entries, with each key in Columns matching
		/// the name string passed to that ColumnDefinition.
		/// </summary>
		public class ReportCompilation: ColumnDefinitionCollection {
			/// <summary>
			/// Declared before the ColumnDefinition fields, so textual-order initialization creates
			/// the empty Hashtable before anything adds to it. Keys are the column names, and
			/// matching is case-sensitive under the default comparer.
			/// </summary>
			private static Hashtable Columns = new Hashtable();
			/// <summary>
			/// Holds the same definitions as Columns, but in registration order, for callers that
			/// need a fixed column sequence.
			/// </summary>
			private static ArrayList OrderedColumns = new ArrayList();

			/// <summary>
			/// Of this class's columns only CompilationId passes true for both trailing flags.
			/// Every other column here passes false, false, and all of them pass true as the fourth
			/// argument and zeros for the three integers.
			/// </summary>
			public static ColumnDefinition CompilationId = new ColumnDefinition
				(TableDefinitions.ReportCompilation, "CompilationId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
			public static ColumnDefinition ReportId = new ColumnDefinition
				(TableDefinitions.ReportCompilation, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
			public static ColumnDefinition CompilationType = new ColumnDefinition
				(TableDefinitions.ReportCompilation, "CompilationType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition UserId = new ColumnDefinition
				(TableDefinitions.ReportCompilation, "UserId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition UserType = new ColumnDefinition
				(TableDefinitions.ReportCompilation, "UserType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition Warnings = new ColumnDefinition
				(TableDefinitions.ReportCompilation, "Warnings", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition Errors = new ColumnDefinition
				(TableDefinitions.ReportCompilation, "Errors", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			/// <summary>
			/// The only Datetime column of this table; like the others it uses zero for all three
			/// integer arguments.
			/// </summary>
			public static ColumnDefinition CompileTime = new ColumnDefinition
				(TableDefinitions.ReportCompilation, "CompileTime", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);

			/// <summary>
			/// Registers the eight columns in declaration order, so CompilationId comes first in
			/// OrderedColumns and CompileTime last. Both collections hold the same objects, so a
			/// ColumnDefinition reached through either one is the same instance as the public
			/// static field.
			/// </summary>
			static ReportCompilation() {
				Columns["CompilationId"] = CompilationId;
				OrderedColumns.Add(CompilationId);
				Columns["ReportId"] = ReportId;
				OrderedColumns.Add(ReportId);
				Columns["CompilationType"] = CompilationType;
				OrderedColumns.Add(CompilationType);
				Columns["UserId"] = UserId;
				OrderedColumns.Add(UserId);
				Columns["UserType"] = UserType;
				OrderedColumns.Add(UserType);
				Columns["Warnings"] = Warnings;
				OrderedColumns.Add(Warnings);
				Columns["Errors"] = Errors;
				OrderedColumns.Add(Errors);
				Columns["CompileTime"] = CompileTime;
				OrderedColumns.Add(CompileTime);
			}

			/// <summary>
			/// Shares data the same way as the other overrides: the static Hashtable filled by the
			/// constructor above.
			/// </summary>
			public override Hashtable GetColumns() {
				return Columns;
			}

			/// <summary>
			/// Eight entries in the order CompilationId, ReportId, CompilationType, UserId,
			/// UserType, Warnings, Errors, CompileTime.
			/// </summary>
			public override ArrayList GetOrderedColumns() {
				return OrderedColumns;
			}
		}
		/// <summary>
		/// Columns of the ReportCompilationRecord table. Its CompilationId is a separate
		/// ColumnDefinition from ReportCompilation.CompilationId and is tied to a different
		/// TableDefinitions entry.
		/// </summary>
		public class ReportCompilationRecord: ColumnDefinitionCollection {
			private static Hashtable Columns = new Hashtable();
			private static ArrayList OrderedColumns = new ArrayList();

			/// <summary>
			/// CompilationId and RecordNr both pass true, false for the trailing flags; they are
			/// the only two columns of this table that set the first flag. Compare
			/// ReportCompilation.CompilationId, which passes true, true.
			/// </summary>
			public static ColumnDefinition CompilationId = new ColumnDefinition
				(TableDefinitions.ReportCompilationRecord, "CompilationId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition RecordNr = new ColumnDefinition
				(TableDefinitions.ReportCompilationRecord, "RecordNr", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false);
			public static ColumnDefinition SourceType = new ColumnDefinition
				(TableDefinitions.ReportCompilationRecord, "SourceType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition SourceId = new ColumnDefinition
				(TableDefinitions.ReportCompilationRecord, "SourceId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
			/// <summary>
			/// LineNumber, ColumnNumber and ScriptId are the columns in this table with false as
			/// the fourth argument; the other six pass true.
			/// </summary>
			public static ColumnDefinition LineNumber = new ColumnDefinition
				(TableDefinitions.ReportCompilationRecord, "LineNumber", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition ColumnNumber = new ColumnDefinition
				(TableDefinitions.ReportCompilationRecord, "ColumnNumber", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			/// <summary>
			/// Message uses NText, the same type as the message columns of ReportRuntimeError and
			/// qReportRuntimeError, and like them it passes zero as the first integer.
			/// </summary>
			public static ColumnDefinition Message = new ColumnDefinition
				(TableDefinitions.ReportCompilationRecord, "Message", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);
			public static ColumnDefinition ScriptType = new ColumnDefinition
				(TableDefinitions.ReportCompilationRecord, "ScriptType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition ScriptId = new ColumnDefinition
				(TableDefinitions.ReportCompilationRecord, "ScriptId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);

			/// <summary>
			/// Nine registrations, with CompilationId and RecordNr first and ScriptId last;
			/// GetOrderedColumns returns exactly this sequence.
			/// </summary>
			static ReportCompilationRecord() {
				Columns["CompilationId"] = CompilationId;
				OrderedColumns.Add(CompilationId);
				Columns["RecordNr"] = RecordNr;
				OrderedColumns.Add(RecordNr);
				Columns["SourceType"] = SourceType;
				OrderedColumns.Add(SourceType);
				Columns["SourceId"] = SourceId;
				OrderedColumns.Add(SourceId);
				Columns["LineNumber"] = LineNumber;
				OrderedColumns.Add(LineNumber);
				Columns["ColumnNumber"] = ColumnNumber;
				OrderedColumns.Add(ColumnNumber);
				Columns["Message"] = Message;
				OrderedColumns.Add(Message);
				Columns["ScriptType"] = ScriptType;
				OrderedColumns.Add(ScriptType);
				Columns["ScriptId"] = ScriptId;
				OrderedColumns.Add(ScriptId);
			}

			public override Hashtable GetColumns() {
				return Columns;
			}

			public override ArrayList GetOrderedColumns() {
				return OrderedColumns;
			}
		}
		/// <summary>
		/// Four columns for the ReportalPageState table, the first class here whose two collections
		/// are readonly. The fields cannot be rebound after initialization, though entries can
		/// still be added to the collections.
		/// </summary>
		public class ReportalPageState: ColumnDefinitionCollection {
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();

			public static ColumnDefinition StateId = new ColumnDefinition
				(TableDefinitions.ReportalPageState, "StateId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
			public static ColumnDefinition State = new ColumnDefinition
				(TableDefinitions.ReportalPageState, "State", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);
			public static ColumnDefinition Timestamp = new ColumnDefinition
				(TableDefinitions.ReportalPageState, "Timestamp", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
			/// <summary>
			/// SessionId is the only column of this table with a nonzero first integer, 88. Across
			/// this file that integer is nonzero only on NVarChar and VarChar columns (88, 100 and
			/// 64) and zero for every other type.
			/// </summary>
			public static ColumnDefinition SessionId = new ColumnDefinition
				(TableDefinitions.ReportalPageState, "SessionId", TortebexConstants.SqlParamType.NVarChar, true, 88, 0, 0, false, false);

			/// <summary>
			/// Registers StateId, State, Timestamp and SessionId in that order; StateId is the one
			/// column here passing true, true for the trailing flags.
			/// </summary>
			static ReportalPageState() {
				Columns["StateId"] = StateId;
				OrderedColumns.Add(StateId);
				Columns["State"] = State;
				OrderedColumns.Add(State);
				Columns["Timestamp"] = Timestamp;
				OrderedColumns.Add(Timestamp);
				Columns["SessionId"] = SessionId;
				OrderedColumns.Add(SessionId);
			}

			/// <summary>
			/// Returns the shared static Hashtable; lookups by name such as "SessionId" must match
			/// case exactly under the default comparer.
			/// </summary>
			public override Hashtable GetColumns() {
				return Columns;
			}

			public override ArrayList GetOrderedColumns() {
				return OrderedColumns;
			}
		}
		/// <summary>
		/// Five columns for the ReportAlert table. AlertScriptTest and AlertScriptLive are both
		/// NText and are registered next to each other in that order.
		/// </summary>
		public class ReportAlert: ColumnDefinitionCollection {
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();

			public static ColumnDefinition AlertId = new ColumnDefinition
				(TableDefinitions.ReportAlert, "AlertId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
			public static ColumnDefinition ReportId = new ColumnDefinition
				(TableDefinitions.ReportAlert, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
			public static ColumnDefinition AlertScriptTest = new ColumnDefinition
				(TableDefinitions.ReportAlert, "AlertScriptTest", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);
			public static ColumnDefinition AlertScriptLive = new ColumnDefinition
				(TableDefinitions.ReportAlert, "AlertScriptLive", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);
			/// <summary>
			/// AlertName is NVarChar with 100 as its first integer, the same pairing as
			/// SingleViewName.
			/// </summary>
			public static ColumnDefinition AlertName = new ColumnDefinition
				(TableDefinitions.ReportAlert, "AlertName", TortebexConstants.SqlParamType.NVarChar, true, 100, 0, 0, false, false);

			/// <summary>
			/// Fills both collections; AlertId, the Integer column with true, true flags, is
			/// registered first.
			/// </summary>
			static ReportAlert() {
				Columns["AlertId"] = AlertId;
				OrderedColumns.Add(AlertId);
				Columns["ReportId"] = ReportId;
				OrderedColumns.Add(ReportId);
				Columns["AlertScriptTest"] = AlertScriptTest;
				OrderedColumns.Add(AlertScriptTest);
				Columns["AlertScriptLive"] = AlertScriptLive;
				OrderedColumns.Add(AlertScriptLive);
				Columns["AlertName"] = AlertName;
				OrderedColumns.Add(AlertName);
			}

			public override Hashtable GetColumns() {
				return Columns;
			}

			public override ArrayList GetOrderedColumns() {
				return OrderedColumns;
			}
		}
		/// <summary>
		/// Four columns for the SingleView table, three of them Guid.
		/// </summary>
		public class SingleView: ColumnDefinitionCollection {
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();

			/// <summary>
			/// SingleViewId is a Guid with true, false as its trailing flags. The Integer id
			/// columns of ReportCompilation, ReportalPageState, ReportAlert, ReportRuntimeError and
			/// TesterTemplateVisibledField pass true, true instead.
			/// </summary>
			public static ColumnDefinition SingleViewId = new ColumnDefinition
				(TableDefinitions.SingleView, "SingleViewId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false);
			public static ColumnDefinition SingleViewName = new ColumnDefinition
				(TableDefinitions.SingleView, "SingleViewName", TortebexConstants.SqlParamType.NVarChar, true, 100, 0, 0, false, false);
			public static ColumnDefinition ReportId = new ColumnDefinition
				(TableDefinitions.SingleView, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
			public static ColumnDefinition ContainerId = new ColumnDefinition
				(TableDefinitions.SingleView, "ContainerId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);

			/// <summary>
			/// Registers SingleViewId, SingleViewName, ReportId and ContainerId. ReportId here is a
			/// different object from ReportAlert.ReportId even though the name string matches.
			/// </summary>
			static SingleView() {
				Columns["SingleViewId"] = SingleViewId;
				OrderedColumns.Add(SingleViewId);
				Columns["SingleViewName"] = SingleViewName;
				OrderedColumns.Add(SingleViewName);
				Columns["ReportId"] = ReportId;
				OrderedColumns.Add(ReportId);
				Columns["ContainerId"] = ContainerId;
				OrderedColumns.Add(ContainerId);
			}

			public override Hashtable GetColumns() {
				return Columns;
			}

			public override ArrayList GetOrderedColumns() {
				return OrderedColumns;
			}
		}
		/// <summary>
		/// Fifteen columns for the ReportRuntimeError table; only qReportRuntimeError, with
		/// sixteen, has more in this file.
		/// </summary>
		public class ReportRuntimeError: ColumnDefinitionCollection {
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();

			/// <summary>
			/// ErrorId passes true, true; the same column name in qReportRuntimeError passes false,
			/// false.
			/// </summary>
			public static ColumnDefinition ErrorId = new ColumnDefinition
				(TableDefinitions.ReportRuntimeError, "ErrorId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
			public static ColumnDefinition ReportId = new ColumnDefinition
				(TableDefinitions.ReportRuntimeError, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
			public static ColumnDefinition IsFromPreview = new ColumnDefinition
				(TableDefinitions.ReportRuntimeError, "IsFromPreview", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);
			public static ColumnDefinition Message = new ColumnDefinition
				(TableDefinitions.ReportRuntimeError, "Message", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);
			public static ColumnDefinition Timestamp = new ColumnDefinition
				(TableDefinitions.ReportRuntimeError, "Timestamp", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
			/// <summary>
			/// From UserId on, most columns pass false as the fourth argument; PageId and ErrorType
			/// are the exceptions and pass true.
			/// </summary>
			public static ColumnDefinition UserId = new ColumnDefinition
				(TableDefinitions.ReportRuntimeError, "UserId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition UserType = new ColumnDefinition
				(TableDefinitions.ReportRuntimeError, "UserType", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			/// <summary>
			/// UserName is VarChar rather than NVarChar, with 100 as its first integer.
			/// </summary>
			public static ColumnDefinition UserName = new ColumnDefinition
				(TableDefinitions.ReportRuntimeError, "UserName", TortebexConstants.SqlParamType.VarChar, false, 100, 0, 0, false, false);
			public static ColumnDefinition ScriptOwnerId = new ColumnDefinition
				(TableDefinitions.ReportRuntimeError, "ScriptOwnerId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
			public static ColumnDefinition ScriptOwnerType = new ColumnDefinition
				(TableDefinitions.ReportRuntimeError, "ScriptOwnerType", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition LineNo = new ColumnDefinition
				(TableDefinitions.ReportRuntimeError, "LineNo", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition ComponentId = new ColumnDefinition
				(TableDefinitions.ReportRuntimeError, "ComponentId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
			public static ColumnDefinition PageId = new ColumnDefinition
				(TableDefinitions.ReportRuntimeError, "PageId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
			public static ColumnDefinition ErrorType = new ColumnDefinition
				(TableDefinitions.ReportRuntimeError, "ErrorType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition ScriptType = new ColumnDefinition
				(TableDefinitions.ReportRuntimeError, "ScriptType", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);

			/// <summary>
			/// Fifteen registrations in field order. The resulting list order differs from
			/// qReportRuntimeError's, so code that walks OrderedColumns of one cannot assume the
			/// positions of the other.
			/// </summary>
			static ReportRuntimeError() {
				Columns["ErrorId"] = ErrorId;
				OrderedColumns.Add(ErrorId);
				Columns["ReportId"] = ReportId;
				OrderedColumns.Add(ReportId);
				Columns["IsFromPreview"] = IsFromPreview;
				OrderedColumns.Add(IsFromPreview);
				Columns["Message"] = Message;
				OrderedColumns.Add(Message);
				Columns["Timestamp"] = Timestamp;
				OrderedColumns.Add(Timestamp);
				Columns["UserId"] = UserId;
				OrderedColumns.Add(UserId);
				Columns["UserType"] = UserType;
				OrderedColumns.Add(UserType);
				Columns["UserName"] = UserName;
				OrderedColumns.Add(UserName);
				Columns["ScriptOwnerId"] = ScriptOwnerId;
				OrderedColumns.Add(ScriptOwnerId);
				Columns["ScriptOwnerType"] = ScriptOwnerType;
				OrderedColumns.Add(ScriptOwnerType);
				Columns["LineNo"] = LineNo;
				OrderedColumns.Add(LineNo);
				Columns["ComponentId"] = ComponentId;
				OrderedColumns.Add(ComponentId);
				Columns["PageId"] = PageId;
				OrderedColumns.Add(PageId);
				Columns["ErrorType"] = ErrorType;
				OrderedColumns.Add(ErrorType);
				Columns["ScriptType"] = ScriptType;
				OrderedColumns.Add(ScriptType);
			}

			/// <summary>
			/// Returns the same Hashtable instance on every call and for every instance of this
			/// class.
			/// </summary>
			public override Hashtable GetColumns() {
				return Columns;
			}

			public override ArrayList GetOrderedColumns() {
				return OrderedColumns;
			}
		}
		/// <summary>
		/// Four columns for the TesterTemplateVisibledField table, keyed by the same strings as the
		/// field names.
		/// </summary>
		public class TesterTemplateVisibledField: ColumnDefinitionCollection {
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();

			public static ColumnDefinition FieldId = new ColumnDefinition
				(TableDefinitions.TesterTemplateVisibledField, "FieldId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true);
			public static ColumnDefinition TemplateId = new ColumnDefinition
				(TableDefinitions.TesterTemplateVisibledField, "TemplateId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			/// <summary>
			/// FieldName is VarChar with 64 as its first integer, the smallest nonzero value of
			/// that argument in this file.
			/// </summary>
			public static ColumnDefinition FieldName = new ColumnDefinition
				(TableDefinitions.TesterTemplateVisibledField, "FieldName", TortebexConstants.SqlParamType.VarChar, true, 64, 0, 0, false, false);
			public static ColumnDefinition Type = new ColumnDefinition
				(TableDefinitions.TesterTemplateVisibledField, "Type", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);

			/// <summary>
			/// Registers FieldId, TemplateId, FieldName and Type in that order; FieldId carries the
			/// true, true flags.
			/// </summary>
			static TesterTemplateVisibledField() {
				Columns["FieldId"] = FieldId;
				OrderedColumns.Add(FieldId);
				Columns["TemplateId"] = TemplateId;
				OrderedColumns.Add(TemplateId);
				Columns["FieldName"] = FieldName;
				OrderedColumns.Add(FieldName);
				Columns["Type"] = Type;
				OrderedColumns.Add(Type);
			}

			public override Hashtable GetColumns() {
				return Columns;
			}

			public override ArrayList GetOrderedColumns() {
				return OrderedColumns;
			}
		}
		/// <summary>
		/// Sixteen columns for the qReportRuntimeError table: the fifteen names of
		/// ReportRuntimeError plus Name, declared in a different order and tied to
		/// TableDefinitions.qReportRuntimeError.
		/// </summary>
		public class qReportRuntimeError: ColumnDefinitionCollection {
			private static readonly Hashtable Columns = new Hashtable();
			private static readonly ArrayList OrderedColumns = new ArrayList();

			/// <summary>
			/// Unlike ReportRuntimeError.ErrorId, this ErrorId passes false, false, so no column of
			/// this class sets either trailing flag.
			/// </summary>
			public static ColumnDefinition ErrorId = new ColumnDefinition
				(TableDefinitions.qReportRuntimeError, "ErrorId", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition Message = new ColumnDefinition
				(TableDefinitions.qReportRuntimeError, "Message", TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false);
			public static ColumnDefinition IsFromPreview = new ColumnDefinition
				(TableDefinitions.qReportRuntimeError, "IsFromPreview", TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false);
			public static ColumnDefinition Timestamp = new ColumnDefinition
				(TableDefinitions.qReportRuntimeError, "Timestamp", TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false);
			public static ColumnDefinition UserName = new ColumnDefinition
				(TableDefinitions.qReportRuntimeError, "UserName", TortebexConstants.SqlParamType.VarChar, false, 100, 0, 0, false, false);
			public static ColumnDefinition ErrorType = new ColumnDefinition
				(TableDefinitions.qReportRuntimeError, "ErrorType", TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false);
			public static ColumnDefinition ScriptOwnerId = new ColumnDefinition
				(TableDefinitions.qReportRuntimeError, "ScriptOwnerId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
			public static ColumnDefinition ScriptOwnerType = new ColumnDefinition
				(TableDefinitions.qReportRuntimeError, "ScriptOwnerType", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition LineNo = new ColumnDefinition
				(TableDefinitions.qReportRuntimeError, "LineNo", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition ComponentId = new ColumnDefinition
				(TableDefinitions.qReportRuntimeError, "ComponentId", TortebexConstants.SqlParamType.Guid, false, 0, 0, 0, false, false);
			public static ColumnDefinition PageId = new ColumnDefinition
				(TableDefinitions.qReportRuntimeError, "PageId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);
			public static ColumnDefinition UserId = new ColumnDefinition
				(TableDefinitions.qReportRuntimeError, "UserId", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition UserType = new ColumnDefinition
				(TableDefinitions.qReportRuntimeError, "UserType", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			public static ColumnDefinition ScriptType = new ColumnDefinition
				(TableDefinitions.qReportRuntimeError, "ScriptType", TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false);
			/// <summary>
			/// Name is the one column not present in ReportRuntimeError. It is NVarChar with 100 as
			/// its first integer and false as the fourth argument.
			/// </summary>
			public static ColumnDefinition Name = new ColumnDefinition
				(TableDefinitions.qReportRuntimeError, "Name", TortebexConstants.SqlParamType.NVarChar, false, 100, 0, 0, false, false);
			public static ColumnDefinition ReportId = new ColumnDefinition
				(TableDefinitions.qReportRuntimeError, "ReportId", TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false);

			/// <summary>
			/// Registration follows declaration order, ending with Name and then ReportId. ReportId
			/// is therefore the last entry of OrderedColumns here but the second in
			/// ReportRuntimeError.
			/// </summary>
			static qReportRuntimeError() {
				Columns["ErrorId"] = ErrorId;
				OrderedColumns.Add(ErrorId);
				Columns["Message"] = Message;
				OrderedColumns.Add(Message);
				Columns["IsFromPreview"] = IsFromPreview;
				OrderedColumns.Add(IsFromPreview);
				Columns["Timestamp"] = Timestamp;
				OrderedColumns.Add(Timestamp);
				Columns["UserName"] = UserName;
				OrderedColumns.Add(UserName);
				Columns["ErrorType"] = ErrorType;
				OrderedColumns.Add(ErrorType);
				Columns["ScriptOwnerId"] = ScriptOwnerId;
				OrderedColumns.Add(ScriptOwnerId);
				Columns["ScriptOwnerType"] = ScriptOwnerType;
				OrderedColumns.Add(ScriptOwnerType);
				Columns["LineNo"] = LineNo;
				OrderedColumns.Add(LineNo);
				Columns["ComponentId"] = ComponentId;
				OrderedColumns.Add(ComponentId);
				Columns["PageId"] = PageId;
				OrderedColumns.Add(PageId);
				Columns["UserId"] = UserId;
				OrderedColumns.Add(UserId);
				Columns["UserType"] = UserType;
				OrderedColumns.Add(UserType);
				Columns["ScriptType"] = ScriptType;
				OrderedColumns.Add(ScriptType);
				Columns["Name"] = Name;
				OrderedColumns.Add(Name);
				Columns["ReportId"] = ReportId;
				OrderedColumns.Add(ReportId);
			}

			/// <summary>
			/// Returns the static Hashtable; a missing key such as "Foo" yields null from the
			/// Hashtable indexer rather than an exception.
			/// </summary>
			public override Hashtable GetColumns() {
				return Columns;
			}

			/// <summary>
			/// Sixteen entries, starting with ErrorId, Message and IsFromPreview and ending with
			/// ScriptType, Name and ReportId.
			/// </summary>
			public override ArrayList GetOrderedColumns() {
				return OrderedColumns;
			}
		}
	}
}
