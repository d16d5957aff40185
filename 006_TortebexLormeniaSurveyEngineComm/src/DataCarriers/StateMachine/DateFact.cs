/*
 * A LogicalFact subtype with no data of its own beyond its type.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Serializable]
    public class DateFact : LogicalFact
    {
        public DateFact() { }
    }
}
