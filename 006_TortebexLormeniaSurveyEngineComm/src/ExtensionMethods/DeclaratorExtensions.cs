/*
 * Tests single flags in a declarator's Specifiers bit set. Each method masks one DeclSpecifiers
 * value and returns true when that bit is present, whatever other bits are also set, so one
 * declarator can answer true to several of these checks.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.ExtensionMethods
{
    public static class DeclaratorExtensions
    {
        public static bool IsExclusive(this Declarator decl)
        {
            // Example: with Specifiers holding EXCLUSIVE combined with CODED, both IsExclusive and
            // IsCoded return true.
            return ((decl.Specifiers & DeclSpecifiers.EXCLUSIVE) != 0);
        }

        public static bool IsCoded(this Declarator decl)
        {
            return ((decl.Specifiers & DeclSpecifiers.CODED) != 0);
        }

        public static bool IsNumeric(this Declarator decl)
        {
            return ((decl.Specifiers & DeclSpecifiers.NUMERIC) != 0);
        }

        public static bool IsOpen(this Declarator decl)
        {
            return ((decl.Specifiers & DeclSpecifiers.OPEN) != 0);
        }

        public static bool IsDichotomy(this Declarator decl)
        {
            return ((decl.Specifiers & DeclSpecifiers.DICHOTOMY) != 0);
        }

        public static bool IsOpenDate(this Declarator decl)
        {
            return ((decl.Specifiers & DeclSpecifiers.OPEN_DATE) != 0);
        }

        public static bool IsExpandable(this Declarator decl)
        {
            return ((decl.Specifiers & DeclSpecifiers.EXPANDABLE) != 0);
        }

        public static bool IsSearchable(this Declarator decl)
        {
            return ((decl.Specifiers & DeclSpecifiers.SEARCHABLE) != 0);
        }

        public static bool IsOther(this Declarator decl)
        {
            return ((decl.Specifiers & DeclSpecifiers.OTHER) != 0);
        }

        public static bool IsRanking(this Declarator decl)
        {
            // Ranking is detected through the ORDERED flag; no flag named for ranking is checked.
            return ((decl.Specifiers & DeclSpecifiers.ORDERED) != 0);
        }

        public static bool IsCaptureOrder(this Declarator decl)
        {
            return ((decl.Specifiers & DeclSpecifiers.CAPTUREORDER) != 0);
        }

        public static bool IsImageUpload(this Declarator decl)
        {
            // Image upload is detected through the OPEN_PHOTO flag.
            return ((decl.Specifiers & DeclSpecifiers.OPEN_PHOTO) != 0);
        }
    }
}
