/*
 * Collects the client validation rules for one question through a fluent chain. Each Validate
 * method checks the validation settings or the view model, may append one or more rules with a
 * localized message, and returns the same builder. Build then hands back the rules in the order
 * they were appended. Messages are tied to the language id and resource reader given to the
 * constructor, and placeholders such as "^MAX_ITEMS^" are filled through text substitutions.
 */
using System.Collections.Generic;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Validation;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Validation
{
  public class ValidationBuilder
  {
    private readonly int _languageId;
    private readonly ValidationSettings _settings;
    private readonly IResourceMessageReader _resourceReader;
    /// <summary>
    /// This is the single list that every Validate call appends to and that Build returns.
    /// </summary>
    private readonly List<ValidationViewModel> _validationRules = new List<ValidationViewModel>();

    public ValidationBuilder(int languageId, ValidationSettings settings, IResourceMessageReader resourceReader)
    {
      _languageId = languageId;
      _settings = settings;
      _resourceReader = resourceReader;
    }

    private void AddValidation(ValidationType type, string messageId, bool validateOnBackwardNavigation = false, params TextSubstitution[] substitutions)
    {
      // Each rule gets its own ResourceMessage built from the message id and substitutions, so
      // placeholder values stay fixed per rule.
      var resourceMessage = new ResourceMessage(_languageId, _resourceReader, messageId, substitutions);
      _validationRules.Add(new ValidationViewModel(type, resourceMessage, validateOnBackwardNavigation));
    }

    public List<ValidationViewModel> Build()
    {
      // This returns the internal list itself, not a copy, so any later Validate call on the same
      // builder also changes the returned list.
      return _validationRules;
    }

    public ValidationBuilder ValidateRequired(QuestionViewModel model)
    {
      if (_settings.ValidateRequired && model.Required)
      {
        AddValidation(ValidationType.Required, "WI_REQUIRED_11");
      }
      return this;
    }

    public ValidationBuilder ValidateInputRequired(QuestionViewModel model)
    {
      if (_settings.ValidateRequired && model.Required)
      {
        // This is the same condition as ValidateRequired, but it uses the open-input required
        // message.
        AddValidation(ValidationType.Required, "WI_OPEN_REQUIRED_11");
      }
      return this;
    }

    public ValidationBuilder ValidateOther(Grid3DViewModel model)
    {
      // The grid-level check adds at most one rule, even when several sub-questions have an
      // "other" answer.
      if (_settings.ValidateOther && model.Questions.Any(x => HasOther(x.Answers)))
      {
        AddValidation(ValidationType.OtherRequired, "WI_OTHER_REQUIRED");
      }
      return this;
    }

    public ValidationBuilder ValidateOther(IAnswerListViewModel model)
    {
      // An "other" answer adds two rules: one requiring the other text, and one requiring the
      // question when other text is given.
      if (_settings.ValidateOther && HasOther(model.Answers))
      {
        AddValidation(ValidationType.OtherRequired, "WI_OTHER_REQUIRED");
        AddValidation(ValidationType.RequiredIfOtherSpecified, "WI_REQUIRED_11");
      }
      return this;
    }

    private bool HasOther(IEnumerable<AnswerViewModel> model)
    {
      return model.Any(x => x.Other != null);
    }

    public ValidationBuilder ValidateMaxLength(IMaxLengthViewModel model)
    {
      if (model.MaxLength != null)
      {
        // The length rule is added only when a limit exists, and it is also checked on backward
        // navigation; the limit fills ^MAX_SIZE^.
        AddValidation(ValidationType.MaxLength, "WI_TOO_LONG_11", true, new TextSubstitution("^MAX_SIZE^", model.MaxLength.Value));
      }
      return this;
    }

    public ValidationBuilder ValidateDate()
    {
      AddValidation(ValidationType.Date, "WI_DATE_ERROR_11", true);
      return this;
    }

    public ValidationBuilder ValidateMultiCount(IMultiCountViewModel model)
    {
      // At most one count rule is added, chosen in this order: Equal, both Min and Max, Min only,
      // Max only. A bound of 1 picks the singular message. For example, Min 2 with Max 5 gives the
      // MINMAX message with 2 and 5; Min 1 alone gives the MIN_1 message.
      if (model.MultiCount.Equal.HasValue)
        AddValidation(ValidationType.MultiCount, model.MultiCount.Equal == 1 ? "WI_CTRL_ITEMS_SELECTED_EQUAL_1" : "WI_CTRL_ITEMS_SELECTED_EQUAL", false, new TextSubstitution("^EQUAL_ITEMS^", model.MultiCount.Equal.Value));
      else if (model.MultiCount.Min.HasValue && model.MultiCount.Max.HasValue)
        AddValidation(ValidationType.MultiCount, "WI_CTRL_ITEMS_SELECTED_MINMAX", false, new TextSubstitution("^MIN_ITEMS^", model.MultiCount.Min), new TextSubstitution("^MAX_ITEMS^", model.MultiCount.Max));
      else if (model.MultiCount.Min.HasValue)
        AddValidation(ValidationType.MultiCount, model.MultiCount.Min == 1 ? "WI_CTRL_ITEMS_SELECTED_MIN_1" : "WI_CTRL_ITEMS_SELECTED_MIN", false, new TextSubstitution("^MIN_ITEMS^", model.MultiCount.Min));
      else if (model.MultiCount.Max.HasValue)
        AddValidation(ValidationType.MultiCount, model.MultiCount.Max == 1 ? "WI_CTRL_ITEMS_SELECTED_MAX_1" : "WI_CTRL_ITEMS_SELECTED_MAX", false, new TextSubstitution("^MAX_ITEMS^", model.MultiCount.Max));

      return this;
    }

    public ValidationBuilder ValidateNumeric(INumericViewModel model)
    {
      // The numeric, precision and scale rules are always added. The range rule is added only when
      // at least one bound is set.
      AddValidation(ValidationType.Numeric, "WI_NUMERIC_ERROR_11", true);
      AddValidation(ValidationType.Precision, "WI_PRECISION_ERROR_11", true);
      AddValidation(ValidationType.Scale, "WI_SCALE_ERROR_11", true);
      if (model.Numeric.Min.HasValue || model.Numeric.Max.HasValue)
      {
        AddValidation(ValidationType.Range, "WI_RANGE_ERROR_11", true);
      }
      return this;
    }
    
    public ValidationBuilder ValidateMultiSum<T> (T model) where T: IMultiSumViewModel, IInputListViewModel
    {
      // The affixes wrap each formatted bound. For example, prefix "$" and Equal 100 give "$100".
      // The choice of bound follows the same priority as the count rules, and the doubles are
      // formatted with the current culture.
      var prefix = model.InputAffix.Prefix;
      var suffix = model.InputAffix.Suffix;
      if (model.MultiSum.Equal.HasValue)
        AddValidation(ValidationType.MultiSum, "WI_CTRL_SUM_EQUAL", false, new TextSubstitution("^EQUAL_SUM^", $"{prefix}{model.MultiSum.Equal}{suffix}"));
      else if (model.MultiSum.Min.HasValue && model.MultiSum.Max.HasValue)
        AddValidation(ValidationType.MultiSum, "WI_CTRL_SUM_MINMAX", false, new TextSubstitution("^MIN_SUM^", $"{prefix}{model.MultiSum.Min}{suffix}"),
          new TextSubstitution("^MAX_SUM^", $"{prefix}{model.MultiSum.Max}{suffix}"));
      else if (model.MultiSum.Min.HasValue)
        AddValidation(ValidationType.MultiSum, "WI_CTRL_SUM_MIN", false, new TextSubstitution("^MIN_SUM^", $"{prefix}{model.MultiSum.Min}{suffix}"));
      else if (model.MultiSum.Max.HasValue)
        AddValidation(ValidationType.MultiSum, "WI_CTRL_SUM_MAX", false, new TextSubstitution("^MAX_SUM^", $"{prefix}{model.MultiSum.Max}{suffix}"));
 
      return this;
    }

    public ValidationBuilder ValidateRanking(RankingViewModel model)
    {
      // By default every answer can be ranked. Equal overrides that, then Max, and Min is ignored.
      // For example, 5 answers with Max 3 give the range 1 to 3.
      var maxRank = model.Answers.Count();
 
      if (model.MultiCount.Equal.HasValue)
      {
        maxRank = model.MultiCount.Equal.Value;
      }
      else if (model.MultiCount.Max.HasValue)
      {
        maxRank = model.MultiCount.Max.Value;
      }
      AddValidation(ValidationType.Ranking, "WI_CONSECUTIVE", true, new TextSubstitution("^RANK_MIN^", 1), new TextSubstitution("^RANK_MAX^", maxRank));
      return this;
    }
    
    public ValidationBuilder ValidateGeolocation()
    {
      // The geolocation rule carries no resource message, so its Message is null.
      _validationRules.Add(new ValidationViewModel(ValidationType.Geolocation, null));
      return this;
    }

    public ValidationBuilder ValidateHierarchy(HierarchyViewModel model)
    {
      if (model.ForceLowestLevel)
      {
        // Forcing the lowest hierarchy level reuses the plain required message.
        AddValidation(ValidationType.HierarchyForceLowestLevel, "WI_REQUIRED_11", false);
      }

      return this;
    }

    public ValidationBuilder ValidateEmail()
    {
      // The email format rule is always added and is checked on backward navigation too.
      AddValidation(ValidationType.Email, "WI_EMAIL_OPEN_ERROR", true);
      return this;
    }
  }
}
