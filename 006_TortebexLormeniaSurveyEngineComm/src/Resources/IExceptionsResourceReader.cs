namespace Tortebex.Lormenia.SurveyEngine.Common.Resources
{
  /// <summary>
  /// Reads the text of an exception message by its id.
  /// </summary>
  [System.Obsolete]
  public interface IExceptionsResourceReader
  {
    string GetResourceText(string messageId, params object[] args);
  }
}
