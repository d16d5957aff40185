/*
 * Lists three contexts for a procedure block call; Normal is the zero, default value.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
    public enum ProcedureBlockCallContext
    {
        Normal,
        Dynamic,
        ClosedLoop
    }
}
