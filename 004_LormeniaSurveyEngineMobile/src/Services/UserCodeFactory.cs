/*
 * Creates the user-code object that runs a page's script. JavaScript code is handed to
 * JavascriptUserCodeProvider together with the web context found in the service locator, and any
 * other script type raises UserCodeException, which tells the caller to use JavaScript instead.
 */
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript.WebContext;
using Tortebex.Lormenia.SurveyEngine.Runtime.Web.UserCodeProviders.JavascriptCodeProvider;
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;

namespace Lormenia.SurveyEngine.Mobile.Services
{
    public class UserCodeFactory : IUserCodeFactory
    {
        public IUserCode Create(IScriptSupport scriptSupport, IFormInfo formInfo, SurveyScriptCodeType surveyScriptCodeType)
        {
            // The web context is looked up by an empty name before the type check, so it is
            // resolved even when the exception follows.
            var webContext = ServiceLocator.Locator.GetService<IWebContext>("");

            if (surveyScriptCodeType == SurveyScriptCodeType.JavaScript)
            {
                return new JavascriptUserCodeProvider().Create(scriptSupport, formInfo, webContext);
            }

            throw new UserCodeException("JScript.NET usercode is not supported by Mobile CAPI. Use Javascript usercode instead.");
        }
    }
}
