namespace Tortebex.Framework.RDataAccess
{
    /// <summary>
    /// The Lormenia databases; each name is the database's name.
    /// </summary>
    public enum LormeniaDatabases
    {
        confirm,
        confirm_admin,
        confirmlog,
        authentication,
        resources,
        survey,
        custom_tables_design,
        custom_tables_runtime,
        witemplates,
        PanelManagement,
        LormeniaCache,
        FileStorage,
        DocumentStore,
        NodeStore,
        LormeniaSearch,
        action_management,
        LormeniaUrls
    }
}
