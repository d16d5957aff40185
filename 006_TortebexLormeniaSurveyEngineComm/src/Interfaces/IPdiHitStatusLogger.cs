/*
 * Logs the state held by a PdiHitStatusMonitor object.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
  public interface IPdiHitStatusLogger
  {
    void Log(PdiHitStatusMonitor monitor);
  }
}
