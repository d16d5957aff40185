/*
 * A data holder for one navigator entry: id, title, type and link strings, all settable.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.TestNavigator
{
    public class Question
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
        public string Link { get; set; }
    }
}
