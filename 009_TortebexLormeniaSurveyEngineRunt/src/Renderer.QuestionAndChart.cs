/*
 * Builds the HTML for one survey question in the web renderer: title, text, instruction, input
 * area, grid tables and poll charts. QuestionBegin records the current question and fieldset ids,
 * registers the dynamic-question script and opens a gray wrapper for meta-flagged questions. The
 * Title, Text and Comment methods fill slots of CurrentQuestionLayout, and InputAreaBegin,
 * GridLayoutBegin and InputAreaEnd build inpbuf and move it into the Inputs slot. QuestionEnd
 * writes the assembled layout to QuestionAreaBuffer, then appends the notice matching the meta
 * flag that QuestionBegin set and resets that flag. GridLayoutBegin registers client-script
 * components through AddWixComponent and ScriptBootstrapper, and may set HideInputs, which then
 * decides whether the fieldset is hidden on load.
 */
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Tortebex.Lormenia.Authoring.Schema;
using Tortebex.Lormenia.SurveyEngine;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using Tortebex.Lormenia.SurveyEngine.Runtime;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.Facade;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.ScriptBootstrapper;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using InputElement = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Input;
using QuestionElement = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Question;
using InputLayoutElement = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.InputLayout;
using InfoElement = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.Info;
using GridLayoutElement = Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements.GridLayout;
using Tortebex.Lormenia.SurveyEngine.Common.ExtensionMethods;
using Tortebex.Framework.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
	public partial class Renderer : RendererBase
	{
		#region Protected and Virtual Members

		/// <summary>
		/// Opens a wrapper div whose id is derived from the question id, so script can find and
		/// replace the question. DynamicPlaceholderEnd uses the same test, so every div opened here
		/// is closed there.
		/// </summary>
		protected virtual void DynamicPlaceholderBegin(string id)
		{
			// generate placeholder if dynamic questions are enabled and question is either dynamic or producing a list
			if (kernel.ScriptSupportManager.DynamicQuestionsEnabled && DynamicQuestions.Contains(id) || DynamicQuestionTriggers.ContainsKey(id))
			{
				// GetSafeElementName turns the question id into the form used for element ids,
				// matching the names passed to the dynamic-questions script in QuestionBegin.
				QuestionAreaBuffer.append("<div id=\"placeholder_" + kernel.BufferManager.GetSafeElementName(id) + "\" class=\"lormenia-dynamic-question\">\n");
			}
		}

		protected virtual void DynamicPlaceholderEnd(string id)
		{
			// generate placeholder if dynamic questions are enabled and question is either dynamic or producing a list
			if (kernel.ScriptSupportManager.DynamicQuestionsEnabled && DynamicQuestions.Contains(id) || DynamicQuestionTriggers.ContainsKey(id))
			{
				QuestionAreaBuffer.append("</div>\n");
			}
		}

		#endregion
		#region Entry and exit points

		public override void QuestionBegin(Question q)
		{
			// Later steps read CurrentQuestionId, including GetFieldsetId below, the trigger
			// lookup and GridLayoutBegin's table summary, so it must be set first.
			runtimeCtxt.CurrentQuestionId = q.Id;

			currentFieldsetId = GetFieldsetId(runtimeCtxt.CurrentQuestionId);

			// in first place always make visible. if this question should be dynamic, script will hide it later.
			ScriptBootstrapper.HideInputs = false;

			if (kernel.ScriptSupportManager.DynamicQuestionsEnabled)
			{
				if (DynamicQuestionTriggers.ContainsKey(runtimeCtxt.CurrentQuestionId))
				{
					// The set holds the ids of the questions that this trigger question shows or
					// hides.
					Set<string> dqs = DynamicQuestionTriggers[runtimeCtxt.CurrentQuestionId];
					// The script component is registered only for a trigger that has at least one
					// dependent question.
					if (dqs.Any())
					{
						// All ids are passed as safe element names, and Question is the fieldset
						// id, so the client script can locate the matching DOM elements.
						AddWixComponent("wix-dynamic-questions", "dynamic-questions-min.js",
							new { DynamicQuestion = new { Question = currentFieldsetId, Trigger = kernel.BufferManager.GetSafeElementName(runtimeCtxt.CurrentQuestionId), Dyns = dqs.Select(qid => kernel.BufferManager.GetSafeElementName(qid)), FormName }, },
							"json", "array-extras"
						);
					}
				}
			}

			// Remember the first question to appear so it can be passed to the error manager later.
			if (FirstQuestionID == null)
			{
				FirstQuestionID = q.Id;
			}
			// Passes this question's error messages on for display. QuestionEnd clears them after
			// the question is rendered.
			QuestionError(kernel.ErrorManager.GetQuestionErrorMessageDictionary(q), q.Id);

			// The test is against the literal text "null", not a null reference.
			if (q.number != "null")
			{
				CurrentQuestionLayout.Number.Text = q.number;
			}

			CurrentQuestionLayout.Id.Text = (q.Id);

			// Only the first matching flag applies. Paradata and PreloadTitle both set pmeta, so
			// both later get the panel-data notice. Each branch opens the same gray wrapper div.
			if (q.Flag == QuestionElement.MetaVariableType.Background)
			{
				meta = true;
				QuestionAreaBuffer.append("<div style=\"width:100%; filter:gray\">\n");
			}
			else if (q.Flag == QuestionElement.MetaVariableType.Paradata)
			{
				pmeta = true;
				QuestionAreaBuffer.append("<div style=\"width:100%; filter:gray\">\n");
			}
			else if (q.Flag == QuestionElement.MetaVariableType.PreloadTitle)
			{
				pmeta = true;
				QuestionAreaBuffer.append("<div style=\"width:100%; filter:gray\">\n");
			}
			else if (q.Flag == QuestionElement.MetaVariableType.Hidden)
			{
				hmeta = true;
				QuestionAreaBuffer.append("<div style=\"width:100%; filter:gray\">\n");
			}
		}

		/// <summary>
		/// List search writes no wrapper tag, because QuestionEnd emits only the Inputs slot in
		/// that mode.
		/// </summary>
		protected virtual void QuestionLayoutBegin() {
			if (IsListSearch) return;
			// The tag name comes from the layout, with "div" passed as the default.
			// QuestionLayoutEnd must produce the same tag to close it.
			QuestionAreaBuffer.append("<" + ToTagNameString(CurrentQuestionLayout.TagName, "div") + GetStyleClass(CurrentQuestionLayout.QuestionStyleName) + ">\r\n");
		}
		protected virtual void QuestionLayoutEnd() {
			if (IsListSearch) return;
			QuestionAreaBuffer.append("</" + ToTagNameString(CurrentQuestionLayout.TagName, "div") + ">\r\n");
		}

		protected virtual void QuestionEnd(QuestionElement q)
		{
			// 3d grid adds some keyboard navigation that we used to monkey-patch here
			// unfortunately, it cannot cope with anything but the first and/or the only grid
			// so we moved to independent script
			if (!IsListSearch)
			{
				// Keyboard support is added only for normal rendering, not for list search.
				HandleKeyboardSupport(q);
			}

			// finish question
			object values = IsListSearch ? CurrentQuestionLayout.Inputs : (object)CurrentQuestionLayout.Body;
			// In list search only the Inputs slot is written. Otherwise the whole Body is written,
			// which includes the title, text and instruction slots.
			QuestionAreaBuffer.append(values.ToString());
			QuestionLayoutEnd();

			// The checks run in the order meta, hmeta, pmeta, and only the first flag found is
			// reset. QuestionBegin sets at most one of them, so one notice is appended per
			// question.
			if (meta)
			{
				QuestionAreaBuffer.append(string.Format(APPEND_META, "BACKGROUND DATA &mdash; FETCHED FROM RESPONDENT DATA DURING PRODUCTION RUNS"));
				meta = false;
			}
			else if (hmeta)
			{
				QuestionAreaBuffer.append(string.Format(APPEND_META, "HIDDEN DATA"));
				hmeta = false;
			}
			else if (pmeta)
			{
				QuestionAreaBuffer.append(string.Format(APPEND_META, "PANEL DATA &mdash; FETCHED FROM PANEL DURING PRODUCTION RUNS"));
				pmeta = false;
			}
			// Runs last so the error messages stay available while the question is being rendered.
			kernel.ErrorManager.ClearQuestionErrorMessage(q);
		}

		#endregion
		#region Methods View piece of question

		/// <summary>
		/// Always assigns the Title slot: an empty or missing title for the respondent's language
		/// leaves an empty string, which overwrites any earlier title.
		/// </summary>
		private void Title(LangObj titles, string id)
		{
			string sb = string.Empty;
			string title = titles.get(runtimeCtxt.RespondentLangId);
			if (!string.IsNullOrEmpty(title))
			{
				// When the title goes into a legend it is written as a span, and NestingFieldsets
				// is set so the legend is rendered.
				if (QuestionTitleInLegend) NestingFieldsets = true;
				string tag = QuestionTitleInLegend ? "span" : CurrentQuestionLayout.Title.GetParameter(1); // Parameter 1 in row 18 (HeaderArea)
				// Parameter 0 gives the style class and parameter 1 the tag, with "h2" as the
				// default. The element id is the given id plus "_title".
				sb += ("<" + ToTagNameString(tag, "h2") + " id=\"" + id + "_title\" " + GetStyleClass(CurrentQuestionLayout.Title.GetParameter(0)) + ">");
				sb += HtmlEncodeIfEnabled(title);
				sb += ("</" + ToTagNameString(tag, "h2") + ">\r\n");
			}
			CurrentQuestionLayout.Title.Text = sb;
		}

		/// <summary>
		/// Works like Title but writes to the Text slot, uses "div" as the default tag and "_text"
		/// as the id suffix.
		/// </summary>
		private void Text(LangObj texts, string id, bool useLabelFor)
		{
			StringBuilder sb = new StringBuilder();
			string text = texts.get(runtimeCtxt.RespondentLangId);
			if (!string.IsNullOrEmpty(text))
			{
				if (QuestionTextInLegend) NestingFieldsets = true;
				string tag = QuestionTextInLegend ? "span" : CurrentQuestionLayout.Text.GetParameter(1); // Parameter 1 in row 19 (QuestionArea)
				sb.Append("<" + ToTagNameString(tag, "div") + " id=\"" + id + "_text\" " + GetStyleClass(CurrentQuestionLayout.Text.GetParameter(0)) + ">");
				// With useLabelFor, the text is wrapped in a label that points at the element
				// whose id is the given id.
				if (useLabelFor) sb.Append("<label for=\"" + id + "\">");
				sb.Append(HtmlEncodeIfEnabled(text));
				if (useLabelFor) sb.Append("</label>");
				sb.Append("</" + ToTagNameString(tag, "div") + ">\r\n");
			}
			CurrentQuestionLayout.Text.Text = sb.ToString();
		}

		//add the charts for vertical bar, horizontal bar, pie, google chart, spinwheel
		private void Chart(InfoElement info)
		{
			// Initialize the charting
			ChartDataSet cds = (!string.IsNullOrEmpty(info.ChartFor)
				? getChartData(info)
				: null);

			// When ChartFor is empty, cds is null and generateChartOutput receives no data set.
			string outp = generateChartOutput(info, cds);

			// If we don't have output at this stage, display the chart type being used as yet unsupported.
			if (outp.Length == 0)
				outp = string.Format("<h5>{0} {1} chart is not yet implemented.</h5>", (ChartForm)info.ChartType, (ChartAPI)info.Chart);

			// Add the image wrapper OUTSIDE the <div>!!  Else your X-Ray generator will NPE
			else if (info.Chart == (int)Authoring.Schema.ChartAPI.Google)
				outp = "<img alt=\"Poll results\" src=\"" + outp + "\" />";

			// A chart replaces the inputs, so the instruction slot is cleared and the chart markup
			// becomes the Inputs text.
			CurrentQuestionLayout.Instruction.Text = null;
			CurrentQuestionLayout.Inputs.Text = outp;
			// For a poll, showing the chart marks the respondent complete and may store the survey
			// link in a cookie.
			if (IsPoll)
			{
				kernel.Status = "complete";
				SetPollCookie();
			}
		}

		private void SetPollCookie()
		{
			// The cookie is written only when all three hold: the request is not an inline-survey
			// callback, the mode is Production, and the survey is set to
			// PreventStorageAfterJumpPageThrough.
			if (RequestInfo.IsInlineSurveyCallback
				|| kernel.RequestInfo.SurveyExecutionMode != LormeniaConstants.SurveyExecutionMode.Production
				|| surveyPackageCacheEntry.SurveyPackage.SurveyInfo.InlineSurveyCookie != InlineSurveyCookieType.PreventStorageAfterJumpPageThrough)
			{
				return;
			}
			ISurveyLinkService sls = ServiceLocator.Locator.GetService<ISurveyLinkService>();
			// Builds the respondent's production URL, which becomes the cookie value.
			string surveyUrl = sls.GetRespondentUrl(
				kernel.RequestInfo.ProjectId,
				LormeniaConstants.DatabaseType.Wintersun,
				string.Empty, //dbAlias may not be needed
				kernel.RespondentId,
				kernel.Respondent.Sid,
				LormeniaConstants.SurveyExecutionMode.Production,
				null
			);
			IHttpContextService cs = ServiceLocator.Locator.GetService<IHttpContextService>();
			// A far-future expiry keeps the cookie for as long as the browser retains it.
			cs.SetCookie(kernel.RequestInfo.InlineSurveyCookieName, surveyUrl, new DateTime(2999, 1, 1));
		}

		#endregion

		#region Methods aiding in chart display

		/// <summary>
		/// Returns defaultClassName when className is null or empty, so layouts that leave a class
		/// blank fall back to the built-in lormenia-chart class names.
		/// </summary>
		private static string ClassOrDefault(string className, string defaultClassName)
		{
			if (String.IsNullOrEmpty(className)) return defaultClassName;
			return className;
		}

		/// <summary>
		/// Renders a chart as plain HTML bars: one label row and one progress bar per value in
		/// cds.cdata, followed by a total row.
		/// </summary>
		protected override string ChartHtml(IDictionary<string, string> g3Rows, QuestionStmt q, ChartDataSet cds)
		{
			// Layout parameters 48 to 53 give optional class names for the container, item label,
			// bar background, bar, total and group heading.
			string containerClass = CurrentQuestionLayout.Inputs.GetParameter(48);
			string barLabelClass = CurrentQuestionLayout.Inputs.GetParameter(49);
			string barContainerClass = CurrentQuestionLayout.Inputs.GetParameter(50);
			string barClass = CurrentQuestionLayout.Inputs.GetParameter(51);
			string totalClass = CurrentQuestionLayout.Inputs.GetParameter(52);
			string groupClass = CurrentQuestionLayout.Inputs.GetParameter(53);

			// CheckPreview supplies the starting content of the builder, which depends on preview
			// mode.
			StringBuilder chartHtml = new StringBuilder(GoogleChartUrlGenerator.CheckPreview(IsPreview, ChartAPI.Html));

			chartHtml.AppendFormat("\n<div class=\"{0}\">\n", ClassOrDefault(containerClass, "lormenia-chart-container"));

			int i = 0;
			int g3Row = 0;

			// For a segment source, cdata holds consecutive groups of clabs.Count values, and each
			// group gets a heading taken from g3Rows in order.
			if (cds.SourceNodeType == QuestionType.Segment)
			{
				chartHtml.AppendFormat("\n\t<div class=\"{1}\">{0}</div>\n", g3Rows.ElementAt(g3Row++).Value, ClassOrDefault(groupClass, "lormenia-chart-subcat"));
			}

			for (int count = 0; count < cds.cdata.Count; count++)
			{
				// i indexes the labels and wraps when a group is finished. Example: with 3 labels
				// and 6 values, values 0 to 2 use labels 0 to 2, at value 3 i reaches 3, the
				// second heading is written and i restarts at 0.
				if (i >= cds.clabs.Count)
				{
					if (cds.SourceNodeType == QuestionType.Segment)
					{
						chartHtml.AppendFormat("\n\t<div class=\"{1}\">{0}</div>\n",
							g3Rows.ElementAt(g3Row++).Value,
							ClassOrDefault(groupClass, "lormenia-chart-subcat")
						);
					}

					i = 0;
				}

				// The count together with the first 8 characters of a new GUID gives each bar an
				// id that is unique on the page, even when several charts are rendered.
				string barName = string.Format("bar_{0}_{1}", count.ToString(CultureInfo.InvariantCulture), Guid.NewGuid().ToString().Substring(0, 8));
				// Width is the value's share of Total as a percentage, truncated by the int cast.
				// A zero Total gives 0 instead of dividing by zero, and any result above 100 is
				// capped at 100.
				int barWidth = cds.Total == 0 ? 0 : (int)((cds.cdata[count] / cds.Total) * 100);
				if (barWidth > 100)
				{
					barWidth = 100;
				}

				// The label shows the item name, its percentage and its raw value. The for
				// attribute is left out in HTML5 output.
				chartHtml.AppendFormat("\t<div class=\"{4}\"><label{3}>{0} {1}% ({2})</label></div>\n",
					 cds.clabs[i],
					 barWidth,
					 cds.cdata[count],
					 IsHtml5 ? string.Empty : string.Format(" for=\"{0}\"", barName),
					 ClassOrDefault(barLabelClass, "lormenia-chart-itemlabel")
				);

				chartHtml.AppendFormat("\t<div class=\"{0}\">\n", ClassOrDefault(barContainerClass, "lormenia-chart-progress-bg"));
				// With client script disabled, the bar is rendered at its final width, as no script
				// grows it. Otherwise it starts at width 0 and the chart-bar script below grows it
				// to Width.
				chartHtml.AppendFormat("\t\t<div id=\"{1}\" class=\"{2}\" style=\"width:{3}%\" title=\"{0}\">&nbsp;</div>\n",
					 cds.clabs[i],
					 barName,
					 ClassOrDefault(barClass, "lormenia-chart-progress-bar"),
					 RequestInfo.ScriptEnabled == ClientScriptSetting.SCRIPT_ENABLED_NO ? barWidth.ToString() : "0"
				);
				chartHtml.Append("\t</div>\n");

				// One chart-bar component is registered per bar, passing its id and target width
				// for the client script.
				AddWixComponent("wix-chart-bar", "chart-bar-min.js",
					new { ChartBar = new { Bar = barName, Width = barWidth }, },
					"anim-base", "anim-easing"
				);
				i++;
			}
			// The total row puts the WI_CHART_TOTAL resource text, in the respondent's language,
			// in front of cds.Total.
			chartHtml.AppendFormat("\t<div class=\"{1}\">{2}{0}</div>\n", cds.Total, ClassOrDefault(totalClass, "lormenia-chart-total"), kernel.GetResource("WI_CHART_TOTAL").get(kernel.Respondent.LanguageId));
			chartHtml.Append("</div>\n");

			return chartHtml.ToString();
		}

		/// <summary>
		/// Fills the Google chart settings from layout parameters 54 to 58 before calling the base
		/// implementation, so these five values replace any already set in a passed cgp.
		/// </summary>
		protected override string ChartGoogle(IDictionary<string, string> cols, InfoElement i, IDictionary<string, string> g3Rows, QuestionStmt q, ChartDataSet cds, ChartGoogleParameters cgp)
		{
			if (cgp == null)
			{
				cgp = new ChartGoogleParameters();
			}

			cgp.Width = CurrentQuestionLayout.Inputs.GetParameter(54);
			cgp.Height = CurrentQuestionLayout.Inputs.GetParameter(55);
			cgp.MarkerFontColor = CurrentQuestionLayout.Inputs.GetParameter(56);
			cgp.MarkerFontSize = CurrentQuestionLayout.Inputs.GetParameter(57);
			cgp.BaseColor = CurrentQuestionLayout.Inputs.GetParameter(58);

			// Empty or "0" sizes fall back to a width of 500, and a height of 300, or 200 for a
			// spinwheel chart.
			cgp.Width = (string.IsNullOrEmpty(cgp.Width) || cgp.Width == "0") ? "500" : cgp.Width;
			cgp.Height = (string.IsNullOrEmpty(cgp.Height) || cgp.Height == "0") ? (i.ChartType == (int)ChartForm.Spinwheel ? "200" : "300") : cgp.Height;
			// Colours have "#" removed, and an empty value falls back to the default marker colour
			// or base colour.
			cgp.MarkerFontColor = string.IsNullOrEmpty(cgp.MarkerFontColor) ? "000000" : cgp.MarkerFontColor.Replace("#", "");
			cgp.MarkerFontSize = string.IsNullOrEmpty(cgp.MarkerFontSize) ? "11" : cgp.MarkerFontSize;
			cgp.BaseColor = string.IsNullOrEmpty(cgp.BaseColor) ? "FDCD21" : cgp.BaseColor.Replace("#", "");

			return base.ChartGoogle(cols, i, g3Rows, q, cds, cgp);
		}

		#endregion

		/// <summary>
		/// Fills the Instruction slot the same way Title fills its slot. A null instructions
		/// object, or an empty text for the respondent's language, leaves an empty string.
		/// </summary>
		private void Comment(LangObj instructions, string id)
		{
			string sb = string.Empty;
			if (instructions != null)
			{
				string comment = instructions.get(runtimeCtxt.RespondentLangId);
				if (!string.IsNullOrEmpty(comment))
				{
					if (QuestionInstructionInLegend) NestingFieldsets = true;
					string tag = QuestionInstructionInLegend ? "span" : CurrentQuestionLayout.Instruction.GetParameter(1); // Parameter 1 in row 17 (QuestionArea)
					sb += ("<" + ToTagNameString(tag, "div") + " id=\"" + id + "_comment\" " + GetStyleClass(CurrentQuestionLayout.Instruction.GetParameter(0)) + ">");
					sb += (HtmlEncodeIfEnabled(comment));
					sb += ("</" + ToTagNameString(tag, "div") + ">\r\n");
				}
			}
			CurrentQuestionLayout.Instruction.Text = sb;
		}

		/// <summary>
		/// Empties inpbuf so the grid and input markup appended afterwards belongs to this question
		/// only.
		/// </summary>
		public void InputAreaBegin(QuestionElement q)
		{
			inpbuf.clear();
		}

		/// <summary>
		/// Wraps inpbuf in the input-area tag from parameter 20, with the class from parameter 8,
		/// and stores the result as the Inputs text. List search gets neither the wrapper nor the
		/// marker comments.
		/// </summary>
		public void InputAreaEnd(QuestionElement q)
		{
			// Ignore this in listsearch
			if (!IsListSearch)
			{
				string input = CurrentQuestionLayout.Inputs.GetParameter(20);
				inpbuf.insert(0, "<" + ToTagNameString(input, "div") + GetStyleClass(CurrentQuestionLayout.Inputs.GetParameter(8)) + ">");
				inpbuf.append("</" + ToTagNameString(input, "div") + ">");
			}

			CurrentQuestionLayout.Inputs.Text = $"{(IsListSearch ? string.Empty : "\n<!-- INPUT LAYOUT START -->\n")}{inpbuf}{(IsListSearch ? string.Empty : "<!-- INPUT LAYOUT END -->\n")}";
		}
		public virtual void GridLayoutBegin(GridLayoutElement gl, int rows, int cols, bool nb)
		{
			// Copies the grid settings into renderer state, where later grid-rendering steps read
			// them.
			NestedBanners = nb;
			ShowScaleBars = gl.ShowScaleBars;
			UseScaleGroups = gl.UseScaleGroups;
			RepeatHeaders = gl.RepeatHeaders;
			BottomHeaders = gl.BottomHeaders;
			CurrentGridIs3DGrid = gl.questionType == "grid3D";
			CurrentQuestionIsGrid = gl.questionType == "grid";

			InputElement firstInputElement = GetFirstInputElement(gl);
			// The read-only state is taken from the first input's disabled flag, but only when the
			// question is not already read-only and the grid is not a 3D grid. The type check
			// ignores case.
			if (!_currentQuestionReadOnly && gl.questionType.ToLowerInvariant() != "grid3d")
			{
				_currentQuestionReadOnly = firstInputElement != null && firstInputElement.IsDisabled();
			}

			// The carousel is turned off for read-only questions and for grids that gray out
			// selected answers.
			Carousel = gl.Carousel && !_currentQuestionReadOnly && !gl.GrayoutSelected;
			// Every script enhancement below requires advanced features and an editable question.
			// Otherwise only the plain fieldset and table are written.
			if (kernel.ScriptSupportManager.AdvancedWIFeaturesEnabled && !_currentQuestionReadOnly)
			{
				if (runtimeCtxt.CurrentLayout.UseAnswerImages)
				{
					// Answer images take the place of the native inputs, so the inputs are hidden.
					ScriptBootstrapper.HideInputs = true;
				}

				// Card sort takes priority. When it applies, none of the other grid enhancements
				// in the else branch are registered.
				if (gl.CardSortEnabled && RenderingFacade.RenderingOptions.DragAndDropEnabled && !runtimeCtxt.CurrentLayout.UseAnswerImages)
				{
					ScriptBootstrapper.AddCardSortComponent(gl, CurrentQuestionLayout.Inputs, currentFieldsetId);
				}
				else
				{
					if (gl.AutoScaleWidth)
					{
						AddWixComponent("wix-auto-scale-width", "auto-scale-width-min.js",
							new { AutoScaleWidth = new { Fieldset = currentFieldsetId, NestedBanners = NestedBanners, LeftAndRightGridTexts = gl.LeftAndRightGridTexts } }
						);
					}

					// slider available for 3D grid and should weight instead of GridBars of gl.GridSlider
					if (gl.GridSlider && !runtimeCtxt.CurrentLayout.UseAnswerImages)
					{
						// there's no RTL style for the grid slider yet
						if (!IsRtl)
						{
							// Layout parameters 35 to 38 style the moved area of the slider. The
							// image URL is normalized before it is passed on.
							string movedAreaTopLabel = CurrentQuestionLayout.Inputs.GetParameter(35);
							string movedAreaLabel = CurrentQuestionLayout.Inputs.GetParameter(36);
							string movedAreaStyle = CurrentQuestionLayout.Inputs.GetParameter(37);
							string movedAreaImage = CurrentQuestionLayout.Inputs.GetParameter(38);
							movedAreaImage = ScriptBootstrapper.NormalizeImageUrlInLayouts(movedAreaImage);
							SliderSkin skin = GetSliderSkin(false);
							AddWixComponent("wix-grid-slider", "grid-slider-min.js",
								new
								{
									GridSlider = new
									{
										Fieldset = currentFieldsetId,
										Color = gl.SlidebarColor,
										LeftAndRightGridTexts = gl.LeftAndRightGridTexts,
										ShowScaleBars = gl.ShowScaleBars,
										UseScaleGroups = gl.UseScaleGroups,
										TopLabel = movedAreaTopLabel,
										Label = movedAreaLabel,
										Style = movedAreaStyle,
										Image = movedAreaImage,
										Skin = skin
									},
								}, "wix-slider-base"
							);
						}
					}
					else if (gl.GridBars || gl.StarRating)
					{
						// Grid bars and star rating share one mode. The weighted exclusion never
						// applies to star rating.
						GridBars = true;
						StarRating = gl.StarRating;
						GridBarsExcludeWeighted = gl.GridBarsExcludeWeighted && !StarRating;
						ScriptBootstrapper.HideInputs = true;
					}
					else if (gl.HorizontalRatingScale)
					{
						ScriptBootstrapper.HideInputs = true;
					}
					else
					{
						// Vertical scrolling takes priority over horizontal scrolling. When the
						// size mode is not Specified, an empty size is passed.
						if (gl.ScrollControlModus != ScrollControlModus.Off)
						{
							AddWixComponent("wix-scroll-grid", "scroll-grid-min.js",
								new
								{
									ScrollGrid = new
									{
										Fieldset = currentFieldsetId,
										Height = gl.ScrollControlModus == ScrollControlModus.Specified ? gl.ScrollControlSize.ToString(NumberFormat.NumberFormatInfo) : "",
										nestedBanners = NestedBanners,
										LeftAndRightGridTexts = gl.LeftAndRightGridTexts
									},
								}
							);
						}
						else if (gl.ScrollBarHorizontal != ScrollControlModus.Off)
						{
							AddWixComponent("wix-scroll-grid-horizontal", "scroll-grid-horizontal-min.js",
								new
								{
									ScrollGridHorizontal = new
									{
										Fieldset = currentFieldsetId,
										Width = gl.ScrollBarHorizontal == ScrollControlModus.Specified ? gl.ScrollBarWidth.ToString(NumberFormat.NumberFormatInfo) : "",
										NestedBanners = NestedBanners,
										LeftAndRightGridTexts = gl.LeftAndRightGridTexts
									},
								}, "selector-css3"
							);
						}

						// Inside this branch, GridSlider can be true only when answer images are
						// in use, and that case is excluded here.
						if (!gl.GridSlider)
						{
							// Auto-sum condition below previously did not include radiobutton or checkbox 3D auto-sum types of grids. 
							// This should probably not break the existing functionality since the Auto-sum setting for radio/checkbox type 3d grids is disabled in EngineTemplates.xlsx.
							// Please also note that the previous condition wrongly added auto-sum scripts for grid questions that had the A3D setting enabled.
							if (gl.AutoSumEnabled)
							{
								ScriptBootstrapper.AddAutoSumComponentFor3DGrid(gl, currentFieldsetId, GetCurrentQuestion());
							}

							if (gl.AnswerImageEnabled && !runtimeCtxt.CurrentLayout.UseAnswerImages)
							{
								if (CurrentGridIs3DGrid)
								{
									// A 3D grid passes converted per-cell images. Other grids pass
									// a single set of default, hover and selected images.
									var images = Convert3DGridImages(gl);
									AddWixComponent("wix-image-buttons", "image-buttons-min.js",
										new { ImageButtons = new { Fieldset = currentFieldsetId, QuestionType = gl.questionType, Images = images } }, "array-extras"
									);
								}
								else
								{
									AddWixComponent("wix-image-buttons", "image-buttons-min.js",
										new
										{
											ImageButtons = new
											{
												Fieldset = currentFieldsetId,
												QuestionType = gl.questionType,
												Default = FixImageUrl(gl.AnswerImageDefault),
												Selection = FixImageUrl(gl.AnswerImageSelect),
												Selected = FixImageUrl(gl.AnswerImageSelected),
												Width = gl.AnswerImageWidth,
												Height = gl.AnswerImageHeight
											}
										}, "array-extras"
									);
									// When no custom images are given, the built-in radio button
									// images are passed to OutputImage. Otherwise the custom
									// default, select and selected images are.
									if (String.IsNullOrEmpty(gl.AnswerImageDefault) && String.IsNullOrEmpty(gl.AnswerImageSelect))
									{
										OutputImage(RendererPaths.BehaviorsImages + "radiobutton_unchecked_16.png");
										OutputImage(RendererPaths.BehaviorsImages + "radiobutton_unchecked_hover_16.png");
										OutputImage(RendererPaths.BehaviorsImages + "radiobutton_checked_16.png");
										OutputImage(RendererPaths.BehaviorsImages + "radiobutton_checked_hover_16.png");
									}
									else
									{
										OutputImage(gl.AnswerImageDefault);
										OutputImage(gl.AnswerImageSelect);
										OutputImage(gl.AnswerImageSelected);
									}
								}
							}

							// for grid 3d, we used to strip out layout when grid buttons were turned on, we must draw layout instead
							if (!gl.UseAnswerButtons && gl.RadioButtons)
							{
								// Builds a JSON array from Grid3DRadioButtons. An empty setting
								// gives "[]", which parses to an empty list, and listed ids are
								// converted to safe element names.
								string s = "[";
								if (!string.IsNullOrEmpty(gl.Grid3DRadioButtons)) s += gl.Grid3DRadioButtons;
								s += "]";
								IEnumerable<string> qidlist = ParseJson<IEnumerable<string>>(s);
								if (!string.IsNullOrEmpty(gl.Grid3DRadioButtons))
								{
									qidlist = qidlist.Select(
										id => kernel.BufferManager.GetSafeElementName(id)
									);
								}
								AddWixComponent("wix-cell-click", "cell-click-min.js",
									new { CellClick = new { Fieldset = currentFieldsetId, QuestionType = gl.questionType, RadioButtons = qidlist, ClickHighlight = CurrentQuestionLayout.Inputs.GetParameter(65) } }, "array-extras"
								);
							}

							if (gl.GrayoutSelected && !gl.UseAnswerButtons)
							{
								AddWixComponent("wix-rank-grid", "rank-grid-min.js",
									new { RankGrid = new { Fieldset = currentFieldsetId } }, "selector-css3"
								);
							}

							if (gl.UseAnswerButtons || Carousel)
							{
								// Headers at the bottom are reported to the answer-buttons script
								// when headers are repeated or placed at the bottom.
								bool bottomHeaders = RepeatHeaders || BottomHeaders;
								AddWixComponent("wix-answer-buttons", "answer-buttons-min.js",
									new
									{
										GridAnswerButtons = new
										{
											Fieldset = currentFieldsetId,
											UseImages = runtimeCtxt.CurrentLayout.UseAnswerImages || gl.AnswerImageEnabled,
											Styles = GetAnswerButtonStyles(true),
											Use3DGridRows = CurrentGridIs3DGrid,
											NestedBanners = NestedBanners,
											BottomHeadersLeft = bottomHeaders,
											ErrorBreakStyle = GridErrorCellStyle
										}
									}, "array-extras", "event-mouseenter"
								);
							}
						}
					}
				}
			}
			// HideInputs, set by the branches above, decides whether the fieldset gets the
			// hidden-on-load markup.
			inpbuf.append("<fieldset" + (ScriptBootstrapper.HideInputs ? Behavior.GetHiddenOnLoad(RequestInfo.ScriptEnabled) : "") + " id=\"" + currentFieldsetId + "\">\n");
			inpbuf.append(RenderLegendIf());
			string classNames = "lormenia-grid";
			// With client script disabled, grid bars cannot be drawn, so the table is given the
			// lormenia-hidden class.
			if (GridBars && RequestInfo.ScriptEnabled == ClientScriptSetting.SCRIPT_ENABLED_NO)
			{
				classNames += " lormenia-hidden";
			}
			// Parameter 13 holds extra table classes, which are appended after the built-in ones.
			string extraClasses = CurrentQuestionLayout.Inputs.GetParameter(13);
			if (!(String.IsNullOrEmpty(extraClasses)))
			{
				classNames += " " + extraClasses;
			}
			inpbuf.append("<table" + GetStyleClass(classNames) + GetAnswersSummary(runtimeCtxt.CurrentQuestionId) + ">\n");
		}

		/// <summary>
		/// Returns the first input of the first LayoutBox in the first row of the grid. A null
		/// grid, or any missing level, gives null.
		/// </summary>
		private static InputElement GetFirstInputElement(GridLayoutElement gl)
		{
			if (gl == null || gl.content == null) return null;
			ArrayList row = gl.content.OfType<ArrayList>().FirstOrDefault();
			if (row == null) return null;
			LayoutBox layoutBox = row.OfType<LayoutBox>().FirstOrDefault();
			if (layoutBox == null) return null;
			return layoutBox.Parts.OfType<InputElement>().FirstOrDefault();
		}

		/// <summary>
		/// Delegates to ScriptBootstrapper, using the current Inputs layout parameters as the skin
		/// source.
		/// </summary>
		private SliderSkin GetSliderSkin(bool vertical)
		{
			return ScriptBootstrapper.GetSliderSkin(vertical, CurrentQuestionLayout.Inputs);
		}
	}
}
