/*
 * Declares a yes/no test of a question statement against an array of question type names and a
 * question id.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Util
{
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;

    public interface ISpecifiersAndQuestionTypesMatcher
    {
        bool IsMatch(QuestionStmt questionStmt, string[] questionTypes, string qId);
    }
}
