/*
 * Info node that derives from QuestionViewModelBase directly, not QuestionViewModel, and adds no
 * members.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public class InfoViewModel : QuestionViewModelBase
    {
    }
}
