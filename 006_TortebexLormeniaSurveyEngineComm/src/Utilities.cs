namespace Tortebex.Lormenia.SurveyEngine.Common
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.Text.RegularExpressions;

  public static partial class Utilities
  {
    public const string UserCodeVersionPrefix = "10.5.2520.";

    /// <summary>
    /// Processes tag name value based on it's content.
    /// </summary>
    /// <param name="tagName">Tag name that need to be processed.</param>
    /// <param name="defaultName">Default treatment if not more specific cases found.</param>
    /// <returns>Processed name.</returns>
    public static string ToTagNameString(string tagName, string defaultName)
    {
      // Null, blank, or "default" after trimming all give defaultName. The match is
      // case-sensitive, so "Default" is kept. For example, " Main " gives "Main".
      tagName = tagName?.Trim();

      return string.IsNullOrEmpty(tagName)
        ? defaultName
        : tagName == "default"
          ? defaultName
          : tagName;
    }

    /// <summary>
    /// Build a regualr expression from a single filter
    /// </summary>
    public static Regex CreateFilterExpression(string filter) =>
        CreateFilterExpression(filter, false);

    /// <summary>
    /// Build a regular expression from a filter, with specified case sensitivity
    /// </summary>
    public static Regex CreateFilterExpression(string filter, bool caseSensitive)
    {
      // The leading "^" makes the filter match only at a start. With Multiline set, that means the
      // start of any line.
      return new Regex("^" + EscapeFilterExpression(filter), GetOptions(caseSensitive));
    }

    /// <summary>
    /// Build a regular expression from a set of filters
    /// </summary>
    public static Regex CreateFilterExpression(List<string> filters) =>
        CreateFilterExpression(filters, false);

    /// <summary>
    /// Build a regular expression from a set of filters, with specified case sensitivity
    /// </summary>
    public static Regex CreateFilterExpression(List<string> filters, bool caseSensitive)
    {
      try {
        List<string> escapedFilters = new List<string>(filters.Count);
        filters.ForEach(filter => { escapedFilters.Add(EscapeFilterExpression(filter)); });

        // Each filter gets its own anchor, so ["a","b"] becomes "^a|^b".
        return new Regex("^" + string.Join("|^", escapedFilters.ToArray()), GetOptions(caseSensitive));
      } catch (Exception) {
        // If escaping or building fails, only the first filter is used, and it is not escaped.
        return new Regex("^" + filters[0], GetOptions(caseSensitive));
      }
    }

    private static RegexOptions GetOptions(bool caseSensitive)
    {
      // Compiled is always set, so each built expression pays a one-time compile cost in exchange
      // for faster matching.
      RegexOptions options = RegexOptions.Compiled | RegexOptions.Multiline;

      if (!caseSensitive)
        options |= RegexOptions.IgnoreCase;

      return options;
    }

    private static string EscapeFilterExpression(string filter) => Regex.Escape(filter);

    /// <summary>
    /// Makes a shallow copy: keys and values are the same objects as in the source. With a
    /// comparer, source keys that compare equal under it collide, and Add then throws.
    /// </summary>
    public static Hashtable CloneHashtable(Hashtable hashtable, IEqualityComparer comparer = null)
    {
      Hashtable clonedHashtable;
      if (comparer is null)
      {
        clonedHashtable = new Hashtable();
      }
      else
      {
        clonedHashtable = new Hashtable(comparer);
      }
      foreach (object key in hashtable.Keys)
        clonedHashtable.Add(key, hashtable[key]);
      return clonedHashtable;
    }
  }
}
