/*
 * Looks up exception message text by id from the "ExceptionMsg" resources, passing this type and
 * any format arguments to ResourceReader.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.Resources
{
  using System;
  using Framework.Common.Resources;

  /// <seealso cref="IExceptionsResourceReader" />
#pragma warning disable 612
  public class ExceptionResourceReader : IExceptionsResourceReader
#pragma warning restore 612
  {
    private readonly string baseName = "ExceptionMsg";
    private readonly Type resourceReader = typeof (ExceptionResourceReader);

    public string GetResourceText(string messageId, params object[] args)
    {
      return ResourceReader.GetResourceText(messageId, resourceReader, baseName, args);
    }

    public static string GetExceptionText(string messageId, params object[] args)
    {
      // This static shortcut builds a new reader on each call; the reader holds only two fixed
      // fields.
      return new ExceptionResourceReader().GetResourceText(messageId, args);
    }
  }
}
