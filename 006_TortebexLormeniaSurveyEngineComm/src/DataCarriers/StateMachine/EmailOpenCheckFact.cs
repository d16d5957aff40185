/*
 * A LogicalFact subtype that carries no data; only its type distinguishes it.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public class EmailOpenCheckFact : LogicalFact
    {
        public EmailOpenCheckFact() { }
    }
}
