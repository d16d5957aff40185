/*
 * Supplies the error messages shown for one visual element, in the language fixed at construction.
 * Elements that are not questions get none. A login question whose login failed gets a single
 * localized login-failed message. All other questions, including logins that did not fail, get the
 * messages kept by the error manager.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
    public class QuestionErrorProvider : IQuestionErrorProvider
    {
        private readonly Managers.ErrorManager _errorManager;
        private readonly IResourceMessageReader _resourceReader;
        private readonly int _language;

        public QuestionErrorProvider(Managers.ErrorManager errorManager, IResourceMessageReader resourceReader, int language)
        {
            _errorManager = errorManager;
            _resourceReader = resourceReader;
            _language = language;
        }

        public ErrorMessage[] GetQuestionErrors(VisualElement visualElement)
        {
            var question = visualElement as Question;
            if (question == null)
            {
                // An empty array rather than null, so callers can always enumerate the result.
                return new ErrorMessage[0];
            }
            
            if (visualElement.Model.NodeType == QuestionnaireNodeType.Login)
            {
                // The node type decides the cast, so the model of a login node must be a
                // LoginQuestionModel or this cast throws.
                var model = (Common.DataCarriers.Models.LoginQuestionModel) visualElement.Model;
                if (model.LoginFalied)
                {
                    // The resource name serves both as the lookup key for the localized text and
                    // as the message's key.
                    string resourceName = model.OnlyUserId ? "WI_LOGINFAILED_ONLYID_TEXT" : "WI_LOGINFAILED_TEXT";
                    string errorMessageText = _resourceReader.GetResource(resourceName).get(_language);

                    return new ErrorMessage[] { new ErrorMessage(resourceName, errorMessageText, visualElement.Id) };
                }
            }

            return _errorManager.GetQuestionErrorMessageDictionary(question).GetErrorMessages(_language);
        }
    }
}
