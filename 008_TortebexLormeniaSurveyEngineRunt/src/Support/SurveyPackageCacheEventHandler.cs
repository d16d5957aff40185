/*
 * Delegate for events that pass a sender and a SurveyPackageCacheEventArgs.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
    public delegate void SurveyPackageCacheEventHandler(object sender, SurveyPackageCacheEventArgs e);
}
