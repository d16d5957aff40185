/*
 * Base for the locator factories, holding the delegate their CreateObject calls.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator
{
  public abstract class LocatorFactory 
  {
    public System.Func<object> Function { get; set; }

    public abstract object CreateObject();
  }
}
