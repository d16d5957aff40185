using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers;

using System.Linq;
using global::Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;

/// <summary>
/// Responsible for rendering data for info in rendering model
/// </summary>
public class InfoModelRenderer : IVisualElementModelRenderer
{
    /// <summary>
    /// the visual element
    /// </summary>
    protected Info VisualElement { get; private set; }

    /// <summary>
    /// The model renderer
    /// </summary>
    public ModelRenderer ModelRenderer { get; }

    /// <summary>
    /// The model question factory
    /// </summary>
    protected ModelQuestionFactory ModelQuestionFactory { get; private set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="InfoModelRenderer"/> class.
    /// </summary>
    /// <param name="visualElement">The visual element.</param>
    /// <param name="modelRenderer">The model renderer.</param>
    /// <param name="modelQuestionFactory">The model question factory.</param>
    public InfoModelRenderer(Info visualElement, ModelRenderer modelRenderer, ModelQuestionFactory modelQuestionFactory)
    {
        VisualElement = visualElement;
        ModelRenderer = modelRenderer;
        ModelQuestionFactory = modelQuestionFactory;
    }

    /// <summary>
    /// Renders this instance.
    /// </summary>
    /// <returns></returns>
    public Question Render()
    {
        // The rendered model is tried first, and the factory is used only if rendering yields no
        // info question; an exception is thrown only if both give null.
        var infoQuestion = RenderModelQuestion() ?? CreateNewModelQuestion();
        if (infoQuestion == null)
        {
            throw new SurveyEngineException("No question returned from model renderer");
        }

        return infoQuestion;
    }

    /// <summary>
    /// Renders the page into model and extract the block from the model
    /// </summary>
    /// <returns>Block</returns>
    private Question RenderModelQuestion()
    {
        // The renderer's page is replaced with an empty one, so any page already held by the
        // shared ModelRenderer is discarded.
        ModelRenderer.Page = new Page();
        ModelRenderer.RenderInfo(VisualElement);
        return ModelRenderer.Page.Questions.OfType<InfoQuestion>().FirstOrDefault();
    }

    private Question CreateNewModelQuestion()
    {
        return ModelQuestionFactory.CreateInfoQuestion(VisualElement);
    }
}
