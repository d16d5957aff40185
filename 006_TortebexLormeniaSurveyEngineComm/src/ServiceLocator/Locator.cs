namespace Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator
{
  using System.Collections;
  using Exceptions;

  public static class Locator
  {
    /// <summary>
    /// The synchronized wrapper serializes writes. Hashtable already allows reads to run alongside
    /// a single writer.
    /// </summary>
    private static readonly Hashtable Items = Hashtable.Synchronized(new Hashtable());

    /// <summary>
    /// Register an instance in the ioc kernel. The instance can be resolved using the service locator
    /// </summary>
    /// <param name="function">the delegate to build the instance</param>
    /// <param name="name">When there are more than one registration, give it a name in order to make possible to resolve the instance</param>
    /// <typeparam name="T">The type of the instance that should be registered</typeparam>
    public static ItemSettings Register<T>(
      System.Func<T> function,
      string name = "")
    {
      // Registering again under the same type and name replaces the earlier item, along with its
      // lifetime setting.
      var key = GetKey<T>(name);
      // Wraps Func<T> as Func<object> so that items of any type can share one table.
      Item item = new Item(() => function(), key);

      Items[key] = item;

      return new ItemSettings(item);
    }

    /// <summary>
    /// Get the internal item without resolving a service instance.
    /// </summary>
    /// <typeparam name="T">The type of the instance that should be resolved</typeparam>
    /// <returns>A predefined item from the service locator</returns>
    public static Item GetInternalItem<T>(string name = "")
    {
      string key = GetKey<T>(name);

      return Items[key] as Item;
    }

    /// <summary>
    /// Replaces a previously registered item.
    /// </summary>
    /// <param name="item">New settings</param>
    /// <typeparam name="T">The type of the instance that should be resolved</typeparam>
    public static void SetInternalItem<T>(Item item, string name = "")
    {
      string key = GetKey<T>(name);

      // Overwrites or adds with no type check. GetService casts the result to T, which throws if
      // the item builds a different type.
      Items[key] = item;
    }

    private static string GetKey<T>(string name)
    {
      // For example, GetKey<Foo>("") gives Foo's assembly-qualified name followed by "_". The same
      // type under another name is a separate entry.
      return $"{typeof(T).AssemblyQualifiedName}_{name}";
    }

    /// <summary>
    /// Resolve an instance from the ioc kernel
    /// </summary>
    /// <param name="name">When there are more than one registration, give it a name in order to make possible to resolve the instance</param>
    /// <typeparam name="T">The type of the instance that should be resolved</typeparam>
    /// <returns>An instance of the requested type</returns>
    /// <exception cref="SurveyEngineException">Thrown if no service with given type was registered in the ioc kernel</exception>
    public static T GetService<T>(string name = "")
    {
      var key = GetKey<T>(name);

      var item = Items[key] as Item;

      if (item != null)
      {
        return (T) item.CreateObject();
      }

      // This is also thrown for a type that was registered only under a different name.
      throw new SurveyEngineException($"No service with type {typeof(T).Name} was registered.");
    }

    public static void Clear()
    {
      // Drops every registration, including singletons held in item factories.
      Items.Clear();
    }
  }
}
