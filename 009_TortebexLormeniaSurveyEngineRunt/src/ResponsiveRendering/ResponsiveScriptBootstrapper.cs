/*
 * Collects JavaScript fragments while a page is rendered and builds two script strings from them.
 * GetStartupScript wraps the general startup lines in one immediately invoked function.
 * GetResponsiveInitScript attaches one DOMContentLoaded handler per question script and then a
 * handler that calls Lormenia.pageView.init. Serialized question models are stored per question
 * id, and AppendResponsiveModels joins them with the survey info into a single client constructor
 * call. That call becomes part of GetStartupScript's output only if AppendResponsiveModels runs
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;


namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.ResponsiveRendering
{
    public class ResponsiveScriptBootstrapper
    {
        private readonly IStartupScript _pageMaster;
        /// <summary>
        /// Question scripts are kept in the order they were added. The same id may appear more than
        /// once, but the dynamic-question lookup uses only the first match.
        /// </summary>
        private readonly List<Managers.Rendering.ScriptBootstrapper.QuestionStartupScript> _questionStartupScripts = new List<Managers.Rendering.ScriptBootstrapper.QuestionStartupScript>();
        /// <summary>
        /// Keyed by question id; each value is a JSON fragment that is later joined without being
        /// parsed.
        /// </summary>
        private readonly Dictionary<string, string> _responsiveQuestionModels = new Dictionary<string, string>();
        private readonly List<string> _startupScripts = new List<string>();

        public ResponsiveScriptBootstrapper(IStartupScript pageMaster)
        {
            _pageMaster = pageMaster;
        }

        /// <summary>
        /// isResponsive is not read. Null or empty scripts are skipped, so those questions get no
        /// DOMContentLoaded handler.
        /// </summary>
        public void AddQuestionStartupScript(string questionId, string script, bool isResponsive)
        {
            if (!string.IsNullOrEmpty(script))
            {
                _questionStartupScripts.Add(new Managers.Rendering.ScriptBootstrapper.QuestionStartupScript(questionId, script));
            }
        }

        public void AddResponsiveQuestionModel(string questionId, string serializedModel)
        {
            // The indexer overwrites an earlier model for the same id instead of throwing.
            _responsiveQuestionModels[questionId] = serializedModel;
        }

        public string GetResponsiveQuestionModel(string questionId)
        {
            // Throws KeyNotFoundException if no model was added for the id.
            return _responsiveQuestionModels[questionId];
        }

        public void AddStartupScript(string script)
        {
            // Removes exact-text duplicates, so a script added twice is emitted once.
            if (!_startupScripts.Contains(script))
            {
                _startupScripts.Add(script);
            }
        }

        public void AppendResponsiveModels(IResourceMessageReader resourceReader, ResponsiveSurveyInfo info)
        {
            // Joins the raw values in dictionary enumeration order, so each value must already be
            // valid JSON. Example: models {"a":1} and {"b":2} give [{"a":1},{"b":2}], and no
            // models gives [].
            var modelsJson = $"[{string.Join(",", _responsiveQuestionModels.Select(x => x.Value))}]";
            var infoJson = ResponsiveJsonHelper.ToJson(info);

            // This line is added without the duplicate check used by AddStartupScript, so two
            // calls produce two constructor lines.
            _startupScripts.Add($"window.Lormenia = new window.cfApi({modelsJson}, {infoJson});");
        }

        public string GetStartupScript()
        {
            var startupScript = new StringBuilder();

            // With no scripts the result is an empty string, not an empty wrapper.
            if (_startupScripts.Any())
            {
                startupScript.AppendLine("(function() {");
                startupScript.AppendLine(string.Join("\n", _startupScripts.ToArray()));
                startupScript.AppendLine("})();\n");
            }

            return startupScript.ToString();
        }

        public string GetResponsiveInitScript()
        {
            var script = "";
            script += StartupScriptExtension.GetStartupScript(_pageMaster);
            var scripts = new List<string>();
            foreach (var startupScript in _questionStartupScripts)
            {
                // Doubled braces become single literal braces in the interpolated output. Binding
                // currentQuestion lets each question's script refer to its own question object.
                scripts.Add($"\ndocument.addEventListener('DOMContentLoaded', function() {{\nvar currentQuestion = Lormenia.page.getQuestion('{startupScript.QuestionId}');\n{startupScript.Script}\n}});\n");
            }

            script += string.Join("", scripts);

            // This handler is registered after every question handler, so page view initialisation
            // follows the question scripts.
            script += "\ndocument.addEventListener('DOMContentLoaded', function() {{ Lormenia.pageView.init(); }} );\n";
            return script;
        }

        public string GetResponsiveInitScriptForDynamicallyLoadedQuestion(string questionId)
        {
            // If the id was registered more than once, only the earliest entry is used.
            var startupScript = _questionStartupScripts.FirstOrDefault(x => x.QuestionId == questionId);
            if (startupScript != null)
            {
                // Returns an immediately invoked function instead of a DOMContentLoaded handler,
                // so the script runs as soon as the returned string is executed.
                return $"\n(function () {{\nvar currentQuestion = Lormenia.page.getQuestion('{startupScript.QuestionId}');\n{startupScript.Script}\n}})();";
            }

            // Returns null when no non-empty script was registered for the id.
            return null;
        }
    }
}
