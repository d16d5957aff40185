namespace Tortebex.Lormenia.SurveyEngine.Common
{
    /// <summary>
    /// Enumerates the different renderer types.
    ///
    /// The integers list represents ids set by RDG design, so be sure this
    /// is not modified when considering renderers. Each type requires
    /// a corresponding renderer in RDG runtime, so for each renderer type
    /// added here, an RDG counterpart must be created.
    /// </summary>
    public enum RendererType
    {
        /// <summary>
        /// These ids are stored and matched by value; never renumber or reuse one. Add new types
        /// with the next free number.
        /// </summary>
        Web = 0,
        WebLegacy = 1,
        Model = 2,
        Inline = 3,
        Wai = 4,
        Rdg = 5,
        RdgLegacy = 6,
        Flex = 7,
        Dynamic = 8,
        Responsive = 9,

        LOE,

        TOAST,

        Web4
    }
}
