/*
 * Fills a date question's view model with three things: the stored date as an invariant yyyy-MM-dd
 * string, the earliest selectable date, and a snapshot of the current thread culture's date format
 * and month names. Validation adds a required rule when it applies and always adds a date-format
 * rule.
 */
using System.Globalization;
using System.Linq;
using System.Threading;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels.Builders
{
  public class DateViewModelBuilder : QuestionViewModelBuilder<DateViewModel, DateQuestionModel>
  {
    public DateViewModelBuilder(DateQuestionModel model, PageContext pageContext, QuestionContext questionContext, IResponseReader responseReader, IResourceMessageReader resourceReader)
      : base(model, pageContext, questionContext, responseReader, resourceReader)
    {
    }

    protected override void BuildContent()
    {
      base.BuildContent();

      // When no date is stored, Value is left untouched rather than set to an empty string.
      var date = ResponseReader.GetDateDisplayValue(Model.Id);
      if (date.HasValue)
      {
        ViewModel.Value = date.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); 
      }

      // The lower bound is the later of SQL Server's smallest datetime (1753-01-01) and the
      // current calendar's earliest date. For example, the Gregorian calendar starts at
      // 0001-01-01, so MinValue becomes "1753-01-01".
      var minDate = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
      var minSupportedDateTime = Thread.CurrentThread.CurrentCulture.Calendar.MinSupportedDateTime;
      var dateValue = minDate > minSupportedDateTime ? minDate : minSupportedDateTime;

      ViewModel.MinValue = dateValue.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

      var culture = Thread.CurrentThread.CurrentCulture;
      ViewModel.Culture = new CultureViewModel
      {
        Name = culture.Name,
        DateFormat = culture.DateTimeFormat.ShortDatePattern,
        MonthNames = culture.DateTimeFormat.MonthNames.Where(x => !string.IsNullOrWhiteSpace(x)).ToArray(),
      };
    }

    protected override void BuildValidation()
    {
      // The date rule is added unconditionally and is also checked when navigating backwards.
      ViewModel.ValidationRules = ValidationBuilder
        .ValidateRequired(ViewModel)
        .ValidateDate()
        .Build();
    }
  }
}
