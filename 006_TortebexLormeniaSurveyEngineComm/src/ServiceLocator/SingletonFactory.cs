/*
 * Caches the first non-null result of Function and returns it afterwards. A null result is not
 * kept, so the delegate runs again.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator
{
  public class SingletonFactory : LocatorFactory
  {
    private object _instance;

    public SingletonFactory(System.Func<object> function)
    {
      Function = function;
    }

    public override object CreateObject()
    {
      return _instance ?? (_instance = Function());
    }
  }
}
