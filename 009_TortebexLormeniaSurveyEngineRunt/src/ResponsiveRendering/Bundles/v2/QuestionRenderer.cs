/*
 * Renders one question as a wrapping div. The constructor copies the layout, view model, inputs
 * template, CSS class and first-question flag from the question context and rendering data. Render
 * builds the class list, fills the layout's slots through GetHtml unless rendering is disabled,
 * and then adds id, role and labelling attributes.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.Bundles.v2
{
  public class QuestionRenderer
      : IQuestionRenderer
  {
    protected Common.DataCarriers.SurveyLayouts.ResponsiveQuestionLayout Layout { get; set; }
    protected string QuestionCssClass { get; set; }
    protected ViewModels.QuestionViewModelBase ViewModel { get; set; }
    protected ResponsiveRendering.Templates.IHtmlTemplate Template { get; set; }
    protected bool IsFirst { get; set; }

    public QuestionRenderer(QuestionContext questionContext,
      ResponsiveRendering.RenderingData.IRenderingData renderingData)
    {
      Layout = questionContext.QuestionLayout;
      ViewModel = renderingData.ViewModel;
      Template = renderingData.Template;
      QuestionCssClass = renderingData.CssClass;
      IsFirst = questionContext.IsFirst;
    }

    public RenderedQuestion Render()
    {
      var classes = GetCssClasses();

      // When the layout disables rendering, or a custom question turns off default rendering, the
      // inner HTML is empty. The wrapper div still carries its classes, id and role.
      var div = new ResponsiveRendering.Templates.DivTemplate((Layout.DisableRendering || (ViewModel.CustomQuestion != null && ViewModel.CustomQuestion.DisableDefaultRendering))
        ? ""
        : GetHtml(),
        classes);

      div.SetAttibute("id", ViewModel.QuestionId);
      div.SetAttibute("role", "form");

      if (!string.IsNullOrEmpty(ViewModel.Title))
      {
        // The id set here matches the one GetHtml gives the title element (QuestionId + "_title").
        // It is added only when a title exists.
        div.SetAttibute("aria-labelledby", ViewModel.QuestionId + "_title");
      }

      return new RenderedQuestion
      {
          Html = div.Render(),
          Model = ViewModel
      };
    }

    /// <summary>
    /// Writes each placeholder of the shared Layout before reading Layout.Body, so the slot texts
    /// must be assigned before the body is read.
    /// </summary>
    protected string GetHtml()
    {
      Layout.Title.Text = new Templates.QuestionTitleTemplate(ViewModel.QuestionId + "_title",
        ViewModel.Title,
        "cf-question__title",
        IsFirst).Render();
      Layout.Text.Text = new ResponsiveRendering.Templates.DivWithIdTemplate(ViewModel.QuestionId + "_text",
        ViewModel.Text,
        new[] {"cf-question__text"}).Render();
      Layout.Instruction.Text = new ResponsiveRendering.Templates.DivWithIdTemplate(ViewModel.QuestionId + "_instruction",
        ViewModel.Instruction,
        new[] {"cf-question__instruction"}).Render();
      Layout.Error.Text = new Templates.ErrorsTemplate(ViewModel.QuestionId,
        ViewModel.ErrorMessages).Render();
      // The question's input markup comes from the template supplied with the rendering data.
      Layout.Inputs.Text = Template.Render();

      return Layout.Body.ToString();
    }

    /// <summary>
    /// Classes are ordered as: "cf-question", the RTL modifier, the custom class, then the style
    /// names. For example, QuestionStyleName "a b" adds "a" and "b". Consecutive spaces yield empty
    /// entries.
    /// </summary>
    protected string[] GetCssClasses()
    {
      var classes = new System.Collections.Generic.List<string>
      {
          "cf-question"
      };

      if (ViewModel.IsRtl)
      {
        classes.Add("cf-question--rtl");
      }

      if (!string.IsNullOrEmpty(QuestionCssClass))
      {
        classes.Add(QuestionCssClass);
      }

      if (!string.IsNullOrEmpty(Layout.QuestionStyleName))
      {
        classes.AddRange(Layout.QuestionStyleName.Split(' '));
      }

      return classes.ToArray();
    }
  }
}
