/*
 * Holds a locator key and a replaceable factory that starts as DefaultFactory. CreateObject uses
 * whichever factory is set at call time.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator
{
  public class Item
  {
    private readonly string _key;

    public Item(System.Func<object> function, string key)
    {
      _key = key;
      Factory = new DefaultFactory(function);
    }

    public LocatorFactory Factory { get; set; }

    public string Key => _key;

    public object CreateObject()
    {
      return Factory.CreateObject();
    }
  }
}
