using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.ExtensionMethods
{
    /// <summary>
    /// Reads single-bit flags from a declarator's specifier mask. Each check tests one bit, so any
    /// number of flags can be set together.
    /// </summary>
    public static class DeclaratorExtensions
    {
        /// <summary>
        /// Bit value 256.
        /// </summary>
        public static bool IsExclusive(this Declarator decl)
        {
            return ((decl.Specifiers & 256) != 0);
        }

        public static bool IsCoded(this Declarator decl)
        {
            return ((decl.Specifiers & 1) != 0);
        }

        public static bool IsNumeric(this Declarator decl)
        {
            return ((decl.Specifiers & 8) != 0);
        }

        /// <summary>
        /// Bit value 4, separate from the open-date bit 512, so a date field can report open,
        /// open-date or both.
        /// </summary>
        public static bool IsOpen(this Declarator decl)
        {
            return ((decl.Specifiers & 4) != 0);
        }

        public static bool IsDichotomy(this Declarator decl)
        {
            return ((decl.Specifiers & 2) != 0);
        }

        public static bool IsOpenDate(this Declarator decl)
        {
            return ((decl.Specifiers & 512) != 0);
        }

        public static bool IsExpandable(this Declarator decl)
        {
            // Bit value 1024.
            return ((decl.Specifiers & 1024) != 0);
        }

        public static bool IsSearchable(this Declarator decl)
        {
            return ((decl.Specifiers & 16384) != 0);
        }

        public static bool IsOther(this Declarator decl)
        {
            // Bit value 65536.
            return ((decl.Specifiers & 65536) != 0);
        }

        public static bool IsRanking(this Declarator decl)
        {
            return ((decl.Specifiers & 128) != 0);
        }

        public static bool IsCaptureOrder(this Declarator decl)
        {
            return ((decl.Specifiers & 4096) != 0);
        }

        public static bool IsImageUpload(this Declarator decl)
        {
            // Bit value 524288, the highest bit checked here.
            return ((decl.Specifiers & 524288) != 0);
        }
    }
}
