/*
 * Single-method contract for logging a caught Exception instance.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.Interfaces
{
  public interface IExceptionLogger
  {
    void LogException(Exception ex);
  }
}
