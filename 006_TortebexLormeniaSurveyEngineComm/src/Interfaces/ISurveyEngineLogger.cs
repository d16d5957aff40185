/*
 * Logs an info message with optional string key-value data, which defaults to null.
 */
using System.Collections.Generic;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
  public interface ISurveyEngineLogger
  {
    void LogInfo(string message, IDictionary<string, string> data = null);
  }
}
