/*
 * Copies metadata from authored visual elements, their parse-tree question statements and
 * declarators onto rendering-model pages and questions. FillQuestionMetaData is the main entry
 * point and runs a fixed sequence of fillers. Each filler casts the question to an optional
 * interface or subclass and returns early when the cast fails. Constraint data is found by
 * scanning the question statement's constraint collections for the first fact keyed by the
 * declarator's Ident. Displayed text is localized through the shared Kernel, then XSS-stripped and
 * HTML-encoded. FillMultiItemsSelected runs before FillIsRequired because the MULTI branch reads
 * the min, max and equal values it may set.
 */
using System;
using System.Collections.Generic;
using Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.ExtensionMethods;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.ModelRendererValidation;
using Tortebex.Lormenia.SurveyEngine.Runtime.Services;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using AnswerImagesSettings = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.AnswerImagesSettings;
using LowerLimitDataType = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.LowerLimitDataType;
using Question = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.Question;
using QuestionType = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.QuestionType;
using UpperLimitDataType = Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel.UpperLimitDataType;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
	public partial class ModelRendererMetaDataProvider
	{
		/// <summary>
		/// Shared runtime state: respondent language, survey info, resources and the error manager
		/// all come from here.
		/// </summary>
		private readonly Kernel _kernel;

		public ModelRendererMetaDataProvider(Kernel kernel)
		{
			_kernel = kernel;
		}

		private int RespondentLanguageId
		{
			get { return _kernel.RespondentLanguageId; }
		}

		/// <summary>
		/// If the survey hides its name, SurveyTitle is an empty string; otherwise it is the
		/// encoded title, or the encoded Name when the title encodes to nothing, and it can be null
		/// when both are empty.
		/// </summary>
		public void FillPageProperties(Page page)
		{
			var surveyInfo = _kernel.RuntimeContext.SurveyInfo;

			var title = string.Empty;

			if (!surveyInfo.DontShowSurveyNameInBrowserTitle)
			{
				title = GetXssStrippedAndHtmlEncodedText(surveyInfo.title);
				if (String.IsNullOrEmpty(title))
				{
					title = GetXssStrippedAndHtmlEncodedText(surveyInfo.Name);
				}
			}

			page.SurveyTitle = title;
		}

		/// <summary>
		/// Order matters: FillIsRequired reads multi-select limits written by
		/// FillMultiItemsSelected, so moving it earlier would change the required flag for MULTI
		/// questions.
		/// </summary>
		public void FillQuestionMetaData(Question question, Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Question veq, Declarator decl)
		{
			FillBaseProperties(question, veq);
			FillErrorMessages(question, veq);
			FillReadOnly(question, decl);
			// Each "as" cast yields null for questions without that capability, and the filler
			// then does nothing.
			FillNumericProperties(question as INumericQuestion, veq, decl);
			FillMaxLength(question as IMaxLength, veq, decl);
			FillMultiItemsSelected(question as IMultiItemsSelected, veq, decl);
			FillMultiSum(question as IMultiSum, veq, decl);
			FillIsRequired(question, veq, decl, _kernel);
			FillImagesInAnswers(question, veq);
			FillAnswerImagesSettings(question, veq);

			// Questions that expose a key get their QuestionId as the key.
			var iKey = question as IKey;
			if (iKey != null)
			{
				iKey.Key = question.QuestionId;
			}
		}

		private static void FillImagesInAnswers(Question question, Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Question veq)
		{
			var questionWithAnswers = question as QuestionWithAnswers;
			if (questionWithAnswers == null)
			{
				return;
			}
			// Copied as-is, so false is written too and overwrites any earlier true.
			questionWithAnswers.UseImagesInAnswers = veq.InputLayout.UseAnswerImages;
		}

		/// <summary>
		/// Settings are created only when answer images are on; sizes get a "px" suffix, so an
		/// ImageWidth of 120 becomes "120px".
		/// </summary>
		private void FillAnswerImagesSettings(Question question, Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Question veq)
		{
			var questionWithAnswers = question as QuestionWithAnswers;
			if (questionWithAnswers == null || !veq.InputLayout.UseAnswerImages)
			{
				return;
			}

		    questionWithAnswers.AnswerImagesSettings = new AnswerImagesSettings
		    {
		        UseAnswerImages = true,
		        ImageWidth = veq.InputLayout.ImageWidth + "px",
		        ImageHeight = veq.InputLayout.ImageHeight + "px"
		    };
		}

		internal void FillGridMetadata(GridQuestion question, GridLayout gl)
		{
			if (gl == null)
			{
				return;
			}
			question.StarRating = gl.StarRating;
			question.GridBars = gl.GridBars;
			question.Carousel = gl.Carousel;
			// Reads StarRating assigned just above, so star-rating grids always get false here,
			// whatever the layout's GridBarsExcludeWeighted says.
			question.GridBarsExcludeNonWeighted = !question.StarRating && gl.GridBarsExcludeWeighted;
			question.HorizontalRatingScale = gl.HorizontalRatingScale;
			question.HorizontalRatingScaleExcludeNonScored = gl.HorizontalRatingScaleExcludeNonScored;
		}

		/// <summary>
		/// Validation texts are resolved lazily: each resource name is looked up and read in the
		/// respondent's language.
		/// </summary>
		public void FillValidations(Question question)
		{
			ValidationProviderBase.CreateValidations(question, resourceName => _kernel.GetResource(resourceName).get(_kernel.RuntimeContext.Respondent.LanguageId));
		}

		private static void FillReadOnly(Question question, Declarator decl)
		{
			// Only ever sets true; a question that is already read-only stays so even when the
			// declarator is enabled.
			if (decl.Disabled)
			{
				question.ReadOnly = true;
			}
		}

		public void FillBaseProperties(Question question, VisualElement visualElement)
		{
			var questionStmt = visualElement.VisualStmt as QuestionStmt;
			// Title, text and instructions are skipped for MultiRefusal statements, except for
			// Grid3DQuestion, which always gets them.
			if (questionStmt == null || questionStmt.QuestionType != Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree.QuestionType.MultiRefusal || question is Grid3DQuestion)
			{
				question.Title = GetXssStrippedAndHtmlEncodedText(visualElement.Title);
				question.Text = GetXssStrippedAndHtmlEncodedText(visualElement.Text);
				question.Instructions = GetXssStrippedAndHtmlEncodedText(visualElement.Comment);
			}

			// A category is assigned only when the statement maps this exact QuestionId; otherwise
			// the existing value is kept.
			if (questionStmt != null && questionStmt.QuestionCategories != null && questionStmt.QuestionCategories.ContainsKey(question.QuestionId))
			{
				question.Category = questionStmt.QuestionCategories[question.QuestionId];
			}
		}

		internal string GetXssStrippedAndHtmlEncodedText(LangObj langObj)
		{
			// A missing LangObj yields null rather than an empty string.
			return langObj != null ? GetXssStrippedAndHtmlEncodedText(langObj.get(RespondentLanguageId)) : null;
		}

		private static string GetXssStrippedAndHtmlEncodedText(String text)
		{
		    // Empty input and empty output both become null, which lets callers such as
		    // FillPageProperties test for a missing value and fall back.
		    if (String.IsNullOrEmpty(text)) return null;

		    var result = StringLib.HtmlEncode(SecurityServices.StripXSS(text, true, "iframe"));

		    return !String.IsNullOrEmpty(result) ? result : null;
		}

		public void FillDropDownProperties(Question question, DropDown dd = null)
		{
			var dropDown = question as IDropDown;
			if (dropDown == null)
			{
				return;
			}
			// The default prompt comes from the WI_SELECT_PROMPT resource; a DropDown with an
			// OverrideTitle replaces it.
			dropDown.DropDownSelectPrompt = _kernel.GetResource("WI_SELECT_PROMPT").get(_kernel.Respondent.LanguageId);
			dropDown.DropDown = true;

			if (dd != null && dd.OverrideTitle != null)
			{
				dropDown.DropDownSelectPrompt = dd.OverrideTitle.get(_kernel.Respondent.LanguageId);
			}
		}

		/// <summary>
		/// Decides question.Required: a value that is already true is kept, and "other" and
		/// header-answer declarators are left untouched; every other case may overwrite the flag.
		/// </summary>
		private static void FillIsRequired(Question question, VisualElement veq, Declarator decl, Kernel kernel)
		{
			if (question.Required)
			{
			}
			else if (decl.IsOther())
			{
				// custom "other" required, nothing to do here
			}
			else if (decl.IsHeaderAnswer)
			{
				// nothing to do here
			}
			else
			{
				//an exception for MULTI: "Min()requested" overrides all
				if (question.QuestionType == QuestionType.MultiSelect)
				{
					var multiItemsSelectedFact = GetMultiItemsSelectedFact(veq, decl);

					// An explicit Required or NotRequired on the multi-items fact wins; a missing
					// fact counts as None and falls through to the default rules.
					switch (multiItemsSelectedFact != null ? multiItemsSelectedFact.AnswerRequiredType : Authoring.Schema.AnswerRequiredType.None)
					{
						case Authoring.Schema.AnswerRequiredType.Required:
							question.Required = true;
							break;

						case Authoring.Schema.AnswerRequiredType.NotRequired:
							question.Required = false;
							break;

						default:
							var isExclusiveAnswerSelection = HasConstraintRule(veq, decl, LogicalConstraint.ConstraintRules.ExclusiveAnswerSelection);
							var multiQuestion = (MultiQuestion)question;
							// Examples: Equal=2 gives true; Min=1 with no Max gives true; Min=3
							// with Max=2 gives false because the range is empty; Min=0 gives
							// false.
							var isMinBiggerThanZero = multiQuestion.MultiItemsSelectedEqual.HasValue && multiQuestion.MultiItemsSelectedEqual.Value > 0 || multiQuestion.MultiItemsSelectedMin.HasValue && multiQuestion.MultiItemsSelectedMin.Value > 0 && (!multiQuestion.MultiItemsSelectedMax.HasValue || multiQuestion.MultiItemsSelectedMax.Value >= multiQuestion.MultiItemsSelectedMin.Value);
							if (isExclusiveAnswerSelection)
							{
								// With an exclusive-answer rule, the survey-wide
								// ValidateExclusivity setting decides instead of the min/equal
								// limits.
								question.Required = kernel.RuntimeContext.SurveyInfo.ValidateExclusivity;
							}
							else if (isMinBiggerThanZero)
							{
								question.Required = true;
							}
							else
							{
								question.Required = false;
							}
							break;
					}
				}
				else if ((question is SingleQuestion || question is OpenQuestion
					|| question is GridQuestion || question is RankingQuestion) && kernel.RuntimeContext.SurveyInfo.ValidateRequired == false)
				{
					question.Required = false;
				}
				else
				{
					// Remaining cases are required exactly when a Requested logical constraint has
					// a fact for this declarator.
					question.Required = HasConstraintRule(veq, decl, LogicalConstraint.ConstraintRules.Requested);
				}

				if (question.Required)
				{
					// Ranking and open-text-list questions are made optional again when their
					// multi-items fact explicitly sets a minimum of 0.
					if (question is RankingQuestion || question is OpenTextListQuestion)
					{
						var multiItemsSelectedFact = GetMultiItemsSelectedFact(veq, decl);
						if (multiItemsSelectedFact != null && multiItemsSelectedFact.IsMinimumSet && multiItemsSelectedFact.Minimum == 0)
						{
							question.Required = false;
						}
					}
				}
			}
		}

		private static void FillNumericProperties(INumericQuestion question, VisualElement veq, Declarator decl)
		{
			if (question == null)
			{
				return;
			}

			// Lower and upper limits are applied independently, each only when the fact marks it
			// valid; inclusive flags map to ItemInclusive or ItemExclusive.
			var rangeFact = GetLogicalFact(veq, decl, LogicalConstraint.ConstraintRules.Range) as RangeFact;
			if (rangeFact != null)
			{
				if (rangeFact.IsMinValid)
				{
					question.LowerLimit = rangeFact.Min;
					question.LowerLimitType = rangeFact.MinInclusive ? LowerLimitDataType.ItemInclusive : LowerLimitDataType.ItemExclusive;
				}
				if (rangeFact.IsMaxValid)
				{
					question.UpperLimit = rangeFact.Max;
					question.UpperLimitType = rangeFact.MaxInclusive ? UpperLimitDataType.ItemInclusive : UpperLimitDataType.ItemExclusive;
				}
			}

			// Scale and precision come from the first NumConstraint fact for this declarator.
			var numFact = GetFact<NumFact, NumConstraint>(veq, decl, s => s.NumConstraints);
			if (numFact != null)
			{
				question.Scale = numFact.Scale;
				question.Precision = numFact.Precision;
			}
		}

		private static void FillMaxLength(IMaxLength question, VisualElement veq, Declarator decl)
		{
			if (question == null)
			{
				return;
			}

			// The size fact's FieldWidth becomes the input's maximum length.
			var sizeFact = GetFact<SizeFact, SizeConstraint>(veq, decl, s => s.SizeConstraints);
			if (sizeFact != null)
			{
				question.MaxLength = sizeFact.FieldWidth;
			}
		}

		public void FillSliderProperties(ISlider question, bool slider)
		{
			if (question == null)
			{
				return;
			}
			question.Slider = slider;
		}

		/// <summary>
		/// Both arguments must be non-null; otherwise the question keeps its current rating-scale
		/// settings.
		/// </summary>
		public void FillHorizontalRatingScaleProperties(SingleQuestion question, ListLayout listLayout)
		{
			if (question == null)
			{
				return;
			}
			if (listLayout == null)
			{
				return;
			}
			question.HorizontalRatingScale = listLayout.HorizontalRatingScale;
			question.HorizontalRatingScaleExcludeNonScored = listLayout.HorizontalRatingScaleExcludeNonScored;
			question.NonScoredAnswerIndexes = listLayout.NonScoredAnswerIndexes;
		}

		private static void FillMultiItemsSelected(IMultiItemsSelected question, VisualElement veq, Declarator decl)
		{
			if (question == null)
			{
				return;
			}

			// Only the limits the fact marks as set are written, so unset ones keep their previous
			// values.
			var multiItemsSelectedFact = GetMultiItemsSelectedFact(veq, decl);
			if (multiItemsSelectedFact != null)
			{
				if (multiItemsSelectedFact.IsEqualSet)
				{
					question.MultiItemsSelectedEqual = multiItemsSelectedFact.Equal;
				}
				if (multiItemsSelectedFact.IsMaximumSet)
				{
					question.MultiItemsSelectedMax = multiItemsSelectedFact.Maximum;
				}
				if (multiItemsSelectedFact.IsMinimumSet)
				{
					question.MultiItemsSelectedMin = multiItemsSelectedFact.Minimum;
				}
			}
		}

		internal static void FillMultiPrefixSuffix(IMultiOpenPrefixSuffix question, VisualElement veq)
		{
			if (question == null)
			{
				return;
			}
			if (veq.InputPrefix != null)
			{
				// Prefix and suffix are converted with ToString and then HTML-encoded if encoding
				// is enabled.
				question.InputPrefix = HtmlHelper.HtmlEncodeIfEnabled(veq.InputPrefix.ToString());
			}
			if (veq.InputSuffix != null)
			{
				question.InputSuffix = HtmlHelper.HtmlEncodeIfEnabled(veq.InputSuffix.ToString());
			}
		}

		private void FillMultiSum(IMultiSum question, VisualElement veq, Declarator decl)
		{
			if (question == null)
			{
				return;
			}

			var multiSumFact = GetFact<ControlMultiSumFact, ControlMultiSumConstraint>(veq, decl, s => s.ControlMultiSumConstraints);
			if (multiSumFact != null)
			{
				if (multiSumFact.IsEqualSet)
				{
					question.MultiSumEqual = multiSumFact.Equal;
				}
				if (multiSumFact.IsMaximumSet)
				{
					question.MultiSumMax = multiSumFact.Maximum;
				}
				if (multiSumFact.IsMinimumSet)
				{
					question.MultiSumMin = multiSumFact.Minimum;
				}
				// AutoSum is true only for a list layout that enables it, and it is set only when
				// a multi-sum fact exists.
				var multiVq = veq as Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Question;
				if (multiVq != null)
				{
					var layout = multiVq.InputLayout as Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.ListLayout;
					question.AutoSum = layout != null && layout.AutoSum;
				}
			}

			// Set for every multi-sum question, fact or not: a non-empty EqualsRepresentation is
			// used; otherwise the WI_AUTOSUM_EQUALS resource in the respondent's language.
			question.EqualsRepresentation = veq.EqualsRepresentation != null && !string.IsNullOrEmpty(veq.EqualsRepresentation.ToString()) ? veq.EqualsRepresentation.ToString() : _kernel.GetResource("WI_AUTOSUM_EQUALS").get(_kernel.Respondent.LanguageId);
		}

		/// <summary>
		/// VisualStmt must be null or a QuestionStmt, since the direct cast throws otherwise; the
		/// result is true when any logical constraint with this rule has a fact for the
		/// declarator's Ident.
		/// </summary>
		public static bool HasConstraintRule(VisualElement veq, Declarator decl, LogicalConstraint.ConstraintRules constraintRule)
		{
			var questionStmt = (QuestionStmt)veq.VisualStmt;

			if (questionStmt != null)
			{
				var lrc = questionStmt.LogicalConstraints;

				if (lrc != null && lrc.Count > 0)
				{
					foreach (var item in lrc)
					{
						var logConstr = item as LogicalConstraint;
						if (logConstr != null && logConstr.ConstraintRule == constraintRule && ((Constraint)logConstr).Facts.ContainsKey(decl.Ident))
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Same search as HasConstraintRule, but returns the first matching constraint's fact, or
		/// null.
		/// </summary>
		private static LogicalFact GetLogicalFact(VisualElement veq, Declarator decl, LogicalConstraint.ConstraintRules constraintRule)
		{
			var questionStmt = (QuestionStmt)veq.VisualStmt;

			if (questionStmt != null)
			{
				var lrc = questionStmt.LogicalConstraints;

				if (lrc != null && lrc.Count > 0)
				{
					foreach (var item in lrc)
					{
						var logConstr = item as LogicalConstraint;
						if (logConstr != null && logConstr.ConstraintRule == constraintRule && ((Constraint)logConstr).Facts.ContainsKey(decl.Ident))
						{
							return (LogicalFact)((Constraint)logConstr).Facts[decl.Ident];
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// The fact of the first constraint of the given kind on the question that has one for
		/// the declarator, or null.
		/// </summary>
		private static TFact GetFact<TFact, TConstraint>(VisualElement veq, Declarator decl, Func<QuestionStmt, ConstraintCollection> constraints)
			where TFact : class
			where TConstraint : Constraint
		{
			var questionStmt = (QuestionStmt)veq.VisualStmt;
			// The selector is called only when a question statement exists.
			var constraintCollection = questionStmt != null ? constraints(questionStmt) : null;

			if (constraintCollection != null)
			{
				foreach (var item in constraintCollection)
				{
					var constraint = item as TConstraint;
					if (constraint != null && constraint.Facts.ContainsKey(decl.Ident))
					{
						// The search stops at the first constraint with this Ident; if that fact
						// is of another type, the "as" gives null and later constraints are not
						// tried.
						return constraint.Facts[decl.Ident] as TFact;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// A constraint with exactly one fact is keyed by the QuestionId of the VarCol that holds
		/// the declarator; a constraint with several facts is keyed by the declarator's Ident.
		/// Non-matching constraints are skipped.
		/// </summary>
		private static ControlMultiItemsSelectedFact GetMultiItemsSelectedFact(VisualElement veq, Declarator decl)
		{
			var questionStmt = (QuestionStmt)veq.VisualStmt;

			if (questionStmt != null)
			{
				var multipleItemsSelect = questionStmt.ControlMultiItemsSelectedConstraints;

				if (multipleItemsSelect != null && multipleItemsSelect.Count > 0)
				{
					foreach (var item in multipleItemsSelect)
					{
						var controlMultiSelect = item as ControlMultiItemsSelectedConstraint;
						if (controlMultiSelect != null)
						{
							if (controlMultiSelect.Facts.Count == 1)
							{
								VarCol qvarcol = null;
								// The first VarCol whose declarations match the declarator's Ident
								// as a mask decides which question ID to look up.
								foreach (VarCol qVarCol in questionStmt.VarCols)
								{
									if (qVarCol.Decls.GetDeclByMask(decl.Ident) != null)
									{
										qvarcol = qVarCol;
										break;
									}
								}
								if (qvarcol != null && controlMultiSelect.Facts.ContainsKey(qvarcol.QuestionId))
								{
									return (ControlMultiItemsSelectedFact)controlMultiSelect.Facts[qvarcol.QuestionId];
								}
							}
							else if (controlMultiSelect.Facts.ContainsKey(decl.Ident))
							{
								return (ControlMultiItemsSelectedFact)controlMultiSelect.Facts[decl.Ident];
							}
						}
					}
				}
			}

			return null;
		}

		private void FillErrorMessages(Question question, Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Question veq)
		{
			// Error messages come from the error manager for this visual element, in the
			// respondent's language.
			var dictionary = _kernel.ErrorManager.GetQuestionErrorMessageDictionary(veq);
			var errorMessages = dictionary.GetErrorMessages(RespondentLanguageId);

			question.Errors = CreateErrors(errorMessages);
		}

		/// <summary>
		/// The collection must be non-null; an empty collection returns null rather than an empty
		/// list, so question.Errors stays null when there are no errors.
		/// </summary>
		public static List<QuestionError> CreateErrors(ICollection<ErrorMessage> errorMessages)
		{
			List<QuestionError> errors = null;
			if (errorMessages.Count > 0)
			{
				errors = new List<QuestionError>();
				foreach (var errorMessage in errorMessages)
				{
					errors.Add(
					    new QuestionError {Messages = new MessageCollection(errorMessage.Messages), QuestionId = errorMessage.QuestionId});
				}
			}

			return errors;
		}
	}
}
