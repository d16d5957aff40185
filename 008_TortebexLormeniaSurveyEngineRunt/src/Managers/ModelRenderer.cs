/*
 * Builds a structured page model for one survey page rather than markup. Display walks the page's
 * visual elements in calculated order, and the traversal calls back into this renderer, which
 * turns inputs, labels and drop-downs into model questions, answers and scales through
 * ModelQuestionFactory. Per-question state lives in fields (currentVisualElementQuestion,
 * currentQuestion, the banner index and the 3D-grid answer precode): QuestionBegin sets it, the
 * input callbacks fill it, and QuestionEnd moves the result into Page.Questions and resets it.
 * Hidden values such as CATI status, theme and language go into Page.SystemFields through
 * RenderHiddenInput. A dynamic-question callback renders only the questions targeted by its
 * trigger, using the trigger map read in Init.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Linq;
using System.IO;

using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;


using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common.ExtensionMethods;

using Tortebex.Framework.Collections;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;
using OpenQuestion = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.OpenQuestion;
using SearchableMultiQuestion = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.SearchableMultiQuestion;
using Answer = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.Answer;
using Question = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.Question;
using HierarchyQuestion = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.HierarchyQuestion;
using QuestionType = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree.QuestionType;
using ModelQuestionType = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.QuestionType;
using VisualElements = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using MultiQuestion = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.MultiQuestion;
using GridQuestion = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.GridQuestion;
using Telephone = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Telephone;
using SearchableListItem = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SearchableListItem;
using Scale = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.Scale;
using QuestionWithAnswers = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.QuestionWithAnswers;
using SingleQuestion = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.SingleQuestion;
using VideoCaptureQuestion = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.VideoCaptureQuestion;
using AudioCaptureQuestion = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.AudioCaptureQuestion;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
    /// <summary>
    /// Most layout callbacks are left empty. The output is the Page object built during Display,
    /// plus the hidden-field buffer. Init must run before Display, because the factory and the
    /// trigger map are created there.
    /// </summary>
    public class ModelRenderer : RendererBase, IRendererInit, ILegacyLayoutRenderer, ISurveyPageRenderer, IVisualElementRenderer
    {
        /// <summary>
        /// Created in Init from the kernel and the trigger map. It builds every model question and
        /// supplies the MetaDataProvider used for label text.
        /// </summary>
        private ModelQuestionFactory modelQuestionFactory;
        
        /// <summary>
        /// The model question being built for the current visual question. It stays null until the
        /// first input callback creates it, and QuestionEnd clears it after adding it to the page.
        /// </summary>
        private Question currentQuestion;
        /// <summary>
        /// Holds other-specify fields met before the answer they belong to, keyed by the answer
        /// code without the "_other" suffix. GetOtherField hands each one to the answer with that
        /// code and removes it from the pool.
        /// </summary>
        private Dictionary<string, OtherAnswer> otherAnswersPool = new Dictionary<string, OtherAnswer>();
        /// <summary>
        /// Code of the 3D-grid row answer being filled. GridRowBegin sets it from the row's maskID;
        /// in a transposed grid, GridCellBegin sets it from the column's maskID.
        /// </summary>
        private string current3dAnswerPrecode;
        /// <summary>
        /// Copied from GridCellBegin. It tells CheckInputProcess whether a coded input in a 3D grid
        /// belongs to a nested grid child or to a single-choice child.
        /// </summary>
        private bool isGridIn3dGrid;

        /// <summary>
        /// Set by QuestionBegin. QuestionEnd clears it, and so does CreateQuestionPlaceholder when
        /// no trigger targets the masked element.
        /// </summary>
        private VisualElements.Question currentVisualElementQuestion;
        /// <summary>
        /// Position in banners. GridRowBegin resets it to 0 for each row, and GetGridBanner
        /// advances it when moveToNext is true.
        /// </summary>
        private int grid3dBannerIndex;
        /// <summary>
        /// Display row recorded by GridRowBegin. GetGrid3dStatementText maps it through RowOrder to
        /// find the statement.
        /// </summary>
        private int grid3dCurrentRowIndex;
        /// <summary>
        /// Set when an input with declarator ident "l" is rendered; PageEnd then leaves out its own
        /// hidden "l" field.
        /// </summary>
        private bool languageQuestionDefinedOnPage;
        
        private ModelQuestionFactory ModelQuestionFactory { get { return modelQuestionFactory; } }
        
        /// <summary>
        /// Maps a trigger question id to the ids of the questions it targets. Init makes sure it is
        /// never null.
        /// </summary>
        private Dictionary<string, Set<string>> _dynamicQuestionTriggers;

        /// <summary>
        /// Targets of the trigger in the current dynamic callback. It stays empty unless PageBegin
        /// finds the trigger in the map.
        /// </summary>
        private Set<string> _triggeredQuestions = new Set<string>();

        /// <summary>
        /// Banners of the current grid layout. GetGridBanner loads them on first use, and
        /// QuestionEnd drops them so the next question loads its own.
        /// </summary>
        private ArrayList banners;

        public ModelRenderer()
        {
            RendererType = RendererType.Model;
        }

        /// <summary>
        /// Materialized calculated orders, keyed by Dir and the current loop qualifier. Repeated
        /// lookups in one loop iteration reuse a list instead of enumerating CalculatedOrder again.
        /// </summary>
        private readonly Dictionary<DirEntCollectionCacheKey, IEnumerable<DirEnt>> _dirEntriesCache =
            new Dictionary<DirEntCollectionCacheKey, IEnumerable<DirEnt>>();

        /// <summary>
        /// The trigger map falls back to an empty dictionary, so the later ContainsKey and Any
        /// calls need no null check. The factory receives the same dictionary instance.
        /// </summary>
        public override void Init(Kernel k, Executor e)
        {
            base.Init(k, e);
            _dynamicQuestionTriggers = e.SurveyPackageCacheEntry.SurveyPackage.DynamicQuestionTriggers ?? new Dictionary<string, Set<string>>();
            modelQuestionFactory = new ModelQuestionFactory(k, _dynamicQuestionTriggers);
        }

        /// <summary>
        /// Hidden values become page system fields instead of markup; setId, xhtml and the buffer
        /// are not used here. A repeated name overwrites the earlier value, so each key appears
        /// once in Page.SystemFields.
        /// </summary>
        public override void RenderHiddenInput(string name, string textValue, bool setId, bool xhtml,
            StringBuffer stringBuffer)
        {
            SystemField systemField = Page.SystemFields.Find(f => f.Key == name);
            if (systemField != null)
            {
                systemField.Value = textValue;
                return;
            }
            Page.SystemFields.Add(new SystemField { Key = name, Value = textValue });
        }

        #region Helpers

        /// <summary>
        /// Returns the first answer with the given code, cast to T. If that first match is a
        /// different answer type, the result is null, even when a later answer would fit.
        /// </summary>
        private static T FindAnswerFromPrecode<T>(QuestionWithAnswers questionWithAnswers, string answerPrecode) where T : Answer
        {
            return questionWithAnswers.Answers.Where(a => a.Code == answerPrecode).FirstOrDefault() as T;
        }
        
        private static Question FindQuestionFromQuestionId(IEnumerable<Question> questions, string questionId)
        {
            return questions.Where(q => q.QuestionId == questionId).FirstOrDefault();
        }

        private static Scale FindScaleFromPrecode(IEnumerable<Scale> scales, string precode)
        {
            return scales.Where(s => s.Code == precode).FirstOrDefault();
        }

        /// <summary>
        /// Reads the current display value of the input's declarator, replaces each '^' with the
        /// text "&amp;#94;", then HTML-encodes the result. A null display value skips the
        /// replacement.
        /// </summary>
        string GetOpenInputDisplayValue(Input oi)
        {
            var displayValue = runtimeCtxt.GetDispValue(oi.Decl);
            if (displayValue != null)
            {
                displayValue = displayValue.Replace("^", "&#94;");
            }
            return HttpUtil.HtmlEncode(displayValue);
        }

        /// <summary>
        /// A check input counts as selected only when its display value is exactly "1".
        /// </summary>
        private bool IsCheckInputSelected(Declarator decl)
        {
            return runtimeCtxt.GetDispValue(decl) == "1";
        }

        #endregion

        /// <summary>
        /// Fills page-level state before any question renders: the triggered-question set, the
        /// common system fields, channel-specific hidden inputs, theme, culture, title and desktop
        /// forcing.
        /// </summary>
        private void PageBegin(FSM_Page page)
        {

            // In a dynamic callback, only the trigger's targets are rendered. An unknown trigger
            // keeps the empty set, and OmitQuestionFromDynamicRequest then skips every question.
            if (RequestInfo.IsDynamicQuestionCallback && _dynamicQuestionTriggers.ContainsKey(RequestInfo.DynamicQuestionTrigger))
            {
                _triggeredQuestions = _dynamicQuestionTriggers[RequestInfo.DynamicQuestionTrigger];
            }

            RendererCommonSystemFields();

            // CATI pages carry extra hidden inputs. The forced-appointment flag and the JSON call
            // transfer configuration are added only when kernel.Forward is set.
            if (kernel.CurrentSurveyChannel == SurveyChannels.Cati)
            {
                AddHiddenInput(pagebuf, "__its", kernel.Its, false, false);
                AddHiddenInput(pagebuf, "__dialstatus", (int?)null, false, false);
                if (RequestInfo.IsConsoleExit)
                {
                    AddHiddenInput(pagebuf, "__consoleExit", "1", false, false);
                }
                if (!string.IsNullOrEmpty(runtimeCtxt.QuestionToRedo))
                {
                    AddHiddenInput(pagebuf, "__redoing", runtimeCtxt.QuestionToRedo, false, false);
                }
                AddHiddenInput(pagebuf, "__channel", "cati", false, false);
                if (kernel.Forward)
                {
                    if (kernel.RenderForcedAppointmentFlag)
                    {
                        AddHiddenInput(pagebuf, "__forceappointment", "true", false, false);
                    }

                    if (kernel.CatiCallTransferConfiguration != null)
                    {

                        //Serialization of Transfer configuration is done here as we have transfer config and ITS together

                        AddHiddenInput(pagebuf, "__catiCallTransferConfiguration", JsonHelper.ToJson(kernel.CatiCallTransferConfiguration), false, false);
                    }
                }

                if (kernel.IsInEndBlock)
                {
                    AddHiddenInput(pagebuf, "__isInEndBlock", "true", false, false);
                }


                // Screen recording is announced only on forward moves with recording enabled.
                if (kernel.Forward && kernel.CatiScreenRecordingEnabled)
                {
                    AddHiddenInput(pagebuf, "__catiScreenRecordingEnabled", "true", false, false);
                }
            }

            // Only preview mode uses an override page master name, and the name is
            // attribute-encoded before it is stored.
            if (RequestInfo.SurveyExecutionMode == LormeniaConstants.SurveyExecutionMode.Preview
                && !string.IsNullOrEmpty(RequestInfo.OverridePageMasterName))
            {
                AddHiddenInput(pagebuf, "__pagemastername", HttpUtil.HtmlAttributeEncode(RequestInfo.OverridePageMasterName), false, false);
            }

            // The theme starts as the page master's name and is replaced by the kernel's default
            // theme when one is set, so the default wins when both exist. No hidden field is
            // written when neither gives a name.
            string themeName = null;
            if (executor.CurrentPageMaster != null)
            {
                AddHiddenInput(pagebuf, "__pagemasterid", HttpUtil.UrlEncode(executor.CurrentPageMaster.EntityId), false, false);
                themeName = executor.CurrentPageMaster.Name;
            }

            if (!string.IsNullOrEmpty(kernel.CurrentDefaultTheme))
            {
                themeName = kernel.CurrentDefaultTheme;
            }

            if (!string.IsNullOrEmpty(themeName))
            {
                AddHiddenInput(pagebuf, "__theme", HttpUtil.UrlEncode(themeName), false, false);
            }
            
            if (runtimeCtxt.ReviewingManager.IsInReviewingMode)
            {
                AddHiddenInput(pagebuf, "__reviewing", "1", false, false);
            }

            // Culture is taken from the current thread, so it is whatever culture is active while
            // the page renders.
            Page.Culture = Thread.CurrentThread.CurrentCulture.Name;
            Page.IsRightToLeftLanguage = kernel.Respondent.IsRightToLeftLanguage;

            if (page.Title != null)
            {
                // The page title is picked in the respondent's language; a page without a title
                // leaves PageTitle unchanged.
                Page.PageTitle = page.Title.get(kernel.Respondent.LanguageId);
            }

            // The OR means that once ForceDesktop is true, a page whose ForceDesktop is false
            // cannot clear it.
            kernel.ForceDesktop |= page.ForceDesktop;
        }

        /// <summary>
        /// Finds the 3D-grid child question with this id, or creates one of type T. Only
        /// GridQuestion, SingleQuestion and MultiQuestion are created; any other T returns null. A
        /// new child takes the next banner's text, or the current row statement's text when the
        /// layout is transposed. Fetching the banner advances grid3dBannerIndex.
        /// </summary>
        private T Add3dGridChildQuestion<T>(Grid3DQuestion grid3dq, string questionId, VisualElements.Question veq, Declarator decl) where T : QuestionWithAnswers
        {
            Question childQuestion = FindQuestionFromQuestionId(grid3dq.Questions, questionId);
            if (childQuestion == null)
            {
                if (typeof(T) == typeof(GridQuestion))
                {
                    childQuestion = ModelQuestionFactory.CreateGridQuestion(veq, decl, questionId);
                }
                else if (typeof(T) == typeof(SingleQuestion))
                {
                    childQuestion = ModelQuestionFactory.CreateSingleQuestion(veq, decl, questionId);
                }
                else if (typeof(T) == typeof(MultiQuestion))
                {
                    childQuestion = ModelQuestionFactory.CreateMultiQuestion(veq, decl, questionId);
                }

                if (childQuestion != null)
                {
                    childQuestion.Text = GetText(!((GridLayout)veq.InputLayout).Transposed ? GetGrid3DBannerText() : GetGrid3dStatementText());
					grid3dq.Questions.Add(childQuestion);
                }
            }

            return (T)childQuestion;
        }

        /// <summary>
        /// Returns the text of the first label part of the statement in the current row, using
        /// RowOrder to turn the display row into a statement index. Returns null when the layout is
        /// not a grid.
        /// </summary>
        private LangObj GetGrid3dStatementText()
        {
            var gl = currentVisualElementQuestion.InputLayout as GridLayout;
            LangObj label = null;
            if (gl != null)
            {
                label = ((Label)gl.GetStatement(gl.RowOrder[grid3dCurrentRowIndex].Index).Parts[0]).text;
            }
            return label;
        }

        /// <summary>
        /// Returns the text of the next unmasked banner: a simple banner's text or a nested
        /// banner's main text. Returns null for other banner kinds or when the banners run out.
        /// </summary>
        private LangObj GetGrid3DBannerText()
        {
            LangObj label = null;
            Banner banner = GetGridBanner();
            var sb = banner as SimpleBanner;
            if (sb != null)
            {
                label = sb.text;
            }
            else
            {
                var nb = banner as NestedBanner;
                if (nb != null)
                {
                    label = nb.main;
                }
            }
            return label;
        }

        /// <summary>
        /// Returns the banner at grid3dBannerIndex. With moveToNext, masked banners are skipped
        /// first and the index then moves past the returned one. For [A, B masked, C], successive
        /// calls return A (index 1), C (index 3), then null (index 4). With moveToNext false, the
        /// current banner is returned and the index stays.
        /// </summary>
        private Banner GetGridBanner(bool moveToNext = true)
        {
            var gl = currentVisualElementQuestion.InputLayout as GridLayout;
            Banner banner = null;
            if (gl != null)
            {
                // Loaded once per question; QuestionEnd sets banners back to null.
                if (banners == null)
                {
                    banners = gl.GetBanners();
                }

                if (moveToNext)
                {
                    MoveGrid3DBannerIndexToNonMaskedBanner();
                }

                if (grid3dBannerIndex < banners.Count)
                {
                    banner = banners[grid3dBannerIndex] as Banner;
                }
            }
            // The index advances whenever moveToNext is set, even when no banner was found or the
            // layout is not a grid.
            if (moveToNext)
            {
                grid3dBannerIndex++;                
            }

            return banner;
        }

        /// <summary>
        /// Moves the index forward past masked banners. A null entry or a non-Banner entry stops
        /// the scan just like an unmasked banner. Banners must already be loaded.
        /// </summary>
        private void MoveGrid3DBannerIndexToNonMaskedBanner() {
            while (grid3dBannerIndex < banners.Count)
            {
                var b = banners[grid3dBannerIndex] as Banner;
                if (b == null || !b.IsColumnMasked)
                {
                    break;
                }
                grid3dBannerIndex++;
            }
        }

        /// <summary>
        /// Same find-or-create as Add3dGridChildQuestion, but it always creates a MultiQuestion,
        /// and the banner or statement text is chosen by the transposed flag.
        /// </summary>
        private MultiQuestion Add3dGridChildMultiQuestion(Grid3DQuestion grid3dq, string questionId, VisualElements.Question veq, Declarator decl)
        {
            MultiQuestion childQuestion = (MultiQuestion) FindQuestionFromQuestionId(grid3dq.Questions, questionId);
            if (childQuestion == null)
            {
                childQuestion = modelQuestionFactory.CreateMultiQuestion(veq, decl, questionId);
                if (!((GridLayout)veq.InputLayout).Transposed)
                {
                    childQuestion.Text = GetText(GetGrid3DBannerText());
                }
                else
                {
                    childQuestion.Text = GetText(GetGrid3dStatementText());
                }
                grid3dq.Questions.Add(childQuestion);
            }
            return childQuestion;
        }

        /// <summary>
        /// Single-choice children always take banner text, even in a transposed layout.
        /// </summary>
        private SingleQuestion Add3dGridChildSingleQuestion(Grid3DQuestion grid3dq, string questionId, VisualElements.Question veq, Declarator decl)
        {
            SingleQuestion childQuestion = (SingleQuestion) FindQuestionFromQuestionId(grid3dq.Questions, questionId);
            if (childQuestion == null)
            {
                childQuestion = modelQuestionFactory.CreateSingleQuestion(veq, decl, questionId);
                childQuestion.Text = GetText(GetGrid3DBannerText());
                grid3dq.Questions.Add(childQuestion);
            }
            return childQuestion;
        }

        /// <summary>
        /// Removes the current answer precode and its separator from the end of the declarator
        /// ident. With Ident "q5_c1_r2" and precode "r2", 8 - 2 - 1 = 5 characters remain, giving
        /// "q5_c1". The ident must end with "_" followed by current3dAnswerPrecode.
        /// </summary>
        private string Get3dGridChildQuestionIdFromDeclarator(Declarator decl)
        {
            return decl.Ident.Substring(0, decl.Ident.Length - current3dAnswerPrecode.Length - 1);
        }

        /// <summary>
        /// Gives each child question its own copy of a row answer. An existing answer with the same
        /// code is reused; otherwise the clone drops Other and gets a key made of child id, "_" and
        /// code. For example, child "q9_a" and code "2" give "q9_a_2".
        /// </summary>
        private static T CloneAndAddAnswerWithKeyTo3dGridChildQuestion<T>(T answer, QuestionWithAnswers childQuestion) where T : Answer, new()
        {
            T itemAnswer = FindAnswerFromPrecode<T>(childQuestion, answer.Code);
            if (itemAnswer == null)
            {
                itemAnswer = answer.Clone<T>();
                itemAnswer.Other = null;
                itemAnswer.Key = childQuestion.QuestionId + "_" + itemAnswer.Code;
                childQuestion.Answers.Add(itemAnswer);
            }
            return itemAnswer;
        }

        /// <summary>
        /// All label text passes through the metadata provider's GetXssStrippedAndHtmlEncodedText.
        /// </summary>
        private string GetText(LangObj langObj)
        {
            return modelQuestionFactory.MetaDataProvider.GetXssStrippedAndHtmlEncodedText(langObj);
        }

        /// <summary>
        /// Scale text comes from the domain member whose name equals the scale code. A null
        /// declarator or no matching member leaves the text unset.
        /// </summary>
        private void GetScaleLabels(Declarator decl, Scale scale)
        {
            if (decl == null)
            {
                return;
            }

            DomainMember dm = decl.Domain.GetMemberByName(scale.Code);

            if (dm != null)
            {
                scale.Text = GetText(dm.Value as LangObj);
            }          
        }

        private void GetScaleLabels(Input input, Scale scale)
        {
            GetScaleLabels(input.Decl, scale);
        }

        /// <summary>
        /// Maps the model question kind to the parse-tree type that selects the labelling rule.
        /// Anything that is not single, grid or 3D grid is labelled as multiple choice.
        /// </summary>
        private void GetAnswerLabels(Declarator decl, Answer answer, QuestionWithAnswers question)
        {
            GetAnswerLabels(decl, answer, question is SingleQuestion ? QuestionType.SingleChoice :
                question is GridQuestion ? QuestionType.GridSingle :
                question is Grid3DQuestion ? QuestionType.Grid3dSingle :
                QuestionType.MultipleChoice);             
        }

        /// <summary>
        /// There are two labelling rules. Without a domain, or for grid and multi questions, the
        /// answer takes the declarator's label and, for a NormalDeclarator, its right label, each
        /// only if still null. For single-choice and 3D-grid types with a domain, a null Text is
        /// taken from the domain member whose Ident equals the answer code. Other types with a
        /// domain get nothing.
        /// </summary>
        private void GetAnswerLabels(Declarator decl, Answer answer, QuestionType qt)
        {
            if (decl == null)
            {
                return;
            }

            // Both lambdas ignore their parameters and work on the captured decl and answer.
            Action<Declarator, Answer> declarationAnswer = (d, a) =>
                                                               {
                                                                   if (answer.Text == null)
                                                                   {
                                                                       answer.Text = GetText(decl.Label);
                                                                   }
                                                                   if (answer.RightText == null)
                                                                   {
                                                                       var normalDeclarator = decl as NormalDeclarator;
                                                                       if (normalDeclarator != null)
                                                                       {
                                                                           answer.RightText = GetText(normalDeclarator.LabelRight);
                                                                       }
                                                                   }
                                                               };

            Action<Declarator, Answer> domainAnswer =  (d, a) => {
                                                            // SingleOrDefault throws if two members share the
                                                            // code; no match leaves Text null.
                                                            var dm = decl.Domain.Members.Cast<DomainMember>().SingleOrDefault(m => m.Ident == answer.Code);
                                                            if (dm != null)
                                                            {
                                                                answer.Text = GetText(dm.Value as LangObj);
                                                            }
                                                       };

            if ((decl.Domain == null) ||
                (qt == QuestionType.GridSingle || qt == QuestionType.MultipleChoice))
            {
                declarationAnswer(decl, answer);
            }
            else if (qt == QuestionType.SingleChoice || qt == QuestionType.Grid3dSingle)
            {
                if (answer.Text == null)
                {
                    domainAnswer(decl, answer);
                }
            }
        }

        private void GetAnswerLabels(Input input, Answer answer, QuestionWithAnswers question)
        {
            GetAnswerLabels(input.Decl, answer, question);
        }

        /// <summary>
        /// Creates plain scales, which is the kind that may copy banner colour and weighting.
        /// </summary>
        private Scale AddScale(Declarator decl, string scalePrecode, GridQuestion gq, bool is3Dgrid = false)
        {
            return AddScale<Scale>(decl, scalePrecode, gq, is3Dgrid);
        }

        /// <summary>
        /// Finds or creates a scale by code. Only a plain Scale uses a banner. Outside a 3D grid it
        /// advances the banner index, so each new scale picks up the colour and weighting of the
        /// next unmasked banner. In a 3D grid it reads the current banner without advancing.
        /// HeaderScale takes no banner data.
        /// </summary>
        private Scale AddScale<T>(Declarator decl, string scalePrecode, GridQuestion gq, bool is3Dgrid = false)
            where T : Scale, new()
        {
            Scale scale = FindScaleFromPrecode(gq.Scales, scalePrecode);
            if (scale == null)
            {
                scale = new T { Code = scalePrecode };
                if (typeof(T) == typeof(Scale))
                {
                    var banner = GetGridBanner(!is3Dgrid) as SimpleBanner;
                    if (banner != null)
                    {
                        scale.BgColor = banner.BgColor;
                        scale.IsWeighted = banner.IsWeighted;
                    }
                }
                GetScaleLabels(decl, scale);
                gq.Scales.Add(scale);
            }
            return scale;
        }

        /// <summary>
        /// Multi answers carry both a flag and a value: "1" when checked, null otherwise.
        /// </summary>
        private void SetMultiCheckInputSelected(Declarator decl, Answer answer)
        {
            bool isMulti = IsCheckInputSelected(decl);
            answer.Selected = isMulti;
            answer.Value = isMulti ? "1" : null;
        }

        /// <summary>
        /// Grid answers store the raw display value of the row declarator; Selected is not touched.
        /// </summary>
        private void SetGridCheckInputSelected(Declarator decl, Answer answer)
        {
            answer.Value = runtimeCtxt.GetDispValue(decl);
        }

        /// <summary>
        /// A new answer picks up any pooled other-specify field for its code.
        /// </summary>
        private T CreateAnswer<T>(string code, string key = null, string value = null) where T: Answer, new()
        {
            var answer = new T()
                             {
                                 Code = code,
                                 Key = key,
                                 Value = value
                             };
            GetOtherField(code, answer);
            return answer;
        }

        /// <summary>
        /// Moves the pooled other field onto this answer and removes it from the pool, so it is
        /// attached only once. With no pooled entry, Other is left as it is.
        /// </summary>
        private void GetOtherField<T>(string code, T answer) where T: Answer, new() {
            if (!otherAnswersPool.ContainsKey(code))
            {
                return;
            }
            answer.Other = otherAnswersPool[code];
            otherAnswersPool.Remove(code);
        }

        /// <summary>
        /// Builds the navigation buttons. Resource labels are the defaults; unless the page uses
        /// ReverseActions navigation, non-empty page-level labels replace them.
        /// </summary>
        private void PrepareNavigation()
        {
            int navigationtype = GetNavigationType();

            string back = XssHelper.Strip(kernel.GetResource("WI_BACK").get(kernel.Respondent.LanguageId), true);
            string next = XssHelper.Strip(kernel.GetResource("WI_NEXT").get(kernel.Respondent.LanguageId), true);
            string ok = XssHelper.Strip(kernel.GetResource("WI_OK").get(kernel.Respondent.LanguageId), true);

            if (FsmPage.NavigationType != Tortebex.Lormenia.Authoring.Schema.CustomNavigationType.ReverseActions.ToString())
            {
                string answerNext = XssHelper.StripTags(FsmPage.NavigationBack.get(kernel.Respondent.LanguageId));
                if (!string.IsNullOrEmpty(answerNext)) back = answerNext;

                answerNext = XssHelper.StripTags(FsmPage.NavigationNext.get(kernel.Respondent.LanguageId));
                if (!string.IsNullOrEmpty(answerNext)) next = answerNext;

                answerNext = XssHelper.StripTags(FsmPage.NavigationOk.get(kernel.Respondent.LanguageId));
                if (!string.IsNullOrEmpty(answerNext)) ok = answerNext;
            }

            // Types 2 and 4 both show forward and back, with back enabled only for 4. Type 0 shows
            // only an Ok button posting under "__fwd". Any other value leaves Page.Navigation
            // unset, unless a continue link follows.
            switch (navigationtype)
            {
                case 2:
                case 4:
                    Page.Navigation = new Navigation
                    {
                        Forward = new Direction { Key = "__fwd", Value = HttpUtil.HtmlEncode(next), Enabled = true },
                        Back = new Direction { Key = "__bck", Value = HttpUtil.HtmlEncode(back), Enabled = navigationtype == 4 }
                    };
                    break;

                case 0:
                    Page.Navigation = new Navigation
                    {
                        Ok = new Direction { Key = "__fwd", Value = HttpUtil.HtmlEncode(ok), Enabled = true }
                    };
                    break;
            }
            // A continue link needs a Navigation object even when the switch created none.
            if (!string.IsNullOrEmpty(kernel.CLink))
            {
                if (Page.Navigation == null)
                {
                    Page.Navigation = new Navigation();
                }
                Page.Navigation.ContinueLink = new ContinueLink
                                                   {
                                                       Link = BuildContinueLink().ToString(),
                                                       Text = kernel.GetResource("WI_CLINK").get(kernel.Respondent.LanguageId)
                                                   };
            }
        }

        /// <summary>
        /// Rebuilds the continue link on the current host and scheme. CLink is split at '?': the
        /// first part becomes the path, and the second becomes the query with "__contenttype"
        /// appended. CLink must therefore contain a '?', and text after a second '?' is not used.
        /// </summary>
        private Uri BuildContinueLink()
        {
            IFormInfo ri = kernel.RequestInfo;
            var uri = new UriBuilder(ri.IsSecureConnection ? "https" : "http", ri.Host);            
            string[] pathAndQuery = kernel.CLink.Split('?');
            uri.Path = pathAndQuery[0];
            uri.Query = pathAndQuery[1] + "&__contenttype=" + ri.SurveyPageContentType;
            return uri.Uri;
        }

        /// <summary>
        /// Returns the entry of the dir whose maskID equals match, taken from the cached calculated
        /// order. Returns null for an empty match or when nothing matches.
        /// </summary>
        private DirEnt GetDirEnt(Dir dir, string match)
        {
            if (!string.IsNullOrEmpty(match))
            {
                return GetCalculatedOrder(dir).FirstOrDefault(d => d.maskID == match);
            }
            return null;
        }

        /// <summary>
        /// Keying on the loop qualifier keeps each loop iteration's order separate. ToList
        /// materializes the order once per key.
        /// </summary>
        private IEnumerable<DirEnt> GetCalculatedOrder(Dir dir)
        {
            var cacheKey = new DirEntCollectionCacheKey((Dir)dir, RuntimeContextProvider.CurrentContext.CurrentLoopQualifier);
            if (_dirEntriesCache.ContainsKey(cacheKey))
            {
                return _dirEntriesCache[cacheKey];
            }
            var cachedValue = dir.CalculatedOrder.Cast<DirEnt>().ToList();
            _dirEntriesCache[cacheKey] = cachedValue;
            return cachedValue;
        }

        #region IRenderer Members

        /// <summary>
        /// This and the following layout callbacks have empty bodies. The model is built only from
        /// the input, label, question and banner-content callbacks.
        /// </summary>
        public void ListLineEnd(ListLayout ll)
        {
        }

        public void ColumnSeparator()
        {
        }

        public void InputAreaBegin(VisualElements.Question q)
        {
        }

        public void InputAreaEnd(VisualElements.Question q)
        {
        }

        /// <summary>
        /// Telephone questions go straight to the page, with their hidden fields, without passing
        /// through currentQuestion.
        /// </summary>
        public void RenderTelephone(Telephone telephone)
        {
            Page.Questions.Add(ModelQuestionFactory.CreateTelephoneQuestion(telephone));
            AddTelephoneHiddenFields(telephone, null);
        }

        public void GridLayoutBegin(GridLayout gl, int rows, int cols, bool nestedBanners)
        {
        }

        public void GridLayoutEnd(GridLayout gl)
        {
        }

        public void GridBannersBegin(GridLayout gl)
        {
        }

        public void GridBannersBegin(GridLayout gl, int number)
        {
        }

        public void GridBannersEnd(GridLayout gl)
        {
        }

        public void GridBannersEnd(GridLayout gridLayout, int number)
        {
        }

        public void GridSubBannersBegin(GridLayout gl)
        {
        }

        public void GridSubBannersEnd(GridLayout gl)
        {
        }

        public void GridRowEnd(GridLayout gl)
        {
        }

        public void NestedBannerMain(NestedBanner nb)
        {
        }

        public void NestedBannerMain(NestedBanner nb, int number)
        {
        }

        public void NestedBannerSubsBegin(NestedBanner nb)
        {
        }

        public void NestedBannerSubsEnd()
        {
        }

        public void NestedBanner(SimpleBanner sb)
        {
        }

        public void NestedBanner(SimpleBanner sb, int number)
        {
        }

        public void SetBottomHeader()
        {
        }

        public void GridBarBannersBegin(GridLayout gl, int number)
        {
        }

        public void GridBarBannersBegin(GridLayout gl)
        {
        }

        public void GridBarBannersEnd(GridLayout gl)
        {
        }

        public void BarBanner(SimpleBanner sb, int barHeight)
        {
        }

        /// <summary>
        /// Banner content is traversed so that inputs or labels inside a banner reach the same
        /// callbacks. The banner number is ignored.
        /// </summary>
        public void SimpleBanner(SimpleBanner sb)
        {
            SimpleBanner(sb, 0);
        }

        public void SimpleBanner(SimpleBanner sb, int number)
        {
            if (sb.Content != null)
            {
                sb.Content.Traverse(this);
            }
        }

        public void EmptyCell(int number)
        {
        }

        public void GridStmtBegin(LayoutBox box)
        {
        }

        public void GridStmtEnd(LayoutBox box)
        {
        }

        public void GridCellEnd(LayoutBox box)
        {
        }

        public void ListCellBegin(LayoutBox box, int cellNo, int rowNumber)
        {
        }

        public void ListCellEnd(LayoutBox box)
        {
        }

        public void ListLayoutBegin(ListLayout ll, int lines)
        {
        }

        public void ListLayoutEnd(ListLayout ll)
        {
        }

        public void ListLineBegin(ListLayout ll, int lineNo)
        {
        }

        public void ContentSeparator()
        {
        }

        public string QuoteBegin { get; set; }

        public string QuoteEnd { get; set; }

        /// <summary>
        /// Returns null; list structures add nothing to the model.
        /// </summary>
        public string ListStruct(ListStruct listStruct)
        {
            return null;
        }

        /// <summary>
        /// Builds a searchable multi question from the search results, with a page size of 0
        /// treated as 20. Only the first pageSize hits are added, followed by exclusive and then
        /// other non-exclusive items; selected items go to AllSelectedAnswers. For HasMoreHits with
        /// 20 per page: 25 hits gives true, exactly 20 gives the caller's hasMoreHits, and 15 gives
        /// false.
        /// </summary>
        public void RenderSearchableMulti(SearchableMulti sm, List<SearchableListItem> searchElements, List<SearchableListItem> otherNonExclusiveElements,
            List<SearchableListItem> exclusiveElements, List<SearchableListItem> selectedElements, bool hasMoreHits, int pageSize)
        {
            if (pageSize == 0)
            {
                pageSize = 20;
            }
            currentQuestion = ModelQuestionFactory.CreateSearchableMultiQuestion(currentVisualElementQuestion, sm);
            var searchableMultiQuestion = (SearchableMultiQuestion) currentQuestion;
            if (OmitQuestionFromDynamicRequest(searchableMultiQuestion.QuestionId)) return;
            FillSearchableMultiAnswers(searchableMultiQuestion.Answers, searchElements.Take(pageSize));
            FillSearchableMultiAnswers(searchableMultiQuestion.Answers, exclusiveElements);
            FillSearchableMultiAnswers(searchableMultiQuestion.Answers, otherNonExclusiveElements);
            FillSearchableMultiAnswers(searchableMultiQuestion.AllSelectedAnswers, selectedElements);
            searchableMultiQuestion.HasMoreHits = (searchElements.Count > pageSize) || (searchElements.Count == pageSize && hasMoreHits);
            searchableMultiQuestion.PageSize = pageSize;
        }

        /// <summary>
        /// Each item's field name is the answer key, and its code is what follows the question id
        /// and separator: "q7_3" under "q7" gives "3". Other-specify items get an OtherAnswer keyed
        /// by the field name plus "_other", holding that field's display value.
        /// </summary>
        private void FillSearchableMultiAnswers(List<Answer> answersList, IEnumerable<SearchableListItem> searchableListItems)
        {
            foreach (var item in searchableListItems)
            {
                var current = runtimeCtxt.GetDecl(item.FieldName);
                var otherFieldName = item.FieldName + "_other";

                answersList.Add(new Answer
                {
                    Selected = item.IsSelected,
                    Text = item.Label,
                    Code = item.FieldName.Substring(currentQuestion.QuestionId.Length + 1),
                    Key = item.FieldName,
                    Other = current.IsOther()
                                ? new OtherAnswer
                                      {
                                          Key = otherFieldName,
                                          Required = runtimeCtxt.SurveyInfo.ValidateOtherSpecify,
                                          Value = runtimeCtxt.GetDispValue(runtimeCtxt.GetDecl(otherFieldName))
                                      }
                                : null,
                    Exclusive = current.IsExclusive(),
                    Value = runtimeCtxt.GetDispValue(current)
                });
            }
        }

        public IPlaceholder CreatePlaceholder()
        {
            return ModelQuestionFactory.CreatePlaceHolder();
        }

        public ISubstitutionElement CreateSubstitutionElement()
        {
            return ModelQuestionFactory.CreateSubstitutionElement();
        }

        /// <summary>
        /// Drop-down captions come from resources. A leaf must be chosen when the hierarchy forces
        /// it or is a snowflake hierarchy. The question stays in currentQuestion for QuestionEnd to
        /// add.
        /// </summary>
        public void RenderHierarchyQuestion(HierarchyQuestion h)
        {
            var q = ModelQuestionFactory.CreateHierarchyQuestion(currentVisualElementQuestion, h);
            q.OptionalText = GetDropdownCaptionText(h, "WI_HIERARCHY_OPTIONAL");
            q.SelectText = GetDropdownCaptionText(h, "WI_HIERARCHY_SELECT");
            q.ForceLowestLevel = h.ForceLeafSelection || IsSnowflakeHierarchy(h.Id);
            q.LanguageId = kernel.RespondentLanguageId;

            currentQuestion = q;
        }

        /// <summary>
        /// Info elements are added directly rather than through currentQuestion. A positive Chart
        /// value renders a chart. A masked info becomes a placeholder only when some trigger
        /// targets it, and QuestionEnd then adds that placeholder.
        /// </summary>
        public void RenderInfo(Info info)
        {
            if (OmitQuestionFromDynamicRequest(info.Id)) return;

            RenderingMonitor.LogQuestionUsage(info);
            if (info.Chart > 0)
                RenderChart(info);
            else
            {
                if (IsQuestionMasked(info))
                {
                    CreateQuestionPlaceholder(info);
                    QuestionEnd();
                }
                else
                {
                    Page.Questions.Add(ModelQuestionFactory.CreateInfoQuestion(info));
                }
            }
        }

        /// <summary>
        /// A masked element is kept as a placeholder only if it is the target of some trigger.
        /// Otherwise currentVisualElementQuestion is cleared so that QuestionEnd does not create a
        /// question from its statement.
        /// </summary>
        private void CreateQuestionPlaceholder(VisualElements.VisualElement question)
        {
            if (_dynamicQuestionTriggers.Any(t => t.Value.Contains(question.Id))) //check if this question needs to be submitted
            {
                currentQuestion = ModelQuestionFactory.CreateQuestionPlaceholder(question.Id);
            }
            else
            {
                currentVisualElementQuestion = null;
                return;
            }
        }

        /// <summary>
        /// In a dynamic callback, a question is skipped unless it is a target of the current
        /// trigger, and every question is skipped while the error flag is set. Normal requests skip
        /// nothing.
        /// </summary>
        private bool OmitQuestionFromDynamicRequest(string id)
        {
            return RequestInfo.IsDynamicQuestionCallback && (!_triggeredQuestions.Contains(id) || Kernel.ErrorManager.ErrorFlag);
        }

        /// <summary>
        /// Turns chart data into data sets. For a GridSingle source, each change of data id starts
        /// a new set labelled with that declarator's label; other sources put all points in one
        /// unlabelled set. ix restarts at 0 for each set, so labels match points by position: ids
        /// [a, a, b, b] give two sets whose points use clabs[0] and clabs[1].
        /// </summary>
        private void RenderChart(Info info)
        {
            Chart chart = ModelQuestionFactory.CreateChart(info);
            ChartDataSet cds = getChartData(info);

            // A quota definition with no limits adds a set that carries only an explanatory label.
            if (kernel.GetQuotaDefinition(DatabaseTypeHelper.GetDatabaseType(kernel.RequestInfo.IsTest), info.Id).QuotaLimits.Length == 0)
            {
                chart.DataSets.Add(new DataSet
                                                   {
                                                       Label = "Answer count is 0 or exceeding the count supported by chart."
                                                   });
            }

            QuestionStmt qstmt = kernel.DeclaratorStatementManager.GetQStmt(info.ChartFor);
            string ident = null;
            Declarator decl;

            DataSet dataSet = null;
            int ix = 0;

            for (int i = 0; i < cds.cdata.Count; i++)
            {
                string cdataId = cds.cdataIds[i];

                // Create a new data set for each decl
                if (ident == null || cds.SourceNodeType == QuestionType.GridSingle && cdataId != ident)
                {
                    ident = cdataId;
                    decl = qstmt.Declarators[cdataId];

                    dataSet = new DataSet();

                    if (cds.SourceNodeType == QuestionType.GridSingle)
                    {
                        dataSet.Label = modelQuestionFactory.MetaDataProvider.GetXssStrippedAndHtmlEncodedText(decl.Label);
                    }

                    chart.DataSets.Add(dataSet);

                    ix = 0;
                }

                // The count is cast to int, and the chart data set turns it into a percentage.
                int dataPoint = (int)cds.cdata[i];
                dataSet.DataPoints.Add(new DataPoint
                                                   {
                                                       Count = dataPoint,
                                                       Percent = cds.Percentage(dataPoint),
                                                       Label = cds.clabs[ix++]
                                                   });
            }

            chart.TotalCount = cds.Total;
            Page.Questions.Add(chart);
        }

        /// <summary>
        /// Only choice and grid statements qualify. QuestionEnd uses this to add such a question
        /// even when no input produced a model question.
        /// </summary>
        private bool QuestionCouldHaveAnswers(VisualElements.Question q)
        {
            QuestionStmt qstmt = q.VisualStmt as QuestionStmt;
            if (qstmt == null) return false;

            switch (qstmt.QuestionType)
            {
                case QuestionType.SingleChoice:
                case QuestionType.MultipleChoice:
                case QuestionType.GridSingle:
                case QuestionType.Grid3dSingle:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Rendering order for a question: skip it if omitted, take the geolocation shortcut, call
        /// QuestionBegin, then traverse the input layout, whose callbacks build currentQuestion.
        /// After that, prefix/suffix data and validations are filled, and QuestionEnd adds the
        /// question to the page. Masked questions skip the traversal and may become placeholders.
        /// </summary>
        public void RenderQuestion(VisualElements.Question question)
        {
            if (OmitQuestionFromDynamicRequest(question.Id))
            {
                return;
            }

            RenderingMonitor.LogQuestionUsage(question);
            var qstmt = question.VisualStmt as QuestionStmt;
            if (qstmt != null)
            {
                // Geolocation questions are added directly, bypassing QuestionBegin and
                // QuestionEnd.
                if (qstmt.NodeType == QuestionnaireNodeType.QBGeoLocation)
                {
                    RenderGeoLocation(question);
                    return;
                }
            }

            QuestionBegin(question);

            if (!IsQuestionMasked(question))
            {
                InputAreaBegin(question);
                question.InputLayout.Traverse(this);
                InputAreaEnd(question);
                ModelRendererMetaDataProvider.FillMultiPrefixSuffix(currentQuestion as IMultiOpenPrefixSuffix, currentVisualElementQuestion);
                ModelQuestionFactory.MetaDataProvider.FillValidations(currentQuestion);
            }
            else
            {
                CreateQuestionPlaceholder(question);
            }
            
            QuestionEnd();
        }

        private void RenderGeoLocation(VisualElements.Question q)
        {
            Page.Questions.Add(ModelQuestionFactory.CreateGeolocationQuestion(q));
        }

        /// <summary>
        /// For a non-transposed 3D grid, the row's maskID becomes the current answer precode. Every
        /// row restarts the banner walk and records the row index used for statement text.
        /// </summary>
        public void GridRowBegin(GridLayout gl, int rowNum)
        {
            if (currentVisualElementQuestion.InputLayout.questionType.ToLower(CultureInfo.InvariantCulture) == "grid3d" &&
                !gl.Transposed)
            {
                DirEntCollection rows = gl.RowOrder;
               current3dAnswerPrecode = rows[rowNum].maskID;
            }
            grid3dBannerIndex = 0;
            grid3dCurrentRowIndex = rowNum;
        }

        /// <summary>
        /// Rank inputs are rendered as NumbersText open inputs with the same declarator and id,
        /// through the normal open-input path.
        /// </summary>
        public void RankInputProcess(RankInput ri)
        {
            var openInput = new OpenInput(ri.Decl, 3, 1, false, false, string.Empty, OpenType.NumbersText, ri.Id, null);
            OpenInputProcess(openInput);
        }

        /// <summary>
        /// Open inputs take one of three paths: login questions; regular open-ended inputs,
        /// including other-specify fields of multi and 3D-grid questions; or, in the final else,
        /// other-specify fields of single and grid questions.
        /// </summary>
        public override void OpenInputProcess(OpenInput oi)
        {
            base.OpenInputProcess(oi);
            // Login pages gather all their inputs into one LogOn question, created by the first
            // input.
            if (currentVisualElementQuestion.Id == "Internal_Login" || currentVisualElementQuestion.Id == "Internal_Login_failed")
            {
                if (currentQuestion == null)
                {
                    currentQuestion = ModelQuestionFactory.CreateLogOn(currentVisualElementQuestion, oi);
                }
                ModelQuestionFactory.AddLoginDetails((LogOn)currentQuestion, currentVisualElementQuestion, oi);
            }
            else
            {
                // In a grid, an open declarator is an other-specify field. Its metadata comes from
                // the non-open declarator whose ident starts the open ident.
                Declarator decl = IsGridOther(oi) ? GetNormalDeclaratorForGridOther(oi) : oi.Decl;
                if (currentQuestion == null)
                {
                    currentQuestion = modelQuestionFactory.CreateOpenInputQuestion(currentVisualElementQuestion, oi, decl);
                }
                else if (oi.OpenContext != OpenType.HiddenValue) {
                    // Later inputs add metadata to the existing question; hidden values do not.
                    modelQuestionFactory.FillQuestionMetadata(currentQuestion, currentVisualElementQuestion, decl);
                }

                // since CreateOpenInputQuestion knows nothing about GridLayout it returns simple OpenQuestion
                // or OpenTextListQuestion so we should use knowledge here
                Action<Question> fillGridRowsColumns = q => {
                    // Date questions get one row and keep their Cols; other open questions take
                    // both rows and cols from the input.
                    if (q is OpenTextListQuestion)
                    {
                        var q2 = (OpenTextListQuestion) q;
                        q2.Rows = oi.rows;
                        q2.Cols = oi.cols;
                    } else if (q is OpenQuestion)
                    {
                        var q2 = (OpenQuestion)q;
                        q2.Rows = q is DateQuestion ? 1 : oi.rows;
                        if (!(q is DateQuestion))
                        {
                            q2.Cols = oi.cols;
                        }
                    }
                };

                // When either size is -3, or the input is a hidden value, the input goes to the
                // else branch and is handled as an other-specify field.
                if (oi.cols != -3 && oi.rows != -3 && oi.OpenContext != OpenType.HiddenValue)
                {
                    fillGridRowsColumns(currentQuestion);

                    var oq = currentQuestion as OpenQuestion;
                    // DateQuestion is also an OpenQuestion, so it is tested before the generic
                    // OpenQuestion branch.
                    if (currentQuestion is DateQuestion)
                    {
                        var displayValue = GetOpenInputDisplayValue(oi);
                        if (!string.IsNullOrEmpty(displayValue))
                        {
                            // With no errors, the display value is parsed in the current culture
                            // and written back as yyyy-MM-dd in invariant culture. With errors,
                            // the display value is kept unchanged.
                            if (currentQuestion.Errors == null || currentQuestion.Errors.Count == 0)
                            {
                                var dt = Convert.ToDateTime(displayValue, Thread.CurrentThread.CurrentCulture);                                
                                oq.Value = String.Format(
                                    CultureInfo.InvariantCulture,
                                    "{0:yyyy-MM-dd}",
                                    dt);
                            }
                            else
                            {
                                oq.Value = displayValue;                         
                            }                                
                        }                        
                    }
                    else if (currentQuestion is ImageUploadQuestion)
                    {
                        var displayValue = GetOpenInputDisplayValue(oi);
                        if (!string.IsNullOrEmpty(displayValue))
                        {
                            oq.Value = displayValue;
                        }
                    }
                    else if (currentQuestion is OpenQuestion)
                    {
                        var displayValue = GetOpenInputDisplayValue(oi);
                        if (!string.IsNullOrEmpty(displayValue))
                        {
                            oq.Value = displayValue;
                        }
                    }
                    else if (currentQuestion is PasswordQuestion)
                    {
                        var pq = (PasswordQuestion)currentQuestion;
                        pq.Cols = oi.cols;
                    }
                    else if(currentQuestion is GeolocationQuestion)
                    {
                        // Geolocation reads the raw display value, not the encoded one, and parses
                        // it into latitude and longitude.
                        var displayValue = runtimeCtxt.GetDispValue(oi.Decl);
                        if (!string.IsNullOrEmpty(displayValue))
                        {
                            var geopoint = GeoPoint.ParseString(displayValue);
                            var geolocationQ = (GeolocationQuestion)currentQuestion;
                            geolocationQ.Latitude = geopoint.Latitude;
                            geolocationQ.Longitude = geopoint.Longitude;
                        }
                    }
                    else if(currentQuestion is MultiQuestion)
                    {
                        //this is an 'other-specify' for a multichoice question
                        var questionWithAnswers = currentQuestion as QuestionWithAnswers;
                        // The answer code is the part of the input id after the question id and
                        // separator: "q4_5" under "q4" gives "5". An answer is added only if none
                        // exists; its Value is the typed text and its exclusivity comes from the
                        // declarator.
                        var questionId = oi.Id.Substring(currentQuestion.QuestionId.Length + 1, oi.Id.Length - currentQuestion.QuestionId.Length - 1);
                        var answerWithValue = FindAnswerFromPrecode<Answer>(questionWithAnswers, questionId);
                        if (answerWithValue == null)
                        {
                            var dirEnt = GetDirEnt(((QuestionStmt)currentVisualElementQuestion.VisualStmt).VarCols[0].Dir, questionId);

                            bool isGroupAnswer = dirEnt != null && dirEnt.IsGroupAnswer;
                            CreateAndAddAnswer<Answer>(questionWithAnswers, oi.Decl, isGroupAnswer, questionId, GetOpenInputDisplayValue(oi), (d, a) =>
                                                                          {
                                                                              a.Exclusive = oi.Decl.IsExclusive();
                                                                          });
                        }
                    }
                    else if (currentQuestion is Grid3DQuestion)
                    {
                        // In a 3D grid, an open input is a cell of a multi child question whose id
                        // is the declarator ident minus the row precode. The cloned row answer in
                        // that child holds the typed text.
                        var grid3dq = (Grid3DQuestion) currentQuestion;
                        Answer grid3DAnswer = RenderGrid3DAnswer(grid3dq);
                        string questionId = Get3dGridChildQuestionIdFromDeclarator(oi.Decl);
                        MultiQuestion childq = Add3dGridChildMultiQuestion(grid3dq, questionId, currentVisualElementQuestion, oi.Decl);
                        fillGridRowsColumns(childq);

                        GetAnswerLabels(oi, grid3DAnswer, childq);
                        Answer itemAnswer = CloneAndAddAnswerWithKeyTo3dGridChildQuestion(grid3DAnswer, childq);
                        itemAnswer.Value = GetOpenInputDisplayValue(oi);
                    }
                }
                else
                {
                    // See if Answers already contain this one, then just update Value with the returned Text
                    var questionWithAnswers = (QuestionWithAnswers)currentQuestion;
                    // For example, Ident "q2_4_other" under question "q2" gives "4_other", then
                    // "4". The ident must end with "_other".
                    string answerPrecode = oi.Decl.Ident.Substring(currentQuestion.QuestionId.Length + 1);
                    string answerPrecodeShort = answerPrecode.Substring(0, answerPrecode.Length - "_other".Length);

                    Answer answerWithValue = FindAnswerFromPrecode<Answer>(questionWithAnswers, answerPrecodeShort);

                    var otherAnswer = new OtherAnswer
                                          {
                                              Key = oi.Decl.Ident,
                                              Value = GetOpenInputDisplayValue(oi),
                                              Required = runtimeCtxt.SurveyInfo.ValidateOtherSpecify,
                                              Cols = oi.cols,
                                              Rows = oi.rows
                                          };

                    // If the answer already exists, the other field attaches at once. Otherwise it
                    // waits in the pool until an answer with that code is created. Dictionary.Add
                    // throws if the same code is pooled twice before it is claimed.
                    if (answerWithValue != null)
                    {
                        answerWithValue.Other = otherAnswer;
                    }
                    else
                    {
                        otherAnswersPool.Add(answerPrecodeShort, otherAnswer);
                    }
                }
            }
            // Records that the page itself renders the "l" field, so PageEnd skips its hidden one.
            if (oi.Decl.Ident != null && oi.Decl.Ident.Equals("l"))
            {
                languageQuestionDefinedOnPage = true;
            }
        }

        /// <summary>
        /// Returns the first non-open NormalDeclarator of the statement whose ident is a prefix of
        /// the open input's ident. Throws ArgumentException when there is none.
        /// </summary>
        private Declarator GetNormalDeclaratorForGridOther(OpenInput openInput)
        {
            var qStmt = (QuestionStmt) currentVisualElementQuestion.VisualStmt;
            foreach (DictionaryEntry de in qStmt.Declarators)
            {
                var normalDeclarator = de.Value as NormalDeclarator;
                if (normalDeclarator != null && !normalDeclarator.IsOpen() && openInput.Decl.Ident.StartsWith(normalDeclarator.Ident))
                {
                    return normalDeclarator;
                }
            }
            throw new ArgumentException("Unable to find matching NormalDeclarator for open input", "openInput");
        }

        /// <summary>
        /// The layout type check ignores case; only plain grids qualify, not 3D grids.
        /// </summary>
        private bool IsGridOther(OpenInput openInput)
        {
            return currentVisualElementQuestion.InputLayout.questionType.ToLower(CultureInfo.InvariantCulture) == "grid" &&
                openInput.Decl.IsOpen();
        }

        /// <summary>
        /// Transposed 3D grids take the answer precode from the column. A columnNumber below 0
        /// leaves the precode unchanged.
        /// </summary>
        public void GridCellBegin(LayoutBox box, LangObj colLabel, int columnNumber, int rowNumber, bool gridIn3dGrid)
        {
            isGridIn3dGrid = gridIn3dGrid;
            if (currentVisualElementQuestion.InputLayout.questionType.ToLower(CultureInfo.InvariantCulture) == "grid3d" &&
                columnNumber >= 0)
            {

                var gridLayout = currentVisualElementQuestion.InputLayout as GridLayout;
                if (gridLayout != null && gridLayout.Transposed)
                {
                    DirEntCollection columns = gridLayout.ColumnOrder;
                    current3dAnswerPrecode = columns[columnNumber].maskID;
                }
            }
        }

        /// <summary>
        /// The first check input creates currentQuestion, and later ones add metadata to it. What
        /// follows depends on the question kind: 3D grid, multi, single or grid.
        /// </summary>
        public void CheckInputProcess(CheckInput ci)
        {
            if (currentQuestion == null)
            {
                currentQuestion = ModelQuestionFactory.CreateCheckInputQuestion(currentVisualElementQuestion, ci);
            }
            else
            {
                modelQuestionFactory.FillQuestionMetadata(currentQuestion, currentVisualElementQuestion, ci.Decl);
            }
            var grid3dq = currentQuestion as Grid3DQuestion;


            var question = currentQuestion as GridQuestion;
            var singleQuestion = currentQuestion as SingleQuestion;
            var multiQuestion = currentQuestion as MultiQuestion;
            VarColCollection varcols = ((QuestionStmt) currentVisualElementQuestion.VisualStmt).VarCols;

            bool isGroupAnswer = false;
            Answer answer;

            if (grid3dq != null)
            {
                answer = RenderGrid3DAnswer(grid3dq);
                SetAnswerImages(ci, answer);
                // Coded declarators in a 3D grid become one of two things. They are either cells
                // of a nested grid child, with the scale taken from ci.Value and the banner not
                // advanced, or options of a single child keyed by the declarator ident.
                if (ci.Decl.IsCoded())
                {
                    if (isGridIn3dGrid)
                    {
                        string questionId = Get3dGridChildQuestionIdFromDeclarator(ci.Decl);
                        GridQuestion childq = Add3dGridChildQuestion<GridQuestion>(grid3dq, questionId, currentVisualElementQuestion, ci.Decl);
                        GetAnswerLabels(ci, answer, childq);
                        var childAnswer = CloneAndAddAnswerWithKeyTo3dGridChildQuestion(answer, childq);
                        SetGridCheckInputSelected(ci.Decl, childAnswer);
                        AddScale(ci.Decl, ci.Value, childq, true);
                    }
                    else
                    {
                        string key = ci.Decl.Ident;
                        SingleQuestion childq = Add3dGridChildSingleQuestion(grid3dq, key, currentVisualElementQuestion, ci.Decl);
                        GetAnswerLabels(ci, answer, childq);

                        // Single children get a plain clone that keeps the row answer's key, and
                        // it is added without checking for an existing code. The option is
                        // selected, and the child's Value set, when the display value equals its
                        // code.
                        Answer itemAnswer = answer.Clone<Answer>();
                        itemAnswer.Other = null;
                        string displayValue = runtimeCtxt.GetDispValue(ci.Decl);
                        if (displayValue == itemAnswer.Code) {
                            itemAnswer.Selected = true;
                            childq.Value = displayValue;
                        }

                        childq.Answers.Add(itemAnswer);
                    }
                }
                else
                {
                    // Uncoded declarators are multi cells. The row answer gets exclusivity, and
                    // group info from the VarCol whose question id matches. The cloned child
                    // answer is checked when the display value is "1".
                    answer.Exclusive = ci.Decl.IsExclusive();

                    string questionId = Get3dGridChildQuestionIdFromDeclarator(ci.Decl);
                    MultiQuestion childq = Add3dGridChildMultiQuestion(grid3dq, questionId, currentVisualElementQuestion, ci.Decl);

                    VarCol v =
                        ((QuestionStmt) currentVisualElementQuestion.VisualStmt).VarCols.Cast<VarCol>().FirstOrDefault(
                            vc1 => vc1.QuestionId == questionId);
                    if (v != null)
                    {
                        isGroupAnswer = GetDirEnt(v.Dir, answer.Code).IsGroupAnswer;
                        SetHeaderInfo(isGroupAnswer, answer);
                    }

                    GetAnswerLabels(ci, answer, childq);

                    Answer itemAnswer = CloneAndAddAnswerWithKeyTo3dGridChildQuestion(answer, childq);
                    SetMultiCheckInputSelected(ci.Decl, itemAnswer);
                }
            }
            else
            {
                // Answer code from the input id: "q4_5" under "q4" gives "5". The grid branch
                // recomputes it.
                var questionName = ci.Id.Substring(currentQuestion.QuestionId.Length + 1, ci.Id.Length - currentQuestion.QuestionId.Length - 1);
                if (multiQuestion != null)
                {
                    DirEnt dirEnt = GetDirEnt(varcols[0].Dir, questionName);
                    isGroupAnswer = dirEnt != null && dirEnt.IsGroupAnswer;
                    answer = CreateAndAddAnswer<Answer>(multiQuestion, ci.Decl, isGroupAnswer, questionName, null, SetMultiCheckInputSelected);
                    answer.Exclusive = ci.Decl.IsExclusive();
                    SetAnswerImages(ci, answer);
                }
                else if (singleQuestion != null)
                {
                    // Group info for single choice comes from the domain's own Dir, and only for a
                    // domain without an external list; otherwise isGroupAnswer stays false. The
                    // answer code is the input's value, not the id suffix.
                    if (ci.Decl.Domain != null && ci.Decl.Domain.ExternalList == null && ci.Decl.Domain.Dir != null)
                    {
                        var dir = GetDirEnt(ci.Decl.Domain.Dir, questionName);
                        isGroupAnswer = dir != null && dir.IsGroupAnswer;
                    }
                    Action<Declarator, Answer> selectedAction = (d, a) =>
                                                                    {
                                                                        System.String displayValue = runtimeCtxt.GetDispValue(d);
                                                                        a.Selected = displayValue == a.Code;
                                                                        if (a.Selected)
                                                                        {
                                                                            singleQuestion.Value = a.Code;
                                                                        }
                                                                    };
                    answer = CreateAndAddAnswer<Answer>(singleQuestion, ci.Decl, isGroupAnswer, ci.Value, null, selectedAction);
                    SetAnswerImages(ci, answer);
                }
                else if (question != null) // Grid
                {
                    string scalePrecode = ci.Value;
                    string displayValue = runtimeCtxt.GetDispValue(ci.Decl);
                    DirEntCollection ranowOrder = ci.Decl.Domain.Dir.CalculatedOrder;
                    // Removes the question id, the scale code and two separators. "q3_r1_2" under
                    // "q3" with scale "2" keeps 7 - 2 - 1 - 2 = 2 characters from index 3, giving
                    // "r1".
                    questionName = ci.Id.Substring(currentQuestion.QuestionId.Length + 1,
                                ci.Id.Length - currentQuestion.QuestionId.Length - scalePrecode.Length - 2);

                    // Add scales data to question once
                    GridQuestion gridQuestion = question;
                    // Scales are built once, on the grid's first cell, from the domain's
                    // calculated order. Group headers become HeaderScale and take no banner.
                    if (gridQuestion.Scales.Count == 0)
                    {
                        foreach (DirEnt dirEnt in ranowOrder)
                        {
                            DomainMember dm = ci.Decl.Domain.Members[dirEnt.Index];
                            if (dirEnt.IsGroupHeader)
                            {
                                AddScale<HeaderScale>(ci.Decl, dm.Ident, gridQuestion);
                            }
                            else
                            {
                                var scale = AddScale(ci.Decl, dm.Ident, gridQuestion);
                                SetHeaderInfo(dirEnt.IsGroupAnswer, scale);
                            }
                        }
                    }
                    // Single throws unless exactly one scale has the input's value as its code.
                    SetAnswerImages(ci, gridQuestion.Scales.Single(x => x.Code == scalePrecode));
                    RenderGridAnswer(gridQuestion, ci, questionName, displayValue);
                }
            }

            if (ci.Decl.Ident == "l")
            {
                languageQuestionDefinedOnPage = true;
            }
        }

        private void SetAnswerImages(CheckInput ci, IAnswerImages answer)
        {
            answer.DefaultImage = GetAbsoluteImageUrl(ci.DefaultImageUrl);
            answer.HoverImage = GetAbsoluteImageUrl(ci.HoverImageUrl);
            answer.SelectedImage = GetAbsoluteImageUrl(ci.SelectedImageUrl);
        }

        /// <summary>
        /// Labels mark group headers. For 3D grids, each VarCol is processed with the child type
        /// implied by its declarator: normal means single choice, compound grid means grid, and
        /// other compound means multi. Other question types use only the first VarCol.
        /// </summary>
        public void LabelProcess(Label label)
        {
            var qStmt = (QuestionStmt)currentVisualElementQuestion.VisualStmt;
            if (qStmt == null) return;
            
            VarColCollection varCols = qStmt.VarCols;
            QuestionType qType = qStmt.QuestionType;
            if (qType == QuestionType.Grid3dSingle)
            {
                foreach (VarCol varCol in qStmt.VarCols)
                {
                    var declarator = qStmt.Declarators[varCol.QuestionId];
                    if (declarator is NormalDeclarator)
                    {
                        qType = QuestionType.SingleChoice;
                    }
                    else if (declarator is CompoundDeclarator)
                    {
                        qType = ((CompoundDeclarator) declarator).IsGrid ? QuestionType.GridSingle : QuestionType.MultipleChoice;
                    }
                    ProcessVarCol(label, qStmt, varCol, qType);
                }
            }
            else
            {
                ProcessVarCol(label, qStmt, varCols[0], qType);
            }
        }

        /// <summary>
        /// Adds a header answer for a label that names a group-header entry. Labels for ordinary
        /// entries, or labels with no matching declarator, add nothing.
        /// </summary>
        private void ProcessVarCol(Label label, QuestionStmt stmt, VarCol varCol, QuestionType qt)
        {
            var normalDeclarators = varCol.Decls.OfType<NormalDeclarator>().ToList();
            var maskId = label.MaskId;
            Dir dir = varCol.Dir;

            var declarator = FindHeaderAnswerDeclarator(qt, varCol, normalDeclarators, maskId);
            if (declarator == null)
            {
                return;
            }

            DirEnt dirEnt = null;

            // MetaData, Ranow order must be fully attached by now
            if (qt == QuestionType.SingleChoice && declarator.Domain != null && declarator.Domain.ExternalList == null)
            {
                // Single choice with an internal domain looks the mask up in the domain's Dir
                // instead of the VarCol's Dir.
                dir = declarator.Domain.Dir;
            }
			// Grid and multi declarators without a domain get one built from the VarCol's Dir;
			// this changes the declarator itself.
			if (qt == QuestionType.GridSingle || qt == QuestionType.MultipleChoice)
            {
                if (declarator.Domain == null)
                {
					declarator.Domain = new Domain(varCol.Dir);
                }
            }
            dirEnt = GetDirEnt(dir, maskId);

            if (dirEnt == null || !dirEnt.IsGroupHeader)
            {
                return;
            }

            // A new question is created from the first non-header declarator, falling back to the
            // header declarator when there is none.
            NormalDeclarator nd = normalDeclarators.FirstOrDefault(d => !d.IsHeaderAnswer);
            if (currentQuestion == null)
            {
                currentQuestion = ModelQuestionFactory.CreateQuestion(currentVisualElementQuestion, nd ?? declarator);
            }
            if (currentQuestion is GridQuestion)
            {
                CreateGridAnswerAndScale<HeaderAnswer>(declarator, null, maskId);
            } else if (currentQuestion is SingleQuestion)
            {
                CreateAndAddAnswer<HeaderAnswer>((SingleQuestion)currentQuestion, declarator, dirEnt.IsGroupAnswer, maskId);
            } else if (currentQuestion is MultiQuestion)
            {
                CreateAndAddAnswer<HeaderAnswer>((MultiQuestion)currentQuestion, declarator, dirEnt.IsGroupAnswer, maskId);
            } else if (currentQuestion is Grid3DQuestion)
            {
                // 3D grids keep one header answer per mask id on the parent. It is labelled once
                // and copied into the child question for this VarCol, creating that child if
                // needed.
                var grid3dq = (Grid3DQuestion) currentQuestion;
                HeaderAnswer answerWithHeader = FindAnswerFromPrecode<HeaderAnswer>(grid3dq, maskId);
                if (answerWithHeader == null)
                {
                    answerWithHeader = CreateAndAddAnswer<HeaderAnswer>(grid3dq, declarator, dirEnt.IsGroupAnswer, maskId);
                }
                if (string.IsNullOrEmpty(answerWithHeader.Text))
                {
                    GetAnswerLabels(declarator, answerWithHeader, qt);
                }

                QuestionWithAnswers childq = null;
                if (nd != null)
                {
                    if (qt == QuestionType.GridSingle)
                    {
                        childq = Add3dGridChildQuestion<GridQuestion>(grid3dq, varCol.QuestionId,
                                                                      currentVisualElementQuestion, nd);
                    }
                    else if (qt == QuestionType.SingleChoice)
                    {
                        childq = Add3dGridChildQuestion<SingleQuestion>(grid3dq, varCol.QuestionId,
                                                                        currentVisualElementQuestion, nd);

                    } 
                    else if (qt == QuestionType.MultipleChoice)
                    {
                        childq = Add3dGridChildQuestion<MultiQuestion>(grid3dq, varCol.QuestionId,
                                                                       currentVisualElementQuestion, nd);
                    }
                    if (childq != null)
                    {
                        CloneAndAddAnswerWithKeyTo3dGridChildQuestion(answerWithHeader, childq);
                    }
                }
            }
        }

        /// <summary>
        /// A single normal declarator is used as is. When there are several, only a header-answer
        /// declarator that matches the mask qualifies.
        /// </summary>
        private NormalDeclarator FindHeaderAnswerDeclarator(QuestionType qt, VarCol varCol,
            List<NormalDeclarator> normalDeclarators, string maskId)
        {
            if (normalDeclarators.Count == 1)
            {
                return normalDeclarators.FirstOrDefault();
            }

            return normalDeclarators.FirstOrDefault(d => IsProperHeaderAnswer(qt, varCol, d, maskId));
        }

        /// <summary>
        /// Grid types compare the ident with the mask id; others compare it with the VarCol
        /// question id, "_" and the mask id, so "q6" and "g1" give "q6_g1". Comparisons ignore
        /// case, and an empty mask never matches.
        /// </summary>
        private bool IsProperHeaderAnswer(QuestionType qt, VarCol varCol, NormalDeclarator declarator, string maskId)
        {
            if (!declarator.IsHeaderAnswer || String.IsNullOrEmpty(maskId))
            {
                return false;
            }

            if (qt == QuestionType.Grid3dSingle || qt == QuestionType.GridSingle)
            {
                return declarator.Ident.Equals(maskId, StringComparison.InvariantCultureIgnoreCase);
            }

            return declarator.Ident.Equals(varCol.QuestionId + "_" + maskId, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Order matters here. Labels and header info come first, then any pooled other field, and
        /// the answer joins the list before selectedAction runs. YesNo questions clear the key
        /// last, after selectedAction has seen it.
        /// </summary>
        private T CreateAndAddAnswer<T>(QuestionWithAnswers question, Declarator decl, bool hasHeader, string answerPrecode = null, string answerValue = null, Action<Declarator,Answer> selectedAction = null) where T : Answer, new()
        {
            var answer = new T
                             {
                                 Code = answerPrecode,                            
                                 Key = decl.Ident,
                                 Value = answerValue
                             };
            GetAnswerLabels(decl, answer, question);
            SetHeaderInfo(hasHeader, (IListMember)answer);

            if (!string.IsNullOrEmpty(answerPrecode))
            {
                GetOtherField(answerPrecode, answer);
            }

            question.Answers.Add(answer);
            if (selectedAction != null)
            {
                selectedAction(decl, answer);
            }
            if (question.QuestionType == ModelQuestionType.YesNo)
            {
                answer.Key = null;
            }

            return answer;
        }

        private void SetHeaderInfo(bool hasHeader, IListMember answer)
        {
            answer.HasHeader = hasHeader;
        }

        /// <summary>
        /// Finds or creates a row answer in the current grid; a null scale precode adds no scale.
        /// Labels and the display value are refreshed even for an existing answer.
        /// </summary>
        private T CreateGridAnswerAndScale<T>(Declarator decl, string scalePrecode, string answerPrecode) where T : Answer, new()
        {
            var gridQuestion = (GridQuestion) currentQuestion;
            if (!string.IsNullOrEmpty(scalePrecode)) {
                AddScale(decl, scalePrecode, gridQuestion);
            }
            
			T answer = FindAnswerFromPrecode<T>(gridQuestion, answerPrecode);
            if (answer == null)
            {
                answer =  CreateAnswer<T>(answerPrecode, decl.Ident);
                gridQuestion.Answers.Add(answer);
            }
            GetAnswerLabels(decl, answer, gridQuestion);
            SetGridCheckInputSelected(decl, answer);
            return answer;
        }

        /// <summary>
        /// Only URLs starting with "/isa" (in any case) are made absolute against BaseUrl. This
        /// happens only when the request has a Uri and the combination parses; all other URLs come
        /// back unchanged.
        /// </summary>
        private string GetAbsoluteImageUrl(string url)
        {
            System.Uri absoluteUri;
            if (!string.IsNullOrEmpty(url) && url.StartsWith("/isa", StringComparison.OrdinalIgnoreCase) && RequestInfo.Uri != null && System.Uri.TryCreate(new System.Uri(BaseUrl), url, out absoluteUri))
            {
                return absoluteUri.AbsoluteUri;
            }
            return url;
        }

        #endregion

        /// <summary>
        /// Entry point for each page. The state bag and Page are reset, and FsmPage is set before
        /// navigation and progress read it. PageBegin writes the hidden fields before any question
        /// renders.
        /// </summary>
        public StringBuffer Display(FSM_Page fsmPage)
        {
            StateBag.Clear();
            Page = ModelQuestionFactory.CreatePage();

            FsmPage = fsmPage;

            CreateLoopContextString();

            PrepareNavigation();
            PrepareProgressbar();

            PageBegin(fsmPage);

            var qorder = fsmPage.Dir.CalculatedOrder;
            kernel.EmptyPage = true;
            foreach (DirEnt de in qorder)
            {
                var q = fsmPage.VisualElements[de.Index];
                kernel.CurrentQuestionIdRendered = q.Id;

                bool isMasked = IsQuestionMasked(q);
                // Outside a dynamic callback, every element is traversed. In a callback, only the
                // trigger's targets and masked elements are traversed, and the indexer requires
                // the trigger to be a key of the map.
                if (!RequestInfo.IsDynamicQuestionCallback || _dynamicQuestionTriggers[RequestInfo.DynamicQuestionTrigger].Contains(q.Id) || isMasked)
                {
                    q.Traverse(this);
                    kernel.EmptyPage = false;
                }
            }
            // A page whose questions are all end blocks also counts as empty, and All is true when
            // there are no questions at all.
            kernel.EmptyPage |= Page.Questions.All(q => q.QuestionType == ModelQuestionType.EndBlock);

            PageEnd();
            pagebuf.ProcessBufferContents();
            
            return pagebuf;
        }

        /// <summary>
        /// An element is masked when it has a positive mask id whose condition evaluates false.
        /// Legacy searchable multi requests never count as masked.
        /// </summary>
        private bool IsQuestionMasked(VisualElements.VisualElement el)
        {
            return el.VisualStmt != null && el.VisualStmt.QuestionMaskId > 0
                                         && !runtimeCtxt.EvalCondition(el.VisualStmt.QuestionMaskId) && !RequestInfo.IsLegacySearchableMultiRequest;
        }

        /// <summary>
        /// Adds the language field unless the page rendered one. CATI pages report final status,
        /// ITS and interview duration in whole seconds, so a start 150 seconds before the end gives
        /// "150". Without a response set, fixed error values are sent.
        /// </summary>
        private void PageEnd()
        {
            if (!languageQuestionDefinedOnPage)
            {
                AddHiddenInput(pagebuf, "l", kernel.RespondentLanguageId, false, false);
            }
            if (kernel.CurrentSurveyChannel == SurveyChannels.Cati)
            {
                string its;
                string status;
                string timestamp = null;
                if (kernel.ResponseSet != null)
                {
                    its = kernel.Its?.ToString();
                    status = kernel.Status;
                    // A missing end time is taken as now; without a start time, the duration stays
                    // null.
                    var endTime = kernel.InterviewEnd ?? DateTime.Now;
                    if (kernel.InterviewStart != null)
                    {
                        timestamp = ((int)(endTime.ToUniversalTime() - kernel.InterviewStart.Value.ToUniversalTime()).TotalSeconds).ToString();
                    }
                }
                else
                {
                    its = LormeniaConstants.ITS.ConsoleExit.ToString("d");
                    status = "error";
                    timestamp = "0";
                }

                AddHiddenInput(pagebuf, "__statusFinal", status, false, false);
                AddHiddenInput(pagebuf, "__itsFinal", its, false);
                AddHiddenInput(pagebuf, "__interviewDurationFinal", timestamp, false);
            }

            if (RequestInfo.IsDigitalFeedbackRequest)
            {
                AddHiddenInput(pagebuf, "__digital_feedback", "1", false, false);
            }
        }

        /// <summary>
        /// Progress is set only when the progress manager reports the bar visible for this page and
        /// call block state.
        /// </summary>
        private void PrepareProgressbar()
        {
            if (progressManager.IsProgressBarVisible((FSM_Page)FsmPage, kernel.CallBlockState))
            {
                var pb = new ProgressBar(
                    progressManager.GetProgressFraction(FsmPage, kernel.LoopContext), null, null, null, true);
                Page.Progress = pb.Percentage;
            }
        }

        /// <summary>
        /// The first drop-down creates currentQuestion. On a LogOn question, the "l" drop-down
        /// becomes its Language question instead of being merged into the LogOn.
        /// </summary>
        public void DropDownProcess(DropDown dd)
        {
            Question question;
            if (currentQuestion == null)
            {
                currentQuestion = ModelQuestionFactory.CreateDropDownQuestion(currentVisualElementQuestion, dd);
                question = currentQuestion;
            }
            else if (currentQuestion is LogOn && dd.Id == "l")
            {
                question = ModelQuestionFactory.CreateLanguageDropDownQuestion(dd);
                ((LogOn) currentQuestion).Language = (SingleQuestion)question;
            }
            else
            {
                modelQuestionFactory.FillQuestionMetadata(currentQuestion, currentVisualElementQuestion, dd.Decl);
                question = currentQuestion;
            }
            var grid3dq = question as Grid3DQuestion;
            var question1 = question as GridQuestion;
            var simpleQuestion = question as SingleQuestion;
            DirEntCollection ranowOrder = dd.Decl.Domain.Dir.CalculatedOrder;
            string displayValue = runtimeCtxt.GetDispValue(dd.Decl);
            if (simpleQuestion != null)
            {
                Action<Declarator, Answer> selectedAction = (d, a) =>
                                                             {
                                                                 a.Selected = displayValue == a.Code;
                                                                 if (a.Selected)
                                                                 {
                                                                     simpleQuestion.Value = a.Code;
                                                                 }
                                                             };
                // Every domain entry becomes an option, in calculated order, with group headers as
                // HeaderAnswer. Selection compares each code with the declarator's display value.
                foreach (DirEnt dirEnt in ranowOrder)
                {
                    DomainMember dm = dd.Decl.Domain.Members[dirEnt.Index];
                    if (dirEnt.IsGroupHeader)
                    {
                        CreateAndAddAnswer<HeaderAnswer>(simpleQuestion, dd.Decl, dirEnt.IsGroupAnswer, dm.Ident, null, selectedAction);
                    }
                    else
                    {
                        CreateAndAddAnswer<Answer>(simpleQuestion, dd.Decl, dirEnt.IsGroupAnswer, dm.Ident, null, selectedAction);
                    }
                }
            }
            else if (question1 != null)
            {
                // The row code is the drop-down id after the question id and separator.
                var questionName = dd.Id.Substring(question1.QuestionId.Length + 1);
                GridQuestion gridQuestion = question1;
                if (gridQuestion.Scales.Count == 0)
                {
                    foreach (DirEnt dirEnt in ranowOrder)
                    {
                        DomainMember dm = dd.Decl.Domain.Members[dirEnt.Index];
                        if (dirEnt.IsGroupHeader)
                        {
                            AddScale<HeaderScale>(dd.Decl, dm.Ident, gridQuestion);
                        }
                        else
                        {
                            var scale = AddScale(dd.Decl, dm.Ident, gridQuestion);
                            SetHeaderInfo(dirEnt.IsGroupAnswer, scale);
                        }
                    }
                }
                RenderGridAnswer(gridQuestion, dd, questionName, displayValue);
            }
            else if (grid3dq != null)
            {
                Answer grid3DAnswer = RenderGrid3DAnswer(grid3dq);
                string questionId = Get3dGridChildQuestionIdFromDeclarator(dd.Decl);
                GridQuestion childq = Add3dGridChildQuestion<GridQuestion>(grid3dq, questionId,
                                                                           currentVisualElementQuestion, dd.Decl);
                ModelQuestionFactory.MetaDataProvider.FillDropDownProperties(childq, dd);
                GetAnswerLabels(dd, grid3DAnswer, childq);
                // In a 3D grid, scales are added once per child and do not advance the banner
                // index.
                if (childq.Scales.Count == 0)
                {
                    foreach (DirEnt dirEnt in ranowOrder)
                    {
                        DomainMember dm = dd.Decl.Domain.Members[dirEnt.Index];
                        AddScale(dd.Decl, dm.Ident, childq, true);
                    }
                }
                Answer itemAnswer = CloneAndAddAnswerWithKeyTo3dGridChildQuestion(grid3DAnswer, childq);
                itemAnswer.Value = displayValue;
            }
            if (dd.Decl.Ident != null && dd.Decl.Ident.Equals("l"))
            {
                languageQuestionDefinedOnPage = true;
            }
        }

        /// <summary>
        /// Starts a question: records its id, keeps the page's first question id, and clears the
        /// model question so the next input creates a new one.
        /// </summary>
        public override void QuestionBegin(VisualElements.Question q)
        {
            runtimeCtxt.CurrentQuestionId = q.Id;
            FirstQuestionID = FirstQuestionID ?? q.Id;

            currentVisualElementQuestion = q;
            currentQuestion = null;
        }

        /// <summary>
        /// A choice or grid question that produced no model question is still created from its
        /// first declarator. Any resulting question then gets its trigger targets and is added to
        /// the page, and all per-question state is cleared.
        /// </summary>
        private void QuestionEnd()
        {
            if (currentQuestion == null && currentVisualElementQuestion != null && QuestionCouldHaveAnswers(currentVisualElementQuestion))
            {
                currentQuestion = ModelQuestionFactory.CreateQuestion(currentVisualElementQuestion, ((QuestionStmt)currentVisualElementQuestion.VisualStmt).Declarators.First);
            }

            if (currentQuestion != null)
            {
                GenerateTriggerTargets(currentQuestion);
                Page.Questions.Add(currentQuestion);
                currentQuestion = null;
            }

            currentVisualElementQuestion = null;

            banners = null;
        }

        /// <summary>
        /// Only questions that implement ITriggerQuestion and are keys of the trigger map get the
        /// target set.
        /// </summary>
        private void GenerateTriggerTargets(Question question)
        {

            if ((question is ITriggerQuestion) && _dynamicQuestionTriggers.ContainsKey(question.QuestionId))
            {
                var t = question as ITriggerQuestion;
                t.TriggerTargets = _dynamicQuestionTriggers[question.QuestionId];
            }
        }

        /// <summary>
        /// Finds or creates a row answer by code. A new one takes the display value, group info
        /// from the layout's row order, and labels. An existing one without text gets labels and
        /// value, while one with text is left alone, so later cells of the same row change nothing.
        /// </summary>
        private void RenderGridAnswer(QuestionWithAnswers grid, Input input,
            string answerPrecode, string displayValue)
        {
            // See if Answers already contain this one, then just update the Value with that Text
            Answer answerWithValue = FindAnswerFromPrecode<Answer>(grid, answerPrecode);
            if (answerWithValue == null)
            {
                answerWithValue = CreateAnswer<Answer>(answerPrecode, input.Decl.Ident, displayValue);
                var dirEnt = currentVisualElementQuestion.InputLayout.RowOrder.Cast<DirEnt>().FirstOrDefault(de1 => de1.maskID == answerPrecode);
                bool isGroupAnswer = dirEnt != null && dirEnt.IsGroupAnswer;
                SetHeaderInfo(isGroupAnswer, answerWithValue);
                GetAnswerLabels(input, answerWithValue, grid);
                grid.Answers.Add(answerWithValue);
            }
            else if (answerWithValue.Text == null)
            {
                GetAnswerLabels(input, answerWithValue, grid);
                answerWithValue.Value = displayValue;
            }
        }

        /// <summary>
        /// Row answer on the 3D question itself for current3dAnswerPrecode, created without a key;
        /// child questions receive clones of it.
        /// </summary>
        private Answer RenderGrid3DAnswer(Grid3DQuestion grid3D)
        {
            Answer rowAnswer = FindAnswerFromPrecode<Answer>(grid3D, current3dAnswerPrecode);
            if (rowAnswer == null)
            {
                rowAnswer = CreateAnswer<Answer>(current3dAnswerPrecode);
                var dirEnt = currentVisualElementQuestion.InputLayout.RowOrder.Cast<DirEnt>().FirstOrDefault(de1 => de1.maskID == current3dAnswerPrecode);
                bool isGroupAnswer = dirEnt != null && dirEnt.IsGroupAnswer;
                SetHeaderInfo(isGroupAnswer, rowAnswer);
                grid3D.Answers.Add(rowAnswer);
            }
            return rowAnswer;
        }

        /// <summary>
        /// The first input creates the question. A non-empty value gets a playback URL from the
        /// registered media capture URL provider, built from the project, the value, the respondent
        /// id and sid, the request's "__sid__" and the request Uri.
        /// </summary>
        public override void VideoCaptureInputProcess(VideoCaptureInput input)
        {
            base.VideoCaptureInputProcess(input);
            if (currentQuestion == null)
            {
                currentQuestion = modelQuestionFactory.CreateVideoCaptureQuestion(currentVisualElementQuestion, input.Decl, input);
            }

            var videoCaptureQuestion = currentQuestion as VideoCaptureQuestion;
            if (videoCaptureQuestion != null)
            {
                videoCaptureQuestion.Value = runtimeCtxt.GetDispValue(input.Decl);
                if (!string.IsNullOrEmpty(videoCaptureQuestion.Value))
                {
                    videoCaptureQuestion.CapturedMediaURL = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<Tortebex.Lormenia.SurveyEngine.Common.ISurveyMediaCaptureUrlProvider>().GetVideoCaptureUrl(kernel.RequestInfo.ProjectId, videoCaptureQuestion.Value, kernel.Respondent.RespondentId.ToString(), kernel.Respondent.Sid, kernel.RequestInfo.GetString("__sid__"), kernel.RequestInfo.Uri);
                }
            }
        }

        /// <summary>
        /// Follows the video path, but asks the provider for the audio capture URL.
        /// </summary>
        public override void AudioCaptureInputProcess(AudioCaptureInput input)
        {
            base.AudioCaptureInputProcess(input);
            if (currentQuestion == null)
            {
                currentQuestion = modelQuestionFactory.CreateAudioCaptureQuestion(currentVisualElementQuestion, input.Decl, input);
            }
            
            var audioCaptureQuestion = currentQuestion as AudioCaptureQuestion;
            if (audioCaptureQuestion != null)
            {
                audioCaptureQuestion.Value = runtimeCtxt.GetDispValue(input.Decl);
                if (!string.IsNullOrEmpty(audioCaptureQuestion.Value))
                {
                    audioCaptureQuestion.CapturedMediaURL = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator.Locator.GetService<Tortebex.Lormenia.SurveyEngine.Common.ISurveyMediaCaptureUrlProvider>().GetAudioCaptureUrl(kernel.RequestInfo.ProjectId, audioCaptureQuestion.Value, kernel.Respondent.RespondentId.ToString(), kernel.Respondent.Sid, kernel.RequestInfo.GetString("__sid__"), kernel.RequestInfo.Uri);
                }
            }
        }
    }
}
