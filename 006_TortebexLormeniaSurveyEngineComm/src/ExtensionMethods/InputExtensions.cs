/*
 * Treats an input as disabled when either the input itself or its declarator is flagged disabled.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Common.ExtensionMethods
{
    public static class InputExtensions
    {
        public static bool IsDisabled(this Input input)
        {
            return input.Disabled || input.Decl.Disabled;
        }
    }
}
