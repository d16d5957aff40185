/*
 * Abstract root of the question view models. It holds the id, title, text, instruction, error
 * messages, node type, custom-rendering data, triggered question ids, and the right-to-left and
 * accessibility flags.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering.ViewModels
{
    public abstract class QuestionViewModelBase
    {
        public string QuestionId { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public string Instruction { get; set; }
        public string[] ErrorMessages { get; set; }
        public string NodeType { get; set; }
        public bool CustomRendering { get; set; }
        public string[] TriggeredQuestions { get; set; }
        public bool IsRtl { get; set; }
        public bool IsAccessible { get; set; }
        public CustomQuestion CustomQuestion { get; set; }
    }
}
