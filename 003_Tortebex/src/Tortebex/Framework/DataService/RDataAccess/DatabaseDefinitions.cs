/*
 * Holds ready-made database definitions as static fields, so callers can name a database by field
 * instead of building a DatabaseDefinition. Each field is built from the LormeniaDatabases member
 * whose name it shares, when the type's static fields are initialized.
 */
using Tortebex.Framework.Common;
using Tortebex.Framework.RDataAccess;

namespace Tortebex.Framework.DataService.RDataAccess
{
    /// <summary>
    /// One shared DatabaseDefinition per LormeniaDatabases value. The struct only groups the static
    /// fields. The fields are not readonly, so reassigning one changes it for every caller.
    /// </summary>
    public struct DatabaseDefinitions
    {
        /// <summary>
        /// Field names, including their mixed casing, follow the LormeniaDatabases member names
        /// exactly, so a field has the same name as its enum value.
        /// </summary>
        public static DatabaseDefinition confirm = new DatabaseDefinition(LormeniaDatabases.confirm);
        public static DatabaseDefinition confirm_admin = new DatabaseDefinition(LormeniaDatabases.confirm_admin);
        public static DatabaseDefinition confirmlog = new DatabaseDefinition(LormeniaDatabases.confirmlog);
        public static DatabaseDefinition authentication = new DatabaseDefinition(LormeniaDatabases.authentication);
        public static DatabaseDefinition resources = new DatabaseDefinition(LormeniaDatabases.resources);
        /// <summary>
        /// ColumnDefinition.GetPrefixedFieldWithDB treats a database whose Name is "survey"
        /// specially and leaves the database out of the prefix.
        /// </summary>
        public static DatabaseDefinition survey = new DatabaseDefinition(LormeniaDatabases.survey);
        public static DatabaseDefinition custom_tables_design = new DatabaseDefinition(LormeniaDatabases.custom_tables_design);
        public static DatabaseDefinition custom_tables_runtime = new DatabaseDefinition(LormeniaDatabases.custom_tables_runtime);
        public static DatabaseDefinition witemplates = new DatabaseDefinition(LormeniaDatabases.witemplates);
        public static DatabaseDefinition PanelManagement = new DatabaseDefinition(LormeniaDatabases.PanelManagement);
        public static DatabaseDefinition LormeniaCache = new DatabaseDefinition(LormeniaDatabases.LormeniaCache);
        public static DatabaseDefinition FileStorage = new DatabaseDefinition(LormeniaDatabases.FileStorage);
        public static DatabaseDefinition DocumentStore = new DatabaseDefinition(LormeniaDatabases.DocumentStore);
        public static DatabaseDefinition NodeStore = new DatabaseDefinition(LormeniaDatabases.NodeStore);
        public static DatabaseDefinition LormeniaSearch = new DatabaseDefinition(LormeniaDatabases.LormeniaSearch);
        public static DatabaseDefinition action_management = new DatabaseDefinition(LormeniaDatabases.action_management);
        public static DatabaseDefinition LormeniaUrls = new DatabaseDefinition(LormeniaDatabases.LormeniaUrls);
    }
}
