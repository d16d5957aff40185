
/*
 * Keeps one instance per call context. The first request runs Function and stores the result under
 * "locator" plus the item key, and later requests reuse it.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator
{
  public class CallContextFactory : LocatorFactory
  {
    private readonly Item _item;

    public CallContextFactory(System.Func<object> function, Item item)
    {
      _item = item;
      Function = function;
    }

    public override object CreateObject()
    {
      string contextKey = "locator" + _item.Key;
      object value = ContextDataProvider.Current.GetData<object>(contextKey);

      // Null counts as missing, so a delegate that returns null runs again on every request.
      if (value != null)
      {
        return value;
      }

      value = Function();
      ContextDataProvider.Current.SetData(contextKey, value);

      return value;
    }
  }
}
