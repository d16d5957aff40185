namespace Tortebex.Lormenia.SurveyEngine.Common.Validation
{
  /// <summary>
  /// Class that encapsulate text substitution.
  /// </summary>
  public class TextSubstitution
  {
    // Constants representing separate keys for substitutions
    /// <summary>MAX_SIZE</summary>
    public const string MAX_SIZE = "^MAX_SIZE^";
    /// <summary>EQUAL_ITEMS</summary>
    public const string EQUAL_ITEMS = "^EQUAL_ITEMS^";
    /// <summary>MIN_ITEMS</summary>
    public const string MIN_ITEMS = "^MIN_ITEMS^";
    /// <summary>MAX_ITEMS</summary>
    public const string MAX_ITEMS = "^MAX_ITEMS^";
    /// <summary>EQUAL_SUM</summary>
    public const string EQUAL_SUM = "^EQUAL_SUM^";
    /// <summary>MIN_SUM</summary>
    public const string MIN_SUM = "^MIN_SUM^";
    /// <summary>MAX_SUM</summary>
    public const string MAX_SUM = "^MAX_SUM^";
    /// <summary>RANK_MIN</summary>
    public const string RANK_MIN = "^RANK_MIN^";
    /// <summary>RANK_MAX</summary>
    public const string RANK_MAX = "^RANK_MAX^";

    /// <summary>Text substitution constructor</summary>
    public TextSubstitution(string label, string value)
    {
      // The int? and double? overloads pass value.ToString(). A missing value becomes an empty
      // string rather than null, and a double is formatted with the current culture.
      this.Label = label;
      this.Value = value;
    }

    /// <summary>Text substitution constructor</summary>
    public TextSubstitution(string label, int? value) : this(label, value.ToString())
    {
    }


    /// <summary>Text substitution constructor</summary>
    public TextSubstitution(string label, double? value) : this(label, value.ToString())
    {
    }

    /// <summary>
    /// Substitution label
    /// </summary>
    public string Label { get; set; }

    /// <summary>
    /// Substitution value
    /// </summary>
    public string Value { get; set; }
  }

}
