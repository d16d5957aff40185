/*
 * Describes the columns of several database tables as static ColumnDefinition objects, with one
 * nested ColumnDefinitionCollection subclass per table inside the partial ColumnDefinitions
 * struct. Each column is built once, with its table, name, SQL parameter type, size and flags, and
 * the trailing comment gives the matching SQL type. Every class except JobRun then registers each
 * column twice in its static constructor: in a Hashtable keyed by column name for lookup by name,
 * and in an ArrayList that keeps declaration order. The GetColumns and GetOrderedColumns overrides
 * return those same static collections, so all instances and callers of one class share a single
 * pair per table. JobRun here only declares its collections and column fields.
 */
using System;
using System.Collections;

namespace Tortebex.Framework.DataService.RDataAccess
{
    /// <summary>
    /// ColumnDefinitions is a reference to all available columns in all tables.
    /// </summary>
    public partial struct ColumnDefinitions
    {
        public partial class PanelistCredit : ColumnDefinitionCollection
        {
            /// <summary>
            /// Builds every PanelistCredit column and registers it. C# runs this once, before the
            /// first instance is created or any static member is used, so both getters below always
            /// see filled collections.
            /// </summary>
            static PanelistCredit()
            {
                // Both collections are created before any registration below, because the indexer
                // assignments and Add calls that follow need non-null objects. They are new
                // objects here, not field initializers, so they are replaced each time this
                // constructor body runs, which the runtime does only once.
                Columns = new Hashtable();
                OrderedColumns = new ArrayList();

                // Argument order used by every ColumnDefinition in this file: owning table, column
                // name, parameter type, a flag, a size, two further numbers (0 throughout this
                // file), and two more flags. The eighth flag is the one MatrixId's summary calls
                // the primary key; CreditId also sets the ninth flag.
                CreditId = new ColumnDefinition(TableDefinitions.PanelistCredit, "CreditId", Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true); //BIGINT
                PanelistId = new ColumnDefinition(TableDefinitions.PanelistCredit, "PanelistId", Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false); //INT
                // SecondaryPanelistId passes false as its fourth argument where PanelistId passes
                // true; the two are otherwise built the same way, so that flag is the only thing
                // telling them apart.
                SecondaryPanelistId = new ColumnDefinition(TableDefinitions.PanelistCredit, "SecondaryPanelistId", Framework.Common.TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false); //INT
                PanelistTransactionId = new ColumnDefinition(TableDefinitions.PanelistCredit, "PanelistTransactionId", Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false); //BIGINT
                // The size argument matches the width in the trailing SQL comment, so VARCHAR(128)
                // passes 128; integer, date and bit columns pass 0 instead.
                SectionId = new ColumnDefinition(TableDefinitions.PanelistCredit, "SectionId", Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 128, 0, 0, false, false); //VARCHAR(128)
                SurveyId = new ColumnDefinition(TableDefinitions.PanelistCredit, "SurveyId", Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 50, 0, 0, false, false); //VARCHAR(50)
                Credit = new ColumnDefinition(TableDefinitions.PanelistCredit, "Credit", Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false); //INT
                // Comment is NVarChar with size 512, mirroring NVARCHAR(512); the parameter type
                // distinguishes it from the VarChar columns above.
                Comment = new ColumnDefinition(TableDefinitions.PanelistCredit, "Comment", Framework.Common.TortebexConstants.SqlParamType.NVarChar, false, 512, 0, 0, false, false); //NVARCHAR(512)
                Created = new ColumnDefinition(TableDefinitions.PanelistCredit, "Created", Framework.Common.TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false); //DATETIME
                Pending = new ColumnDefinition(TableDefinitions.PanelistCredit, "Pending", Framework.Common.TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false); //BIT

                // Each column is registered as a pair: the Hashtable key must equal the name
                // string given to the constructor so name lookups find it, and the ArrayList Add
                // keeps the declaration order. A repeated key would overwrite the earlier
                // Hashtable entry while the ArrayList would keep both, so the two would disagree
                // on count.
                Columns["CreditId"] = CreditId;
                OrderedColumns.Add(CreditId);

                Columns["PanelistId"] = PanelistId;
                OrderedColumns.Add(PanelistId);

                Columns["SecondaryPanelistId"] = SecondaryPanelistId;
                OrderedColumns.Add(SecondaryPanelistId);

                Columns["PanelistTransactionId"] = PanelistTransactionId;
                OrderedColumns.Add(PanelistTransactionId);

                Columns["SectionId"] = SectionId;
                OrderedColumns.Add(SectionId);

                Columns["SurveyId"] = SurveyId;
                OrderedColumns.Add(SurveyId);

                Columns["Credit"] = Credit;
                OrderedColumns.Add(Credit);

                Columns["Comment"] = Comment;
                OrderedColumns.Add(Comment);

                Columns["Created"] = Created;
                OrderedColumns.Add(Created);

                // Pending is added last, so it is the final item returned by GetOrderedColumns;
                // inserting a new column elsewhere shifts the positions of all the columns after
                // it.
                Columns["Pending"] = Pending;
                OrderedColumns.Add(Pending);
            }

            #region Overridden methods

            /// <summary>
            /// Returns the shared static Hashtable itself, not a copy, so any entry a caller adds
            /// or removes is seen by every later caller of any PanelistCredit instance.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the shared ArrayList, holding the ten PanelistCredit columns in the order
            /// they were added above, from CreditId to Pending.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }

            #endregion
        }

        /// <summary>
        /// Column set for the ReportXml table: a Guid key, the XML text and a last-changed time.
        /// </summary>
        public class ReportXml : ColumnDefinitionCollection
        {
            /// <summary>
            /// C# runs static field initializers in textual order and all of them before the static
            /// constructor body, so these collections and the three column fields below already
            /// exist when ReportXml() fills the collections.
            /// </summary>
            static private readonly Hashtable Columns = new Hashtable();
            static private readonly ArrayList OrderedColumns = new ArrayList();


            /// <summary>
            /// ReportId is a Guid and sets the eighth flag but not the ninth, unlike the integer
            /// CreditId, which sets both.
            /// </summary>
            public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.ReportXml, "ReportId", Framework.Common.TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false); //UNIQUEIDENTIFIER
            public static ColumnDefinition Xml = new ColumnDefinition(TableDefinitions.ReportXml, "Xml", Framework.Common.TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false); //NTEXT
            /// <summary>
            /// LastChanged passes false as its fourth argument, while ReportId and Xml pass true.
            /// </summary>
            public static ColumnDefinition LastChanged = new ColumnDefinition(TableDefinitions.ReportXml, "LastChanged", Framework.Common.TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false); //DATETIME        

            /// <summary>
            /// Registers the three columns in the order ReportId, Xml, LastChanged; that order is
            /// what GetOrderedColumns reports.
            /// </summary>
            static ReportXml()
            {
                Columns["ReportId"] = ReportId;
                OrderedColumns.Add(ReportId);

                Columns["Xml"] = Xml;
                OrderedColumns.Add(Xml);

                Columns["LastChanged"] = LastChanged;
                OrderedColumns.Add(LastChanged);
            }

            #region Overridden methods

            /// <summary>
            /// Returns the shared name-keyed Hashtable for ReportXml; callers that change it change
            /// it for all users.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the shared ordered list of the three ReportXml columns.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }

            #endregion
        }

        /// <summary>
        /// Column set for the PdfExportChart table: two Guid identifiers and the chart image data.
        /// </summary>
        public class PdfExportChart : ColumnDefinitionCollection
        {
            static private readonly Hashtable Columns = new Hashtable();
            static private readonly ArrayList OrderedColumns = new ArrayList();


            /// <summary>
            /// ComponentId and ExportId both pass true as the eighth argument, the flag MatrixId's
            /// summary marks as the primary key, so the key of this table spans both columns.
            /// </summary>
            public static ColumnDefinition ComponentId = new ColumnDefinition(TableDefinitions.PdfExportChart, "ComponentId", Framework.Common.TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false); //UNIQUEIDENTIFIER
            public static ColumnDefinition ExportId = new ColumnDefinition(TableDefinitions.PdfExportChart, "ExportId", Framework.Common.TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false); //UNIQUEIDENTIFIER
            /// <summary>
            /// ImageStream uses the Image parameter type, matching the IMAGE SQL type in the
            /// trailing comment, with size 0.
            /// </summary>
            public static ColumnDefinition ImageStream = new ColumnDefinition(TableDefinitions.PdfExportChart, "ImageStream", Framework.Common.TortebexConstants.SqlParamType.Image, true, 0, 0, 0, false, false); //IMAGE        

            /// <summary>
            /// Registers ComponentId, then ExportId, then ImageStream, so the ordered list puts the
            /// two key columns first.
            /// </summary>
            static PdfExportChart()
            {
                Columns["ComponentId"] = ComponentId;
                OrderedColumns.Add(ComponentId);

                Columns["ExportId"] = ExportId;
                OrderedColumns.Add(ExportId);

                Columns["ImageStream"] = ImageStream;
                OrderedColumns.Add(ImageStream);
            }

            #region Overridden methods

            /// <summary>
            /// Returns the shared Hashtable, keyed by the three column names registered above.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the shared ordered list of the three PdfExportChart columns.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }

            #endregion
        }

        /// <summary>
        /// Column set for the ReportAclRole table, linking a role to a report through a Guid
        /// ReportId.
        /// </summary>
        public class ReportAclRole : ColumnDefinitionCollection
        {
            static private readonly Hashtable Columns = new Hashtable();
            static private readonly ArrayList OrderedColumns = new ArrayList();


            /// <summary>
            /// AclRoleId is an integer column that sets both the eighth and ninth flags, the same
            /// pair CreditId sets.
            /// </summary>
            public static ColumnDefinition AclRoleId = new ColumnDefinition(TableDefinitions.ReportAclRole, "AclRoleId", Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true); //INT
            /// <summary>
            /// ReportId here is a Guid, the same parameter type as ReportXml.ReportId, but it is a
            /// separate ColumnDefinition bound to TableDefinitions.ReportAclRole.
            /// </summary>
            public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.ReportAclRole, "ReportId", Framework.Common.TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false); //UNIQUEIDENTIFIER
            /// <summary>
            /// RoleIdent has size 32 to match VARCHAR(32).
            /// </summary>
            public static ColumnDefinition RoleIdent = new ColumnDefinition(TableDefinitions.ReportAclRole, "RoleIdent", Framework.Common.TortebexConstants.SqlParamType.VarChar, true, 32, 0, 0, false, false); //VARCHAR(32)
            /// <summary>
            /// Description has size 1024 to match NVARCHAR(1024), and passes false as its fourth
            /// argument.
            /// </summary>
            public static ColumnDefinition Description = new ColumnDefinition(TableDefinitions.ReportAclRole, "Description", Framework.Common.TortebexConstants.SqlParamType.NVarChar, false, 1024, 0, 0, false, false); //NVARCHAR(1024)        

            /// <summary>
            /// Registers the four columns in declaration order; AclRoleId becomes the first entry
            /// of the ordered list.
            /// </summary>
            static ReportAclRole()
            {
                Columns["AclRoleId"] = AclRoleId;
                OrderedColumns.Add(AclRoleId);

                Columns["ReportId"] = ReportId;
                OrderedColumns.Add(ReportId);

                Columns["RoleIdent"] = RoleIdent;
                OrderedColumns.Add(RoleIdent);

                Columns["Description"] = Description;
                OrderedColumns.Add(Description);
            }

            #region Overridden methods

            /// <summary>
            /// Returns the shared name-keyed Hashtable for ReportAclRole.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the shared ordered list of the four ReportAclRole columns.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }

            #endregion
        }

        /// <summary>
        /// Column set for the ReportAclRoleObject table, whose rows carry an AclRoleId together
        /// with an object identifier and two one-character codes.
        /// </summary>
        public class ReportAclRoleObject : ColumnDefinitionCollection
        {
            static private readonly Hashtable Columns = new Hashtable();
            static private readonly ArrayList OrderedColumns = new ArrayList();


            /// <summary>
            /// AclRoleObjectId sets the eighth and ninth flags, like AclRoleId in ReportAclRole.
            /// </summary>
            public static ColumnDefinition AclRoleObjectId = new ColumnDefinition(TableDefinitions.ReportAclRoleObject, "AclRoleObjectId", Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true); //INT
            /// <summary>
            /// Same name and parameter type as ReportAclRole.AclRoleId, but bound to
            /// TableDefinitions.ReportAclRoleObject and flagged false in the last two arguments;
            /// the Hashtable is per class, so the shared name does not clash.
            /// </summary>
            public static ColumnDefinition AclRoleId = new ColumnDefinition(TableDefinitions.ReportAclRoleObject, "AclRoleId", Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false); //INT
            public static ColumnDefinition ObjectIdent = new ColumnDefinition(TableDefinitions.ReportAclRoleObject, "ObjectIdent", Framework.Common.TortebexConstants.SqlParamType.VarChar, true, 64, 0, 0, false, false); //VARCHAR(64)
            /// <summary>
            /// ObjectType and AccessType both pass size 1 to match VARCHAR(1), so each holds a
            /// single character.
            /// </summary>
            public static ColumnDefinition ObjectType = new ColumnDefinition(TableDefinitions.ReportAclRoleObject, "ObjectType", Framework.Common.TortebexConstants.SqlParamType.VarChar, true, 1, 0, 0, false, false); //VARCHAR(1)
            public static ColumnDefinition AccessType = new ColumnDefinition(TableDefinitions.ReportAclRoleObject, "AccessType", Framework.Common.TortebexConstants.SqlParamType.VarChar, true, 1, 0, 0, false, false); //VARCHAR(1)        

            /// <summary>
            /// Registers the five columns in declaration order, from AclRoleObjectId to AccessType.
            /// </summary>
            static ReportAclRoleObject()
            {
                Columns["AclRoleObjectId"] = AclRoleObjectId;
                OrderedColumns.Add(AclRoleObjectId);

                Columns["AclRoleId"] = AclRoleId;
                OrderedColumns.Add(AclRoleId);

                Columns["ObjectIdent"] = ObjectIdent;
                OrderedColumns.Add(ObjectIdent);

                Columns["ObjectType"] = ObjectType;
                OrderedColumns.Add(ObjectType);

                Columns["AccessType"] = AccessType;
                OrderedColumns.Add(AccessType);
            }

            #region Overridden methods

            /// <summary>
            /// Returns the shared Hashtable keyed by the five ReportAclRoleObject column names.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the shared ordered list of the five ReportAclRoleObject columns.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }

            #endregion
        }

        /// <summary>
        /// Column set for the ReportAclElement table, whose rows carry an AclRoleObjectId and an
        /// element identifier.
        /// </summary>
        public class ReportAclElement : ColumnDefinitionCollection
        {
            static private readonly Hashtable Columns = new Hashtable();
            static private readonly ArrayList OrderedColumns = new ArrayList();


            public static ColumnDefinition AclElementId = new ColumnDefinition(TableDefinitions.ReportAclElement, "AclElementId", Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true); //INT
            /// <summary>
            /// AclRoleObjectId repeats the name and type of ReportAclRoleObject.AclRoleObjectId,
            /// but it is a distinct definition for this table and clears the last two flags.
            /// </summary>
            public static ColumnDefinition AclRoleObjectId = new ColumnDefinition(TableDefinitions.ReportAclElement, "AclRoleObjectId", Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false); //INT
            /// <summary>
            /// ElementIdent has size 32 to match VARCHAR(32).
            /// </summary>
            public static ColumnDefinition ElementIdent = new ColumnDefinition(TableDefinitions.ReportAclElement, "ElementIdent", Framework.Common.TortebexConstants.SqlParamType.VarChar, true, 32, 0, 0, false, false); //VARCHAR(32)        

            /// <summary>
            /// Registers AclElementId, AclRoleObjectId and ElementIdent in that order.
            /// </summary>
            static ReportAclElement()
            {
                Columns["AclElementId"] = AclElementId;
                OrderedColumns.Add(AclElementId);

                Columns["AclRoleObjectId"] = AclRoleObjectId;
                OrderedColumns.Add(AclRoleObjectId);

                Columns["ElementIdent"] = ElementIdent;
                OrderedColumns.Add(ElementIdent);
            }

            #region Overridden methods

            /// <summary>
            /// Returns the shared name-keyed Hashtable for ReportAclElement.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the shared ordered list of the three ReportAclElement columns.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }

            #endregion
        }

        /// <summary>
        /// Column set for the Segment table: a Guid key, a 64-character identifier, a Guid top node
        /// and the XML text.
        /// </summary>
        public class Segment : ColumnDefinitionCollection
        {
            static private readonly Hashtable Columns = new Hashtable();
            static private readonly ArrayList OrderedColumns = new ArrayList();


            /// <summary>
            /// SegmentId is a Guid that sets the eighth flag only, like ReportXml.ReportId.
            /// </summary>
            public static ColumnDefinition SegmentId = new ColumnDefinition(TableDefinitions.Segment, "SegmentId", Framework.Common.TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, true, false); //UNIQUEIDENTIFIER
            public static ColumnDefinition SegmentIdent = new ColumnDefinition(TableDefinitions.Segment, "SegmentIdent", Framework.Common.TortebexConstants.SqlParamType.VarChar, true, 64, 0, 0, false, false); //VARCHAR(64)
            public static ColumnDefinition TopNodeId = new ColumnDefinition(TableDefinitions.Segment, "TopNodeId", Framework.Common.TortebexConstants.SqlParamType.Guid, true, 0, 0, 0, false, false); //UNIQUEIDENTIFIER
            /// <summary>
            /// SegmentXml uses NText with size 0, as the other NTEXT columns in this file do.
            /// </summary>
            public static ColumnDefinition SegmentXml = new ColumnDefinition(TableDefinitions.Segment, "SegmentXml", Framework.Common.TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false); //NTEXT        

            /// <summary>
            /// Registers the four columns in declaration order.
            /// </summary>
            static Segment()
            {
                Columns["SegmentId"] = SegmentId;
                OrderedColumns.Add(SegmentId);

                Columns["SegmentIdent"] = SegmentIdent;
                OrderedColumns.Add(SegmentIdent);

                Columns["TopNodeId"] = TopNodeId;
                OrderedColumns.Add(TopNodeId);

                Columns["SegmentXml"] = SegmentXml;
                OrderedColumns.Add(SegmentXml);
            }

            #region Overridden methods

            /// <summary>
            /// Returns the shared Hashtable keyed by the four Segment column names.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the shared ordered list of the four Segment columns.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }

            #endregion
        }

        /// <summary>
        /// Column set for the EasyReport table, including its name, project, audit columns and the
        /// report XML.
        /// </summary>
        public class EasyReport : ColumnDefinitionCollection
        {
            static private readonly Hashtable Columns = new Hashtable();
            static private readonly ArrayList OrderedColumns = new ArrayList();


            /// <summary>
            /// EasyReport.ReportId is an integer flagged in both the eighth and ninth positions,
            /// whereas ReportXml.ReportId is a Guid; same-named columns in different classes stay
            /// independent.
            /// </summary>
            public static ColumnDefinition ReportId = new ColumnDefinition(TableDefinitions.EasyReport, "ReportId", Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, true); //INT
            public static ColumnDefinition ReportName = new ColumnDefinition(TableDefinitions.EasyReport, "ReportName", Framework.Common.TortebexConstants.SqlParamType.NVarChar, true, 64, 0, 0, false, false); //NVARCHAR(64)
            /// <summary>
            /// ProjectId is a VarChar of size 50, matching VARCHAR(50).
            /// </summary>
            public static ColumnDefinition ProjectId = new ColumnDefinition(TableDefinitions.EasyReport, "ProjectId", Framework.Common.TortebexConstants.SqlParamType.VarChar, true, 50, 0, 0, false, false); //VARCHAR(50)
            public static ColumnDefinition CreatedDate = new ColumnDefinition(TableDefinitions.EasyReport, "CreatedDate", Framework.Common.TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false); //DATETIME
            public static ColumnDefinition LastChanged = new ColumnDefinition(TableDefinitions.EasyReport, "LastChanged", Framework.Common.TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false); //DATETIME
            public static ColumnDefinition CreatedBy = new ColumnDefinition(TableDefinitions.EasyReport, "CreatedBy", Framework.Common.TortebexConstants.SqlParamType.VarChar, true, 100, 0, 0, false, false); //VARCHAR(100)
            /// <summary>
            /// Inside EasyReport, the simple name ReportXml resolves to this field rather than to
            /// the sibling ReportXml class, because C# finds the member of the enclosing class
            /// first; code in here that needs the class must write ColumnDefinitions.ReportXml.
            /// </summary>
            public static ColumnDefinition ReportXml = new ColumnDefinition(TableDefinitions.EasyReport, "ReportXml", Framework.Common.TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false); //NTEXT        

            /// <summary>
            /// Registers the seven columns in declaration order, from ReportId to ReportXml.
            /// </summary>
            static EasyReport()
            {
                Columns["ReportId"] = ReportId;
                OrderedColumns.Add(ReportId);

                Columns["ReportName"] = ReportName;
                OrderedColumns.Add(ReportName);

                Columns["ProjectId"] = ProjectId;
                OrderedColumns.Add(ProjectId);

                Columns["CreatedDate"] = CreatedDate;
                OrderedColumns.Add(CreatedDate);

                Columns["LastChanged"] = LastChanged;
                OrderedColumns.Add(LastChanged);

                Columns["CreatedBy"] = CreatedBy;
                OrderedColumns.Add(CreatedBy);

                // ReportXml here is the NText field declared above, so the entry keyed "ReportXml"
                // is that column definition.
                Columns["ReportXml"] = ReportXml;
                OrderedColumns.Add(ReportXml);
            }

            #region Overridden methods

            /// <summary>
            /// Returns the shared name-keyed Hashtable for EasyReport.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the shared ordered list of the seven EasyReport columns.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }

            #endregion
        }

        /// <summary>
        /// Column set for the Matrix table: an integer key, panel and name, usage tracking, the
        /// matrix XML, audit columns and a variant id.
        /// </summary>
        public class Matrix : ColumnDefinitionCollection
        {
            static private readonly Hashtable Columns = new Hashtable();
            static private readonly ArrayList OrderedColumns = new ArrayList();


            /// <summary>
            /// Database primary key
            /// </summary>
            public static ColumnDefinition MatrixId = new ColumnDefinition(TableDefinitions.Matrix, "MatrixId", Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false); //INT
            /// <summary>
            /// PanelId passes true as its fourth argument, while Name, LastJobUsed and LastUsed
            /// pass false.
            /// </summary>
            public static ColumnDefinition PanelId = new ColumnDefinition(TableDefinitions.Matrix, "PanelId", Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false); //INT
            public static ColumnDefinition Name = new ColumnDefinition(TableDefinitions.Matrix, "Name", Framework.Common.TortebexConstants.SqlParamType.NVarChar, false, 256, 0, 0, false, false); //NVARCHAR(256)
            public static ColumnDefinition LastJobUsed = new ColumnDefinition(TableDefinitions.Matrix, "LastJobUsed", Framework.Common.TortebexConstants.SqlParamType.NVarChar, false, 50, 0, 0, false, false); //NVARCHAR(50)
            public static ColumnDefinition LastUsed = new ColumnDefinition(TableDefinitions.Matrix, "LastUsed", Framework.Common.TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false); //DATETIME
            /// <summary>
            /// MatrixXml uses the Xml parameter type, matching the XML SQL type, not the NText used
            /// for the XML text columns in the other tables.
            /// </summary>
            public static ColumnDefinition MatrixXml = new ColumnDefinition(TableDefinitions.Matrix, "MatrixXml", Framework.Common.TortebexConstants.SqlParamType.Xml, true, 0, 0, 0, false, false); //XML
            public static ColumnDefinition Created = new ColumnDefinition(TableDefinitions.Matrix, "Created", Framework.Common.TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false); //DATETIME
            public static ColumnDefinition CreatedBy = new ColumnDefinition(TableDefinitions.Matrix, "CreatedBy", Framework.Common.TortebexConstants.SqlParamType.VarChar, true, 100, 0, 0, false, false); //VARCHAR(100)
            public static ColumnDefinition Modified = new ColumnDefinition(TableDefinitions.Matrix, "Modified", Framework.Common.TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false); //DATETIME
            public static ColumnDefinition ModifiedBy = new ColumnDefinition(TableDefinitions.Matrix, "ModifiedBy", Framework.Common.TortebexConstants.SqlParamType.VarChar, true, 100, 0, 0, false, false); //VARCHAR(100)
            /// <summary>
            /// VariantId has size 128 to match VARCHAR(128).
            /// </summary>
            public static ColumnDefinition VariantId = new ColumnDefinition(TableDefinitions.Matrix, "VariantId", Framework.Common.TortebexConstants.SqlParamType.VarChar, true, 128, 0, 0, false, false); //VARCHAR(128)        

            /// <summary>
            /// Registers all eleven columns in declaration order, so GetOrderedColumns lists
            /// MatrixId first and VariantId last.
            /// </summary>
            static Matrix()
            {
                Columns["MatrixId"] = MatrixId;
                OrderedColumns.Add(MatrixId);

                Columns["PanelId"] = PanelId;
                OrderedColumns.Add(PanelId);

                Columns["Name"] = Name;
                OrderedColumns.Add(Name);

                Columns["LastJobUsed"] = LastJobUsed;
                OrderedColumns.Add(LastJobUsed);

                Columns["LastUsed"] = LastUsed;
                OrderedColumns.Add(LastUsed);

                Columns["MatrixXml"] = MatrixXml;
                OrderedColumns.Add(MatrixXml);

                Columns["Created"] = Created;
                OrderedColumns.Add(Created);

                Columns["CreatedBy"] = CreatedBy;
                OrderedColumns.Add(CreatedBy);

                Columns["Modified"] = Modified;
                OrderedColumns.Add(Modified);

                Columns["ModifiedBy"] = ModifiedBy;
                OrderedColumns.Add(ModifiedBy);

                Columns["VariantId"] = VariantId;
                OrderedColumns.Add(VariantId);
            }

            #region Overridden methods

            /// <summary>
            /// Returns the shared Hashtable keyed by the eleven Matrix column names.
            /// </summary>
            public override Hashtable GetColumns()
            {
                return Columns;
            }

            /// <summary>
            /// Returns the shared ordered list of the eleven Matrix columns.
            /// </summary>
            public override ArrayList GetOrderedColumns()
            {
                return OrderedColumns;
            }

            #endregion
        }

        public partial class JobRun : ColumnDefinitionCollection
        {
            /// <summary>
            /// Unlike the other classes declared in this file, Columns and OrderedColumns are not
            /// readonly here, so any code in JobRun can replace them. They start empty from these
            /// initializers, which run before the column fields below because static initializers
            /// run in textual order.
            /// </summary>
            static private Hashtable Columns = new Hashtable();
            static private ArrayList OrderedColumns = new ArrayList();


            /// <summary>
            /// JobRunId is an integer that sets the eighth flag but not the ninth, the same pattern
            /// as MatrixId.
            /// </summary>
            public static ColumnDefinition JobRunId = new ColumnDefinition(TableDefinitions.JobRun, "JobRunId", Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, true, false); //INT
            public static ColumnDefinition JobId = new ColumnDefinition(TableDefinitions.JobRun, "JobId", Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false); //INT
            /// <summary>
            /// OutGoXml and JobXmlSnapshot are NText columns with size 0 and the fourth argument
            /// set to true.
            /// </summary>
            public static ColumnDefinition OutGoXml = new ColumnDefinition(TableDefinitions.JobRun, "OutGoXml", Framework.Common.TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false); //NTEXT
            public static ColumnDefinition Status = new ColumnDefinition(TableDefinitions.JobRun, "Status", Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false); //INT
            public static ColumnDefinition Created = new ColumnDefinition(TableDefinitions.JobRun, "Created", Framework.Common.TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false); //DATETIME
            public static ColumnDefinition CreatedBy = new ColumnDefinition(TableDefinitions.JobRun, "CreatedBy", Framework.Common.TortebexConstants.SqlParamType.VarChar, true, 100, 0, 0, false, false); //VARCHAR(100)
            public static ColumnDefinition Modified = new ColumnDefinition(TableDefinitions.JobRun, "Modified", Framework.Common.TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false); //DATETIME
            public static ColumnDefinition ModifiedBy = new ColumnDefinition(TableDefinitions.JobRun, "ModifiedBy", Framework.Common.TortebexConstants.SqlParamType.VarChar, false, 100, 0, 0, false, false); //VARCHAR(100)
            public static ColumnDefinition RunNumber = new ColumnDefinition(TableDefinitions.JobRun, "RunNumber", Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false); //INT
            public static ColumnDefinition PostedDate = new ColumnDefinition(TableDefinitions.JobRun, "PostedDate", Framework.Common.TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false); //DATETIME
            public static ColumnDefinition UploadedDate = new ColumnDefinition(TableDefinitions.JobRun, "UploadedDate", Framework.Common.TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false); //DATETIME
            public static ColumnDefinition MailDate = new ColumnDefinition(TableDefinitions.JobRun, "MailDate", Framework.Common.TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false); //DATETIME
            public static ColumnDefinition Size = new ColumnDefinition(TableDefinitions.JobRun, "Size", Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false); //INT
            /// <summary>
            /// The bit columns use the Bool parameter type; DisregardDateElimination passes false
            /// as its fourth argument, while IsPosted passes true.
            /// </summary>
            public static ColumnDefinition DisregardDateElimination = new ColumnDefinition(TableDefinitions.JobRun, "DisregardDateElimination", Framework.Common.TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false); //BIT
            public static ColumnDefinition IsPosted = new ColumnDefinition(TableDefinitions.JobRun, "IsPosted", Framework.Common.TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false); //BIT
            public static ColumnDefinition JobXmlSnapshot = new ColumnDefinition(TableDefinitions.JobRun, "JobXmlSnapshot", Framework.Common.TortebexConstants.SqlParamType.NText, true, 0, 0, 0, false, false); //NTEXT
            public static ColumnDefinition ProjectNumber = new ColumnDefinition(TableDefinitions.JobRun, "ProjectNumber", Framework.Common.TortebexConstants.SqlParamType.NVarChar, false, 64, 0, 0, false, false); //NVARCHAR(64)
            public static ColumnDefinition UpdateCompletesRuleSetId = new ColumnDefinition(TableDefinitions.JobRun, "UpdateCompletesRuleSetId", Framework.Common.TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false); //INT
            public static ColumnDefinition UpdateNonResponderDate = new ColumnDefinition(TableDefinitions.JobRun, "UpdateNonResponderDate", Framework.Common.TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false); //DATETIME
            public static ColumnDefinition UpdateNonResponderRuleSetId = new ColumnDefinition(TableDefinitions.JobRun, "UpdateNonResponderRuleSetId", Framework.Common.TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false); //INT
            public static ColumnDefinition UpdateNonResponderPerformed = new ColumnDefinition(TableDefinitions.JobRun, "UpdateNonResponderPerformed", Framework.Common.TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false); //BIT
            public static ColumnDefinition CloseDate = new ColumnDefinition(TableDefinitions.JobRun, "CloseDate", Framework.Common.TortebexConstants.SqlParamType.Datetime, false, 0, 0, 0, false, false); //DATETIME
            public static ColumnDefinition ClosingRuleSetId = new ColumnDefinition(TableDefinitions.JobRun, "ClosingRuleSetId", Framework.Common.TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false); //INT
            public static ColumnDefinition TestLinkAppended = new ColumnDefinition(TableDefinitions.JobRun, "TestLinkAppended", Framework.Common.TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false); //BIT
            /// <summary>
            /// ProjectName has size 512 to match NVARCHAR(512).
            /// </summary>
            public static ColumnDefinition ProjectName = new ColumnDefinition(TableDefinitions.JobRun, "ProjectName", Framework.Common.TortebexConstants.SqlParamType.NVarChar, false, 512, 0, 0, false, false); //NVARCHAR(512)
            public static ColumnDefinition SampleUploaded = new ColumnDefinition(TableDefinitions.JobRun, "SampleUploaded", Framework.Common.TortebexConstants.SqlParamType.Bool, false, 0, 0, 0, false, false); //BIT
            public static ColumnDefinition StatusDeclineComment = new ColumnDefinition(TableDefinitions.JobRun, "StatusDeclineComment", Framework.Common.TortebexConstants.SqlParamType.NVarChar, false, 256, 0, 0, false, false); //NVARCHAR(256)
            public static ColumnDefinition SurveyOwnerEmail = new ColumnDefinition(TableDefinitions.JobRun, "SurveyOwnerEmail", Framework.Common.TortebexConstants.SqlParamType.NVarChar, false, 256, 0, 0, false, false); //NVARCHAR(256)
            public static ColumnDefinition ActualReturn = new ColumnDefinition(TableDefinitions.JobRun, "ActualReturn", Framework.Common.TortebexConstants.SqlParamType.Integer, true, 0, 0, 0, false, false); //INT
            public static ColumnDefinition ActualReturnLastUpdated = new ColumnDefinition(TableDefinitions.JobRun, "ActualReturnLastUpdated", Framework.Common.TortebexConstants.SqlParamType.Datetime, true, 0, 0, 0, false, false); //DATETIME
            public static ColumnDefinition AugmentOfJobRunId = new ColumnDefinition(TableDefinitions.JobRun, "AugmentOfJobRunId", Framework.Common.TortebexConstants.SqlParamType.Integer, false, 0, 0, 0, false, false); //INT
            /// <summary>
            /// Version uses the Decimal parameter type with size and both further numbers at 0, the
            /// same zeros every other column here passes.
            /// </summary>
            public static ColumnDefinition Version = new ColumnDefinition(TableDefinitions.JobRun, "Version", Framework.Common.TortebexConstants.SqlParamType.Decimal, false, 0, 0, 0, false, false); //DECIMAL
            public static ColumnDefinition HasExternalSurveyLinks = new ColumnDefinition(TableDefinitions.JobRun, "HasExternalSurveyLinks", Framework.Common.TortebexConstants.SqlParamType.Bool, true, 0, 0, 0, false, false); //bit
            /// <summary>
            /// TaskInstanceId passes size 2000 for its nvarchar column, the largest size given in
            /// this file.
            /// </summary>
            public static ColumnDefinition TaskInstanceId = new ColumnDefinition(TableDefinitions.JobRun, "TaskInstanceId", Framework.Common.TortebexConstants.SqlParamType.NVarChar, false, 2000, 0, 0, false, false); //nvarchar       
        }
    }
}
