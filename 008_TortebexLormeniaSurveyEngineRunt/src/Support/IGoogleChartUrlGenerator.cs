/*
 * Separates producing a result, through Generate, from reading it as a string, through Output.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
    internal interface IGoogleChartUrlGenerator
    {
        void Generate();
        string Output();
    }
}
