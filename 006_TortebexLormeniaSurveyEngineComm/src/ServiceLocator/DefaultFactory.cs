/*
 * Runs Function on every request, so each resolve gets a fresh result.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator
{
  public class DefaultFactory : LocatorFactory
  {
    public DefaultFactory(System.Func<object> function)
    {
      Function = function;
    }

    public override object CreateObject()
    {
      return Function();
    }
  }
}
