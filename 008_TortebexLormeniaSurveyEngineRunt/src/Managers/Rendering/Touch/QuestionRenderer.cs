/*
 * Writes the HTML for one survey question in the touch layout to an indented writer. Render runs a
 * fixed sequence: outer container and title, errors, text, instruction, an optional search box,
 * the inputs wrapper around the type-specific content, and the closing tags. Each opening step
 * raises the writer's indent and its matching closing step lowers it, so begin and end calls must
 * stay paired. Most branches read shared state from the TouchRenderingContext: whether several
 * questions share a page, whether this is a dynamic callback or a preview, and the question's
 * position among the page's visible questions.
 */
namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch
{
    using System;
    using System.CodeDom.Compiler;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Context;
    using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Touch.Facade;
    using global::Lormenia.Extensibility.Sdk.SurveyEngine;
    using global::Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;

    public class QuestionRenderer
    {
        private readonly TouchRenderingContext _context;
        private readonly ITouchRenderingFacade _renderingFacade;

        public QuestionRenderer(TouchRenderingContext context, ITouchRenderingFacade touchRenderingFacade)
        {
            _context = context;
            _renderingFacade = touchRenderingFacade;
        }

        public void Render(IndentedTextWriter w, Question question)
        {
            // The type value, not the runtime class, decides whether the search box is written;
            // the cast result is used only inside that branch.
            var searchable = question.QuestionType == QuestionType.SearchableMulti;
            var searchableQuestion = question as SearchableMultiQuestion;

            // When a dynamic callback re-renders the question that triggered it, both container
            // tags are skipped. The output then holds only errors, text, instruction and inputs,
            // and the indent changes stay balanced.
            var isDynamicTriggerQuestion =
                _context.IsDynamicCallback && _context.DynamicQuestionTrigger == question.QuestionId;
            if (!isDynamicTriggerQuestion)
            {
                this.RenderBeginTag(question, w);
            }

            // Position among visible questions only; IndexOf gives -1 for a question that is not
            // visible, so neither progress bar is written for it.
            int index = _context.Page.VisibleQuestions().IndexOf(question);

            // Special style for the beginning of the page
            if (!_context.IsDynamicCallback && index == 0)
            {
                this._context.Page.RenderProgress(w, "top-progress");
            }

            this.RenderErrors(question, w);

            this.RenderText(question, w);

            this.RenderInstruction(question, w);

            if (searchable)
            {
                searchableQuestion.RenderSearch(w, _context);
            }

            this.RenderInputsBeginTag(question, w);
            this.RenderContents(question, w, _context);
            this.RenderInputsEndTag(question, w);

            // Unlike the top bar, this check ignores dynamic callbacks. It depends only on the
            // single-question layout and the first visible question.
            if (!_context.MultipleQuestionsPerPage && index == 0)
            {
                this._context.Page.RenderProgress(w, "bottom-progress");
            }

            if (!isDynamicTriggerQuestion)
            {
                this.RenderEndTag(question, w);
            }
        }

        /// <summary>
        /// Builds the container's classes. In single-question mode, outside preview and callbacks,
        /// moving forward makes index 0 "question animated current next transparent" and every
        /// other question "question animated hidden". Moving backward marks the last visible
        /// question (index questionCount - 1) as "current previous". With several questions per
        /// page the class is just "question" plus the error marker.
        /// </summary>
        private void RenderBeginTag(Question question, IndentedTextWriter w)
        {
            int index = _context.Page.VisibleQuestions().IndexOf(question);
            int questionCount = _context.Page.VisibleQuestions().Count;
            string animationCss = string.Empty;
            string hiddenCss = string.Empty;
            if (!_context.MultipleQuestionsPerPage)
            {
                animationCss = _context.IsPreview ? string.Empty : " animated";
                hiddenCss = " hidden";

                if (!_context.IsDynamicCallback)
                {
                    bool goingBack = _context.Kernel.RequestInfo.Backward;
                    if ((!goingBack && index == 0) || (goingBack && index == questionCount - 1))
                    {
                        hiddenCss = " current " + (goingBack ? "previous" : "next") + " transparent";
                    }
                }
            }

            w.Indent++;
            // The validation-error class is added only when at least one error exists;
            // data-3dgridid appears only when the context has a non-empty grid id.
            w.WriteLine("<div id=\"{0}_container\" data-questionid=\"{0}\" class=\"question{1}{2}{3}\"{4}>", question.QuestionId, animationCss, hiddenCss, (question.Errors != null && question.Errors.Count > 0) ? " cf-touch-validation-error" : string.Empty, string.IsNullOrEmpty(_context.CurrentGrid3DId) ? string.Empty : " data-3dgridid=\"" + _context.CurrentGrid3DId + "\"");

            if (!_context.MultipleQuestionsPerPage && !_context.IsDynamicCallback)
            {
                _context.Page.RenderCustomHeader(w, _context);
            }

            // With a fixed top bar, a multi-question page fixes only the first question's title on
            // a full render, while single-question mode fixes every title.
            string titleCss = "question-title";
            if (_context.LayoutSettings.TopBarFixed)
            {
                if ((_context.MultipleQuestionsPerPage && index == 0 && !_context.IsDynamicCallback) || (!_context.MultipleQuestionsPerPage))
                {
                    titleCss += " fixed-title";
                }
            }

            // The h2 is always written so its id exists; only its text is dropped when the title
            // is set to be hidden.
            this.RenderTitle(question, w, titleCss, !_context.LayoutSettings.TouchQuestionTitleVisible);

            if (!_context.MultipleQuestionsPerPage)
            {
                _context.Page.RenderTopNavigation(w, index, _context);
            }

            _context.Page.RenderCLink(w, index);

            // Second indent level; this question-content div is closed first in RenderEndTag.
            w.Indent++;
            w.WriteLine("<div class=\"question-content {0}-content\" id=\"{1}_content\">", question.QuestionType.ToString().ToLowerInvariant(), question.QuestionId);
        }

        /// <summary>
        /// Flattens all errors into one list with one li per message, whichever error it came from.
        /// </summary>
        private void RenderErrors(Question question, IndentedTextWriter w)
        {
            if (question.Errors != null && question.Errors.Count > 0)
            {
                w.Indent++;
                w.WriteLine("<ul id=\"{0}_errors\" class=\"question-errors\">", question.QuestionId);
                w.Indent++;
                question.Errors.ForEach(error =>
                {
                    error.Messages.ForEach(message =>
                    {
                        w.WriteLine("<li>{0}</li>", message);
                    });
                });
                w.Indent--;
                w.WriteLine("</ul>");
                w.Indent--;
            }
        }

        private void RenderInstruction(Question question, IndentedTextWriter w)
        {
            if (!string.IsNullOrEmpty(question.Instructions))
            {
                w.Indent++;
                w.WriteLine("<div id=\"{0}_ins\" class=\"question-instruction\">{1}</div>", question.QuestionId, HtmlDecodeIfNeeded(question.Instructions));
                w.Indent--;
            }
        }

        /// <summary>
        /// A null Title is replaced on the question object itself, so the change persists after
        /// rendering.
        /// </summary>
        public void RenderTitle(Question question, IndentedTextWriter w, string titleClassName, bool omitContent = false)
        {
            question.Title = question.Title ?? string.Empty;
            w.Indent++;
            w.WriteLine(
                "<h2 id=\"{0}_title\" class=\"{2}\"><span>{1}</span></h2>", question.QuestionId, omitContent ? string.Empty : HtmlDecodeIfNeeded(question.Title), titleClassName);
            w.Indent--;
        }

        private void RenderText(Question question, IndentedTextWriter w)
        {
            if (!string.IsNullOrEmpty(question.Text))
            {
                w.Indent++;
                w.Write("<h1 id=\"{0}_text\" class=\"question-text\">{1}</h1>", question.QuestionId, HtmlDecodeIfNeeded(question.Text));
                w.WriteLine();
                w.Indent--;
            }
        }

        private void RenderInputsBeginTag(Question question, IndentedTextWriter w)
        {
            w.Indent++;
            // Example: an OpenQuestionBase with AutoSum on and no numeric slider gets "inputs
            // inputwrapper autosum-inputs" plus its lower-cased type name. A numeric slider takes
            // precedence over autosum.
            string className = question is OpenQuestionBase ? " inputwrapper" : string.Empty;
            var autoSumQuestion = question as IMultiSum;
            bool autoSum = autoSumQuestion != null && autoSumQuestion.AutoSum;

            if (question.IsNumericSlider())
            {
                className += " numeric-slider";
            }
            else if (autoSum)
            {
                className += " autosum-inputs";
            }

            className += (" " + question.QuestionType.ToString().ToLowerInvariant());

            if (question is SplitGridQuestion)
            {
                className += " split-grid";
            }

            w.WriteLine("<div id=\"{0}_inputs\" class=\"inputs{1}\">", question.QuestionId, className);
        }

        /// <summary>
        /// Dispatches on the type value and casts to the matching concrete class, so the object's
        /// class must agree with QuestionType or the cast throws InvalidCastException. Grid and
        /// TouchSplitGrid share the grid renderer, and the three media types go through the facade.
        /// A type without a case leaves the inputs div empty.
        /// </summary>
        private void RenderContents(Question question, IndentedTextWriter w, TouchRenderingContext context)
        {
            switch (question.QuestionType)
            {
                case QuestionType.Grid:
                case QuestionType.TouchSplitGrid:
                    ((GridQuestion)question).Render(w, context);
                    break;
                case QuestionType.LogOn:
                    ((LogOn)question).Render(this, w, context);
                    break;
                case QuestionType.Chart:
                    ((Chart)question).Render(w);
                    break;
                case QuestionType.Date:
                    ((DateQuestion)question).Render(w, context.Page);
                    break;
                case QuestionType.Hierarchical:
                    ((HierarchyQuestion)question).Render(w);
                    break;
                case QuestionType.Info:
                    ((InfoQuestion)question).Render(w);
                    break;
                case QuestionType.Multi:
                    ((MultiQuestion)question).Render(w, context);
                    break;
                case QuestionType.NumericList:
                    ((NumericListQuestion)question).Render(w, context);
                    break;
                case QuestionType.OpenEnded:
                    ((OpenTextListQuestion)question).Render(w, context, "text");
                    break;
                case QuestionType.Numeric:
                    ((NumericQuestion)question).Render(w);
                    break;
                case QuestionType.Open:
                    ((OpenQuestion)question).Render(w);
                    break;
                case QuestionType.Password:
                    ((PasswordQuestion)question).Render(w);
                    break;
                case QuestionType.Ranking:
                    ((RankingQuestion)question).Render(w, context);
                    break;
                case QuestionType.SearchableMulti:
                    ((SearchableMultiQuestion)question).Render(w, context);
                    break;
                case QuestionType.Single:
                    ((SingleQuestion)question).Render(w, context);
                    break;
                case QuestionType.Geolocation:
                    ((GeolocationQuestion)question).Render(w);
                    break;
                case QuestionType.ImageUpload:
                    _renderingFacade.RenderImageUploadHtml((ImageUploadQuestion)question, w, _context);
                    break;
                case QuestionType.AudioCapture:
                    _renderingFacade.RenderAudioCaptureQuestion((AudioCaptureQuestion)question, w);
                    break;
                case QuestionType.VideoCapture:
                    _renderingFacade.RenderVideoCaptureQuestion((VideoCaptureQuestion)question, w);
                    break;
            }
        }

        /// <summary>
        /// Closes the div from RenderInputsBeginTag and undoes its single indent increase.
        /// </summary>
        private void RenderInputsEndTag(Question question, IndentedTextWriter w)
        {
            w.WriteLine("</div> <!-- end 'inputs' -->");
            w.WriteLine();
            w.Indent--;
        }

        /// <summary>
        /// Closes question-content first, then writes bottom navigation and footer inside the outer
        /// container on full single-question renders. The two decrements mirror the two increments
        /// in RenderBeginTag.
        /// </summary>
        private void RenderEndTag(Question question, IndentedTextWriter w)
        {
            w.WriteLine("</div> <!-- end 'question-content' -->");
            w.Indent--;

            if (!_context.MultipleQuestionsPerPage && !_context.IsDynamicCallback)
            {
                _context.Page.RenderBottomNavigation(w, _context.Page.VisibleQuestions().IndexOf(question), _context);
                _context.Page.RenderCustomFooter(w, _context);
            }

            w.WriteLine("</div> <!-- end 'container' -->");
            w.WriteLine();
            w.Indent--;
        }

        private static string HtmlDecodeIfNeeded(string str)
        {
            return str.HtmlDecodeIfNeeded();
        }
    }
}
