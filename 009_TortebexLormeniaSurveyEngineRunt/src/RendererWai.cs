/*
 * Accessible renderer: most overrides check AccessibilityBypass first and, when it is set, produce
 * exactly the base renderer's output. Without bypass, grids become an ordered list with one
 * fieldset per row. Each row's legend holds the statement label and, optionally, an offscreen copy
 * of the question text. The grid callbacks rely on a fixed order: GridLayoutBegin, then for each
 * row GridRowBegin, its cells and GridRowEnd, then GridLayoutEnd, because each row collects in
 * boxbuf and is moved into inpbuf when it ends. Labels without a LabelFor target are written once
 * per hash code, grid and simple banners are dropped, and scripts are linked only when focus or
 * the stylesheet library needs them.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;
using Tortebex.Framework.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
	public class RendererWai : Renderer
	{
		/// <summary>
		/// When true, nearly every override below defers to the base Renderer. The accessibility
		/// checker also reads this flag for inline survey renderers.
		/// </summary>
		internal bool AccessibilityBypass { get; set; }

		public RendererWai() => RendererType = RendererType.Wai;

		public RendererWai(ISsoService internalSecurityFacade, RendererAccesibilityChecker accesibilityChecker) : base(accesibilityChecker)
		{
			RendererType = RendererType.Wai;
		}

		/// <summary>
		/// Reports true even when AccessibilityBypass is set.
		/// </summary>
		public override bool IsAccessibilityRenderer => true;

		internal override void PageHeadTag()
		{
			base.PageHeadTag();
			if (!AccessibilityBypass)
			{
				// Adds a language meta tag carrying the respondent language, and only when bypass
				// is off.
				AppendXhtmlTag(PageAreaBuffer, "meta", $"name=\"language\" content=\"{RespondentLanguage}\"");
			}
		}

		protected override string GetPageTitle()
		{
			var title = base.GetPageTitle();

			if (AccessibilityBypass)
			{
				return title;
			}
			// Falls back to the stripped survey name only when the base title is empty and the
			// survey does not hide its name from the browser title.
			if (string.IsNullOrEmpty(title)
				&& !runtimeCtxt.SurveyInfo.DontShowSurveyNameInBrowserTitle)
			{
				title = CurrentPageMaster.StrippedSurveyName.Text;
			}
			return title;
		}

		/// <summary>
		/// Without bypass, the script checker is not prepared at all.
		/// </summary>
		protected override void PrepareScriptChecker()
		{
			if (AccessibilityBypass)
			{
				base.PrepareScriptChecker();
			}
		}

		protected override void PrepareNavigation()
		{
			if (AccessibilityBypass)
			{
				base.PrepareNavigation();
				return;
			}
			// Without a navigation instance, accessible mode renders no navigation.
			if (NavigationInstance == null)
			{
				return;
			}
			// Parameter 5 is parsed as the rendering mode. An empty value means Accessible;
			// otherwise Enum.Parse throws if the text is not a SurveyLayoutRenderingMode name.
			var renderingMode = NavigationInstance.GetParameter(5);

			var renderingModeEnumValue = string.IsNullOrEmpty(renderingMode) ? SurveyLayoutRenderingMode.Accessible :
				(SurveyLayoutRenderingMode)Enum.Parse(typeof(SurveyLayoutRenderingMode), renderingMode);

			// Table mode keeps the legacy navigation renderer; every other mode uses the
			// accessible one.
			var navigationRenderer = renderingModeEnumValue == SurveyLayoutRenderingMode.Table
				? new NavigationRendererLegacy(this)
				: new NavigationRendererAccessible(this);
			navigationRenderer.Render();
		}

		protected override string AccessibilityProgressbarBlockStyle => AccessibilityBypass ? base.AccessibilityProgressbarBlockStyle : " lormenia-align-center";

		/// <summary>
		/// Aligns the bar background to the reading start: left for left-to-right text, right for
		/// right-to-left.
		/// </summary>
		protected override string AccessibilityProgressBarBackgroundStyle => AccessibilityBypass ? base.AccessibilityProgressBarBackgroundStyle : !IsRtl ? " lormenia-align-left" : " lormenia-align-right";


		protected override string RenderProgressBar(ProgressBar bar)
		{
			if (AccessibilityBypass)
			{
				return base.RenderProgressBar(bar);
			}

			// Table mode gets the table-based bar; any other mode gets the accessible bar, which
			// also takes the text direction.
			var progressBarRenderer = new ProgressBarRenderManager(this);

			if (bar.RenderingMode == SurveyLayoutRenderingMode.Table)
			{
				return progressBarRenderer.RenderTableBasedProgressBar(bar.Percentage);
			}
			return progressBarRenderer.RenderAccessibleProgressBar(bar.Percentage, IsRtl);
		}


		internal override string RenderLegendIf()
		{
			if (AccessibilityBypass)
			{
				return base.RenderLegendIf();
			}

			// Builds one legend from whichever of title, text and instruction are configured to
			// appear in it.
			var sb = new StringBuilder();
			sb.Append("\n\t<legend>\n");

			if (QuestionTitleInLegend)
			{
				sb.Append("\t\t" + CurrentQuestionLayout.Title.Text);
				// Each part moved into the legend is set to null on the layout so it is not
				// rendered a second time.
				CurrentQuestionLayout.Title.Text = null;
			}

			if (QuestionTextInLegend)
			{
				sb.Append("\t\t" + CurrentQuestionLayout.Text.Text);
				CurrentQuestionLayout.Text.Text = null;
			}

			if (QuestionInstructionInLegend)
			{
				sb.Append("\t\t" + CurrentQuestionLayout.Instruction.Text);
				CurrentQuestionLayout.Instruction.Text = null;
			}

			sb.Append("\t</legend>");
			return sb.ToString();
		}

		private void RenderGridStmtLegend(GridLayout gl, int rowNum)
		{
			// The statement's first part is taken as its label; the cast throws if that part is
			// not a Label.
			var label = (Label)gl.GetStatement(rowNum).Parts[0];

			boxbuf.append("\n\t<legend>");
			// The span id uses the label's hash code, the same value LabelProcess keeps in its
			// cache.
			boxbuf.append($"\n\t\t<span id=\"lbl_{label.GetHashCode()}\"{GetStyleClass(CurrentQuestionLayout.Inputs.GetParameter(1))}>");
			boxbuf.append(RenderTitleStatement());
			LabelProcess(label);
			boxbuf.append($"</span>");
			boxbuf.append("\n\t</legend>");
		}

		/// <summary>
		/// Returns an offscreen span with the stripped question text, using the -rtl class for
		/// right-to-left. It returns empty unless _renderTitleInStatements is set.
		/// </summary>
		private string RenderTitleStatement() => _renderTitleInStatements ? "<span class=\"lormenia-offscreen" + (IsRtl ? "-rtl\">" : "\">") + _currentQuestionText + "</span>" : string.Empty;

		private bool _renderTitleInStatements;
		private Label _scaleLbl;
		private string _currentQuestionText;

		public override void LabelProcess(Label label)
		{
			if (!AccessibilityBypass)
			{
				// Without bypass, a label with no LabelFor whose hash code is already cached is
				// skipped. Labels with LabelFor are always rendered, and every rendered label's
				// hash code is recorded.
				if (label.LabelFor == null && _labcache.Contains(label.GetHashCode()))
				{
					return;
				}
				_labcache.Add(label.GetHashCode());
			}
			base.LabelProcess(label);
		}

		/// <summary>
		/// Without bypass, fieldsets nest only when both the local flag and the base allow it.
		/// </summary>
		protected override bool NestingFieldsets => !AccessibilityBypass ? _nestFieldsets && base.NestingFieldsets : base.NestingFieldsets;

		protected override string DefaultSurveyPageTitleTagName()
		{
			if (AccessibilityBypass)
			{
				return base.DefaultSurveyPageTitleTagName();
			}
			return "h1";
		}

		/// <summary>
		/// Without bypass, no tabindex attribute is emitted.
		/// </summary>
		public override string TabIndexAttr => AccessibilityBypass ? base.TabIndexAttr : string.Empty;

		public override string ListStruct(ListStruct listStruct)
		{
			if (AccessibilityBypass)
			{
				return base.ListStruct(listStruct);
			}

			var inp = new StringBuilder();
			inp.Append(RenderLegendIf());

			for (var j = 0; j < listStruct.Cols; j++)
			{
				for (var i = 0; i < listStruct.Rows; i++)
				{
					string st = null;
					if (j * listStruct.Rows + i < listStruct.Lines.Count)
					{
						st = listStruct.getLine(j * listStruct.Rows + i);
					}

					if (!string.IsNullOrEmpty(st))
					{
						if (listStruct.Rows >= 1)
						{
							inp.Append($"\n<div{GetStyleClass(CurrentQuestionLayout.Inputs.GetParameter(61))}>");
						}
						inp.Append(st);
						if (listStruct.Rows >= 1)
						{
							inp.Append("</div>");
						}
					}
				}
			}
			WrapFieldset(ref inp);
			return inp.ToString();
		}


		//Do not write behaviour script if we don't a++ssign the focus
		private bool? _renderScripts;
		/// <summary>
		/// Computed on the first read from SetFirstControlFocus or IncludeStylesheetLibrary, then
		/// reused for the rest of this renderer's life.
		/// </summary>
		private bool RenderScripts => _renderScripts ?? (_renderScripts = SetFirstControlFocus || IncludeStylesheetLibrary).GetValueOrDefault();

		protected override void RenderScriptLinks()
		{
			// Both script links and behaviors are skipped when bypass is off and neither focus nor
			// the stylesheet library is in use.
			if (!AccessibilityBypass && !RenderScripts)
			{
				return;
			}
			base.RenderScriptLinks();
		}

		protected override void RenderBehaviors()
		{
			if (!AccessibilityBypass && !RenderScripts)
			{
				return;
			}
			base.RenderBehaviors();
		}

		/// <summary>
		/// _olScaling wraps grid rows in an ordered list, and _nestFieldsets gates
		/// NestingFieldsets; both start true.
		/// </summary>
		bool _olScaling = true;
		bool _nestFieldsets = true;
		/// <summary>
		/// Hash codes of labels already written, consulted by LabelProcess.
		/// </summary>
		readonly ArrayList _labcache = new ArrayList();

		public override void ListCellBegin(LayoutBox box, int cellNo, int rowNumber)
		{
			if (AccessibilityBypass)
			{
				base.ListCellBegin(box, cellNo, rowNumber);
				return;
			}

			// Only the first input and the first label in the cell are styled. A cell without a
			// label gets only the input style.
			var inp = box.Parts.OfType<Input>().FirstOrDefault();
			var lbl = box.Parts.OfType<Label>().FirstOrDefault();

			if (inp != null)
				inp.Style = CurrentQuestionLayout.Inputs.GetParameter(0);
			if (lbl == null)
				return;

			// The accessible-label class is added once, and only for radio, check and drop-down
			// questions.
			if (!lbl.style.Contains("lormenia-accessible-label"))
			{
				if (CurrentQuestionType == QuestionnaireNodeType.Radio ||
					CurrentQuestionType == QuestionnaireNodeType.Check ||
					CurrentQuestionType == QuestionnaireNodeType.DropDown)
				{
					lbl.style = lbl.style + " lormenia-accessible-label";
				}
			}
			// A positive box width is forced onto the label, e.g. width 30 gives "width: 30"
			// followed by the unit description and the !important rule. Otherwise the inline style
			// is cleared.
			lbl.InlineStyle = box.width > 0 ? "width: " + box.width + box.widthunit.Description() + " !important;min-width:auto;" : "";
			var qInputsStyle = CurrentQuestionLayout.Inputs.GetParameter(1);
			// Inputs parameter 1 is appended only if the label style does not already contain it,
			// so repeated calls do not duplicate it.
			if (!lbl.style.Contains(qInputsStyle))
			{
				lbl.style = lbl.style + " " + qInputsStyle;
			}
		}

		/// <summary>
		/// Without bypass, ending a list cell writes nothing.
		/// </summary>
		public override void ListCellEnd(LayoutBox box)
		{
			if (AccessibilityBypass)
			{
				base.ListCellEnd(box);
			}
		}

		public override void GridLayoutBegin(GridLayout gl, int rows, int cols, bool nb)
		{
			if (AccessibilityBypass)
			{
				base.GridLayoutBegin(gl, rows, cols, nb);
				return;
			}

			// Caches the question text without HTML for the offscreen copy in each row legend.
			_currentQuestionText = ScriptCodeHelper.StripHtml(CurrentQuestionLayout.Text.Text);

			if (_olScaling)
			{
				inpbuf.append("\n<ol class=\"lormenia-accessible-orderedlist\">");
			}
		}

		public override void GridLayoutEnd(GridLayout gl)
		{
			if (AccessibilityBypass)
			{
				base.GridLayoutEnd(gl);
				return;
			}

			// Switches back to the question-level fieldset id after the rows set their own.
			currentFieldsetId = GetFieldsetId(runtimeCtxt.CurrentQuestionId);
			if (_olScaling)
			{
				inpbuf.append("\n</ol>");
			}

			if (NestingFieldsets)
			{
				// Only when fieldsets nest: the legend is inserted before all collected rows, and
				// then the whole list is wrapped.
				inpbuf.insert(0, RenderLegendIf());
				WrapFieldset(ref inpbuf);
			}
		}

		/// <summary>
		/// Without bypass, this and every other grid banner callback below renders nothing.
		/// </summary>
		public override void GridBarBannersBegin(GridLayout gl, int number)
		{
			if (AccessibilityBypass)
			{
				base.GridBarBannersBegin(gl, number);
			}
		}

		public override void GridBarBannersEnd(GridLayout gl)
		{
			if (AccessibilityBypass)
			{
				base.GridBarBannersEnd(gl);
			}
		}

		public override void GridBannersBegin(GridLayout gl, int number)
		{
			if (AccessibilityBypass)
			{
				base.GridBannersBegin(gl, number);
			}
		}

		public override void GridBannersEnd(GridLayout gridLayout, int number)
		{
			if (AccessibilityBypass)
			{
				base.GridBannersEnd(gridLayout, number);
			}
		}

		public override void GridSubBannersBegin(GridLayout gl)
		{
			if (AccessibilityBypass)
			{
				base.GridSubBannersBegin(gl);
			}
		}

		public override void GridSubBannersEnd(GridLayout gl)
		{
			if (AccessibilityBypass)
			{
				base.GridSubBannersEnd(gl);
			}
		}

		public override void GridRowBegin(GridLayout gl, int rowNum)
		{
			if (AccessibilityBypass)
			{
				base.GridRowBegin(gl, rowNum);
				return;
			}

			// Each row starts with an empty row buffer and no pending scale label.
			boxbuf.clear();
			_scaleLbl = null;

			// The statement index comes through RowOrder, and the fieldset id is built from it
			// plus one, e.g. question q1 with index 2 uses q1_3.
			var num = gl.RowOrder[rowNum].Index;
			currentFieldsetId = GetFieldsetId(runtimeCtxt.CurrentQuestionId + "_" + (num + 1));
			RenderGridStmtLegend(gl, num);
		}

		public override void GridRowEnd(GridLayout gl)
		{
			if (AccessibilityBypass)
			{
				base.GridRowEnd(gl);
				return;
			}
			// The row is wrapped in its fieldset, then in a list item when ordered-list mode is
			// on, and appended to inpbuf. The row buffer is then cleared for the next row.
			WrapFieldset(ref boxbuf);

			if (_olScaling)
			{
				boxbuf.insert(0, "\n\t<li>");
				boxbuf.append("\n\t</li>");
			}

			inpbuf.append(boxbuf.ToString());
			boxbuf.clear();
		}

		public override void GridCellBegin(LayoutBox box, LangObj cl, int columnNumber, int rowNumber, bool isGridIn3DGrid)
		{
			if (AccessibilityBypass)
			{
				base.GridCellBegin(box, cl, columnNumber, rowNumber, isGridIn3DGrid);
				return;
			}
			// A cell with no column text opens no div and queues no label, so GridCellEnd writes
			// nothing for it.
			if (cl == null)
			{
				_scaleLbl = null;
				return;
			}
			var inp = box.Parts.OfType<CheckInput>().FirstOrDefault();
			if (inp != null)
				inp.Style = CurrentQuestionLayout.Inputs.GetParameter(0);

			boxbuf.append($"\n<div{GetStyleClass(CurrentQuestionLayout.Inputs.GetParameter(61))}>\n");
			// The column text becomes a label tied to the cell's check input id, or to an empty id
			// if the cell has none. The label is written in GridCellEnd.
			_scaleLbl = new Label(cl, null, 0, inp == null ? string.Empty : inp.Id);
		}

		public override void GridCellEnd(LayoutBox box)
		{
			if (AccessibilityBypass)
			{
				base.GridCellEnd(box);
				return;
			}
			if (_scaleLbl == null)
			{
				return;
			}
			// The div opened in GridCellBegin is closed here after the scale label, so both calls
			// are needed for each cell with column text.
			_scaleLbl.style = CurrentQuestionLayout.Inputs.GetParameter(3);

			LabelProcess(_scaleLbl);
			boxbuf.append("\n</div>");
		}

		public override void SimpleBanner(SimpleBanner sb, int number)
		{
			// Without bypass, simple banners are dropped entirely.
			if (!AccessibilityBypass)
			{
				return;
			}
			base.SimpleBanner(sb, number);
		}
	}
}
