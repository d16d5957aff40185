/*
 * Copies feature settings from question models onto view models through the matching feature
 * interfaces. It also derives a few presentation values: the rating scale split, end labels parsed
 * out of answer texts, slider availability, image appearance and the numeric list total. Each Map
 * method replaces the target property with a new object or value built from the model, and the
 * Build methods read or rewrite the answer view models they are given.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Features
{
  public static class FeatureExtensions
  {
    public static void MapNumeric(this INumericViewModel viewModel, INumericModel model)
    {
      // A new feature object is built each call, so the view model never shares the model's
      // numeric settings instance.
      viewModel.Numeric = new NumericFeature
      {
        Precision = model.Numeric.Precision,
        Scale = model.Numeric.Scale,
        Min = model.Numeric.Min,
        Max = model.Numeric.Max,
      };
    }

    public static void MapMultiCount(this IMultiCountViewModel viewModel, IMultiCountModel model)
    {
      viewModel.MultiCount = new MultiCountFeature
      {
        Equal = model.MultiCount.Equal,
        Min = model.MultiCount.Min,
        Max = model.MultiCount.Max,
      };
    }

    public static void MapMaxLength(this IMaxLengthViewModel viewModel, IMaxLengthModel model)
    {
      viewModel.MaxLength = model.MaxLength;
    }

    public static void MapInputAffix(this IInputListViewModel viewModel, IInputListModel model)
    {
      viewModel.InputAffix = new InputAffixFeature
      {
        Prefix = model.InputAffix.PrefixOverride?.ToString() ?? model.InputAffix.Prefix,
        Suffix = model.InputAffix.SuffixOverride?.ToString() ?? model.InputAffix.Suffix,
      };
    }

    public static void MapMultiSum(this IMultiSumViewModel viewModel, IMultiSumModel model)
    {
      viewModel.MultiSum = new MultiSumFeature
      {
        Equal = model.MultiSum.Equal,
        Min = model.MultiSum.Min,
        Max = model.MultiSum.Max,
      };
    }

    public static void BuildRatingScale(this IRatingScaleViewModel viewModel, IEnumerable<AnswerViewModel> items, bool excludeNonScored)
    {
      // Items are split by one boolean key. When excludeNonScored is false every item is a scale
      // item. When it is true, items without a Score become non-scale items. For example, codes 1
      // to 5 with scores plus code 99 without one give scale [1..5] and non-scale [99]. A missing
      // lookup key yields an empty list.
      var lookup = items.ToLookup(x => !excludeNonScored || x.Score.HasValue);
      var scaleItems = lookup[true].ToList();
      var nonScaleItems = lookup[false].ToList();

      viewModel.ScaleItems = scaleItems.Select(x => x.Code).ToList();
      viewModel.NonScaleItems = nonScaleItems.Select(x => x.Code).ToList();
    }

    public static void BuildLabelPanel(this ILabelPanel viewModel, IEnumerable<AnswerViewModel> items)
    {
      string minLabel = null, maxLabel = null;
      // Labels are parsed only when there are at least two items; with zero or one item both
      // labels stay null and HasLabelPanel is false.
      if (items.Count() > 1)
      {
        // The greedy name group makes the last " - " the split point. So "Agree - Strongly"
        // becomes text "Agree" with label "Strongly", and "A - B - C" becomes text "A - B" with
        // label "C". Texts without the separator are left unchanged.
        var labelRegex = new Regex(@"(?<name>.+)\s-\s(?<label>.+)$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        var firstItem = items.First();
        var firstMatch = labelRegex.Match(firstItem.Text);
        if (firstMatch.Success)
        {
          // The matched first and last items have their Text rewritten in place, so callers see
          // the shortened answer text afterwards.
          firstItem.Text = firstMatch.Groups["name"].Value;
          minLabel = firstMatch.Groups["label"].Value;
        }
        var lastItem = items.Last();
        var lastMatch = labelRegex.Match(lastItem.Text);
        if (lastMatch.Success)
        {
          lastItem.Text = lastMatch.Groups["name"].Value;
          maxLabel = lastMatch.Groups["label"].Value;
        }
      }
      viewModel.HasLabelPanel = minLabel != null || maxLabel != null;
      viewModel.MinLabel = minLabel;
      viewModel.MaxLabel = maxLabel;
    }

    public static void MapMultiColumns(this IMultiColumnsViewModel viewModel, IMultiColumnsModel model)
    {
      // Zero or negative counts from the model are stored as 0.
      viewModel.LayoutColumns = model.ListColumns > 0 ? model.ListColumns : 0;
      viewModel.LayoutRows = model.ListRows > 0 ? model.ListRows : 0;
    }

    public static void MapMaxDiff(this IMaxDiffViewModel viewModel, IMaxDiffModel model)
    {
      viewModel.MaxDiff = model.MaxDiff;
      // The model's value is cast numerically to the view's enum, so both must use the same
      // underlying values.
      viewModel.AnswerTextPosition = (AnswerTextPosition)model.AnswerTextPosition;
    }

    public static void MapNumericSlider(this ISliderViewModel viewModel, INumericModel numericModel, ISliderModel sliderModel, string noResponseText)
    {
      // The slider needs both bounds. If either is missing, Slider is forced off and the
      // orientation and no-response text are left untouched.
      if (numericModel.Numeric.Min == null || numericModel.Numeric.Max == null)
      {
        viewModel.Slider = false;
        return;
      }
      viewModel.Slider = sliderModel.Slider;
      viewModel.SliderIsVertical = sliderModel.SliderIsVertical;
      viewModel.SliderNoResponseText = noResponseText;
    }

    public static void MapImageSettings(this AnswerViewModel viewModel, IAnswerModel model)
    {
      if (model.ImagesSettings != null)
      {
        viewModel.ImagesSettings = new AnswerImagesSettingsViewModel
        {
          DefaultImageUrl = model.ImagesSettings.DefaultImageUrl,
          SelectImageUrl = model.ImagesSettings.SelectImageUrl,
          HoverImageUrl = model.ImagesSettings.HoverImageUrl,
          Height = model.ImagesSettings.Height,
          Width = model.ImagesSettings.Width,
          Appearance = string.IsNullOrEmpty(model.ImagesSettings.SelectImageUrl) ? AnswerImageAppearance.Partial : AnswerImageAppearance.Full,
        };
      }
    }

    public static string GetTotalSum(this NumericListViewModel viewModel)
    {
      decimal ParseDecimal(string value)
      {
        // A failed parse leaves parsed at 0, so blank or unparsable values add nothing. Grouping
        // separators and exponents are not accepted by these styles.
        decimal.TryParse(value, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, NumberFormat.NumberFormatInfo, out var parsed);
        return parsed;
      }
      // Every entry in Values is summed, and the result is formatted with the same number format
      // used for parsing. For example, "1.5", "-2" and "x" total "-0.5" when the format uses a
      // point as the decimal separator.
      return viewModel.Values.Values.Select(ParseDecimal).Sum().ToString(NumberFormat.NumberFormatInfo);
    }
  }
}
