/*
 * Lets an object hand back its underlying IExprObj through a read-only property.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public interface IExprObjProxy
    {
        IExprObj ExprObj { get; }
    }
}
