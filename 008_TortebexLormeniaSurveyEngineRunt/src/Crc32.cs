namespace Tortebex.Lormenia.SurveyEngine.Runtime
{
}
