/*
 * Abstract base for facts with no members; the protected constructor lets only subclasses be
 * created.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public abstract class Fact
    {
        protected Fact() { }
    }
}
