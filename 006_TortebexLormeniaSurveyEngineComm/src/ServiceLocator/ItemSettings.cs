namespace Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator
{
  public class ItemSettings
  {
    private readonly Item _item;

    public ItemSettings(Item item)
    {
      _item = item;
    }

    /// <summary>
    /// Using singleton for all user sessions
    /// </summary>
    public void UseSingleton()
    {
      // Reuses the current Function. Switching lifetime again drops any instance the previous
      // factory held.
      _item.Factory = new SingletonFactory(_item.Factory.Function);
    }
      
    /// <summary>
    /// Using singleton for current user session
    /// </summary>
    public void UseCallContext()
    {
      // The item is passed in so the factory can build its context key from Item.Key.
      _item.Factory = new CallContextFactory(_item.Factory.Function, _item);
    }
  }
}
