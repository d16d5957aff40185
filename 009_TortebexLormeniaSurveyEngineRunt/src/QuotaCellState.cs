/*
 * Three states of a quota cell, one open and two closed; Opened is 0, the default value.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
    internal enum QuotaCellState
    {
        Opened = 0,
        PessimisticallyClosed,
        OptimisticallyClosed
    }
}
