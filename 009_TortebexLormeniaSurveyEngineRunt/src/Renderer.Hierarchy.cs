/*
 * Turns hierarchy questions and list structures into survey-page HTML, with helpers for fieldsets,
 * legends, error blocks and image or stylesheet registration. A hierarchy question takes one of
 * two paths. Dropdown mode writes a hidden value input and registers a client component that loads
 * nodes through a resource URL. Drill-down mode writes a search box, a root-level selector, the
 * first panel of nodes from the static RenderHierarchyNodes, and a read-only label next to the
 * hidden value. ListStruct first picks the client behaviours to register with ScriptBootstrapper,
 * then lays the list lines out in per-column tables inside a fieldset. Most methods append to the
 * shared boxbuf or return a builder for the caller to place.
 */
using ServiceLocator = Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using Tortebex.Lormenia.Authoring.TableSchemas;
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Framework.Collections;
using Tortebex.Lormenia.Authoring.Schema;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using Tortebex.Lormenia.SurveyEngine.Runtime;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
	public partial class Renderer : RendererBase, IRendererInit, ILegacyLayoutRenderer, ISurveyPageRenderer, IVisualElementRenderer
	{
		/// <summary>
		/// Writes one carousel panel (an li) holding the nodes of one hierarchy level. A root call
		/// (parentNode null) also opens and closes the clip-region div and the ul around it. A
		/// child call writes only the li and starts it with an "up" link. When hierNodes is null,
		/// the children of parentNode are fetched here. Leaves get a radio input and a client
		/// select call. Branches get a client expand call that carries the level's table and
		/// relation names, so the client can ask for the next panel.
		/// </summary>
		public static void RenderHierarchyNodes(int schemaId, int hierarchyId, int languageId, string questionId, HierarchyNode parentNode, HierarchyNode[] hierNodes, StringBuffer output, string boxWidth, string boxHeight, ArrayList languages, int defaultLanguage, bool selfRef, bool isXhtml, bool forceLeafSelection, bool sortAlphabetically)
		{
			var externalDbService = ServiceLocator.Locator.GetService<IExternalDatabaseRuntimeService>();
			// Read authorization for the schema is pushed before any node lookup and popped in the
			// finally block, so the stack is restored even if a lookup or an append throws.
			externalDbService.PushTableSchemaReadAuthorization(schemaId);
			try
			{
			// Shared argument prefix for every client call in this panel. For example, schemaId 5,
			// hierarchyId 12, languageId 9 and questionId "q1" give "event, 5, 12, 9, 'q1'", and
			// the node-specific arguments follow it.
			var js = "event, " + schemaId + ", " + hierarchyId + ", " + languageId + ", '" + questionId + "'";

			if (hierNodes == null)
			{
				// This lookup runs while the schema authorization pushed above is in effect.
				hierNodes = externalDbService.GetChildrenByParentHierarchyNode(schemaId, hierarchyId, parentNode, languageId, true, true, null, sortAlphabetically);
			}

			if (parentNode == null)
			{
				output.append("\t<div id=\"" + questionId + "_hierarchy_clip\" class=\"lormenia-hierarchy-clip-region\">\n");
				output.append("\t\t<ul class=\"lormenia-hierarchy-carousel\">\n");
			}

			output.append("\t\t\t<li>\n");
			output.append("\t\t\t\t<div style=\"width:" + boxWidth + ";height:" + boxHeight + ";overflow-y:auto;\">\n");

			//render "up" link, if child
			if (parentNode != null)
			{
				// The up-link caption is a resource string looked up against the survey languages
				// and the default language, then taken for languageId and HTML-encoded.
				output.append("\t\t\t\t\t<a href=\"#\" class=\"c-h-u\" onclick=\"YUI.Lormenia.Hierarchies.up(" + js + ")\">" + HttpUtil.HtmlEncode(ServiceLocator.Locator.GetService<IResourceManager>().GetResourceWithDefaultLanguageIncluded("WI_HIERARCHY_UP", languages, defaultLanguage).get(languageId)) + "</a>\n");
			}

			foreach (HierarchyNode hierNode in hierNodes)
			{
				// A node that is neither a leaf nor has children is left out of the panel.
				if (hierNode.IsLeaf || hierNode.HasChildren)
				{
					string nodeJs;
					// Element ids take the form questionId_nodeId, for example "q1_42", and the
					// radio inside adds "_i" ("q1_42_i"). Every radio in every panel shares the
					// name questionId_e, so they form a single group.
					string ident = questionId + "_" + hierNode.Id;
					string anchorText = HttpUtil.HtmlEncode(hierNode.Text.GetLocaleStringValue(languageId));
					string inputIdent = questionId + "_" + hierNode.Id + "_i";

					if (hierNode.IsLeaf)
					{
						nodeJs = "YUI.Lormenia.Hierarchies.select(" + js + ", '" + hierNode.Id + "');";
						output.append("\t\t\t\t\t<a id=\"" + ident + "\" href=\"#\" class=\"" + ((selfRef && !forceLeafSelection) ? "c-h-l-sr" : "c-h-l") + "\" onclick=\"" + nodeJs + "\"><input type=\"radio\" id=\"" + inputIdent + "\" name=\"" + questionId + "_e\"" + GetSelfClosingTag(isXhtml) + "<label for=\"" + inputIdent + "\">" + anchorText + "</label></a>\n");
					}
					else
					{
						// The two flags become JavaScript literals through ToString().ToLower(),
						// so true is written as "true" and false as "false".
						nodeJs = "YUI.Lormenia.Hierarchies.expand(" + js + ", '" + hierNode.Id + "','" + hierNode.Level.TableName + "','" + hierNode.Level.RelationName + "'," + forceLeafSelection.ToString().ToLower() + "," + sortAlphabetically.ToString().ToLower() + ");";

						output.append("\t\t\t\t\t");

						// save JS code as an attribute of an anchor element in order to make it browsable on the client
						output.append("<a id=\"" + ident + "\" href=\"#\" class=\"" + ((selfRef && !forceLeafSelection) ? "c-h-g-sr" : "c-h-g") + "\" onclick=\"" + nodeJs + "\">");
						// In a self-referencing hierarchy without forced leaf selection, a branch
						// can itself be an answer. It therefore gets a folder icon and a radio as
						// well as the expand click, and takes the "-sr" class variant.
						if (selfRef && !forceLeafSelection)
						{
							output.append("<img src=\"" + RendererPaths.DefaultClientUtil +
														"images/firmtreeview/folder_closed.gif\" alt=\"\"" +
														GetSelfClosingTag(isXhtml));
							output.append("<input type=\"radio\" id=\"" + inputIdent + "\" name=\"" + questionId + "_e\"" + GetSelfClosingTag(isXhtml) + "<label for=\"" + inputIdent + "\">" + anchorText + "</label>");
						}
						else
						{
							output.append(anchorText);
						}
						output.append("</a>\n");
					}
				}
			}
			output.append("\t\t\t\t</div>\n");
			output.append("\t\t\t</li>\n");
			// The wrappers opened for a root call are closed here, and the clear_b div ends the
			// floating panels.
			if (parentNode == null)
			{
				output.append("\t\t</ul>\n");
				output.append("\t\t<div class=\"clear_b\"></div>\n");
				output.append("\t</div>\n");
			}
			}
			finally
			{
				externalDbService.PopReadAuthorization();
			}
		}

		#region IRendererInit Members

		public void RenderHierarchyQuestion(HierarchyQuestion h)
		{
			// Any mode other than Dropdown is rendered as drill-down.
			if (h.HierarchyMode == (Tortebex.Lormenia.LormeniaConstants.HierarchyUIMode)HierarchyUIMode.Dropdown)
			{
				RenderDropDownHierarchy(h);
			}
			else
			{
				RenderDrillDownHierarchy(h);
			}
		}

		private void RenderDropDownHierarchy(HierarchyQuestion h)
		{
			// The safe element name is the base for every id and name written for this question.
			string ident = kernel.BufferManager.GetSafeElementName(h.Declarator.Ident);

			boxbuf.append("<div id=\"" + ident + "_hierarchycontainer\" class=\"lormenia-hierarchycontainer\">\n");
			// The hidden input carries the current response, and the container div is where the
			// client component mounts.
			_renderHierarchyHidden(runtimeCtxt.GetResponse(h.Declarator), ident);
			boxbuf.append("</div>\n");
			// The base module is registered before the component, because the component's
			// dependency list names "hierarchy-dropdown-base".
			ScriptBootstrapper.AddWixModule("hierarchy-dropdown-base", new
			{
				fullpath = RenderingFacade.HandleScriptVersion(FixUrl("/cf_clientutil/wix/hierarchy-dropdown-base-min.js")),
				requires = new List<string> { "escape" }
			});

			// The node URL keeps a literal {callback} placeholder for the JSONP loader. The search
			// URL is wrapped in a DeferredBufferElement, so FormatHierarchySearchUrl runs only
			// when that buffer element is resolved, not now. Leaf selection is forced when the
			// question asks for it or when the hierarchy is a snowflake one.
			AddWixComponent("wix-hierarchy-dropdown", "hierarchy-dropdown-min.js", new HierarchyWixComponent(
									"HierarchyDropdown",
									ident,
									runtimeCtxt.GetDispValue(h.Declarator),
									//  Uri of "get hierarchy node" page
									FixUrl(ResourceRoot + "get_resource.aspx?r=" + (int)WixResource.HierarchyNodes + "&callback={callback}&v=" + LormeniaCfgSettings.Build),
									currentFieldsetId,
									new DeferredBufferElement(() => FormatHierarchySearchUrl(h.Declarator.Ident)),
									PageAreaBuffer,
									GetDropdownCaptionText(h, "WI_HIERARCHY_OPTIONAL"),
									GetDropdownCaptionText(h, "WI_HIERARCHY_SELECT"),
									h.ForceLeafSelection || IsSnowflakeHierarchy(h.Id),
									IsQuestionRequired(h.Declarator.Ident), runtimeCtxt.RespondentLangId
							), new List<string> { "handlebars", "json", "jsonp", "io-base", "array-extras", "hierarchy-dropdown-base" });
		}

		/// <summary>
		/// Builds the hierarchy search URL from the current request URI. In QuickTest mode the
		/// quick-test key is added as __qtkey unless the query already mentions it.
		/// </summary>
		private Uri FormatHierarchySearchUrl(string ident)
		{
			var uri = RequestInfo.Uri;
			if (RequestInfo.SurveyExecutionMode == SurveyExecutionMode.QuickTest && !uri.Query.Contains("__qtkey"))
			{
				var uriBuilder = new UriBuilder(RequestInfo.Uri);
				var quickTestKey = $"{"__qtkey"}={RequestInfo.ExternalQuickTestKey}";
				// UriBuilder.Query returns the leading "?", which Substring(1) strips before the
				// key is appended. For example, "?a=1" becomes "a=1&__qtkey=K", and an empty query
				// becomes just "__qtkey=K".
				if (string.IsNullOrEmpty(uriBuilder.Query))
					uriBuilder.Query = quickTestKey;
				else
					uriBuilder.Query = $"{uriBuilder.Query.Substring(1)}&{quickTestKey}";

				uri = uriBuilder.Uri;
			}

			// The session id is the freshly encrypted state bag. When SaveEncryptedState returns
			// null, the __sid__ request value is used instead.
			var surveyEngineAuth = new SurveyEngineApiAuthentication
			{
				RespondentId = Kernel.Respondent.RespondentId.ToString(),
				RespondentSid = Kernel.Respondent.Sid,
				Sid = StateBag.SaveEncryptedState() ?? RequestInfo.GetString("__sid__")
			};

			// The final URL layout comes from the registered ISurveyComponentUrlProvider, which is
			// also given the kernel state as text.
			return ServiceLocator.Locator.GetService<ISurveyComponentUrlProvider>().FormatHierarchySearchUrl(uri, ident, surveyEngineAuth, Kernel.State.ToString());
		}

		private void RenderDrillDownHierarchy(HierarchyQuestion h)
		{
			string val = runtimeCtxt.GetResponse(h.Declarator);
			int schemaId = _externalDatabaseService.GetSchemaIdFromHierarchyId(h.Id);
			string sizeParameters = string.Empty;
			string ident = kernel.BufferManager.GetSafeElementName(h.Declarator.Ident);

			ScriptBootstrapper.Behaviors.HasHierarchyOrList = true;

			bool selfRef = _externalDatabaseService.IsHierarchySelfRef(schemaId, h.Id);

			string widthValue = CurrentQuestionLayout.Inputs.GetParameter((int)QuestionParameters.DrillDownWindowWidth);
			string heightValue = CurrentQuestionLayout.Inputs.GetParameter((int)QuestionParameters.DrillDownWindowHeight);

			// If the layout gives no size, the drill-down window defaults to 40em wide and 30em
			// high.
			if (string.IsNullOrEmpty(widthValue)) widthValue = "40em";
			if (string.IsNullOrEmpty(heightValue)) heightValue = "30em";

			sizeParameters = "width:" + widthValue + ";";
			string sizeParameters2 = "height:" + heightValue + ";";

			//render search box
			boxbuf.append("\n" +
			"<div style=\"" + sizeParameters + "\">\n");
			// The filter box starts out holding the watermark text, styled by the
			// lormenia-watermark class.
			boxbuf.append("\t<input" + TabIndexAttr + " class=\"lormenia-hierarchy-search lormenia-watermark\" type=\"text\" name=\"" + ident + "_filter\" id=\"" + ident + "_filter\" value=\"" + HttpUtil.HtmlEncode(SearchWatermark.Get()) + "\"" + SelfClosingTag + "\n");
			// The "has more results" notice is written hidden here, to be shown by the client.
			RenderHasMore(ident, true);
			boxbuf.append("</div>\n");

			bool listOrdered = h.AnswerlistOrder == Authoring.Schema.TraverseOrderType.Alphabetic;

			// The root nodes are fetched here only to count them. RenderHierarchyNodes below is
			// passed null nodes and fetches the root level itself.
			HierarchyNode[] levelZeroNodes = _externalDatabaseService.GetChildrenByParentHierarchyNode(schemaId, h.Id, null, runtimeCtxt.RespondentLangId, true, true, null, listOrdered);

			//render progress box
			boxbuf.append("<div class=\"lormenia-hierarchy-progress\" id=\"" + ident + "_progress\"></div>\n");

			//if hierarchy has more than 1 root node, show level selection box
			bool manyRoots = (levelZeroNodes != null && levelZeroNodes.Length > 1);

			boxbuf.append("<div style=\"" + sizeParameters + ((!manyRoots) ? "display:none;" : "") + "\" class=\"lormenia-hierarchy-levels\" id=\"" + ident + "_levels\">\n");
			if (manyRoots)
			{
				boxbuf.append("\t<ul>\n" +
				"\t\t<li>\n" +
				"\t\t\t<a href=\"#\" onclick=\"YUI.Lormenia.Hierarchies.showLevel(event, '" + ident + "', '" + levelZeroNodes[0].Id + "', '" + h.Id + "', 0);\">--&gt;&nbsp;" + HttpUtil.HtmlEncode(kernel.GetResource("WI_HIERARCHY_ROOT").get(kernel.Respondent.LanguageId)) + "</a>\n" +
				"\t\t</li>\n" +
				"\t</ul>\n");
			}
			boxbuf.append("</div>\n");

			boxbuf.append("<div style=\"" + sizeParameters + sizeParameters2 + "\" id=\"" + ident + "_hierarchy\" class=\"lormenia-hierarchy\">\n");
			// A null parentNode makes this a root render, so the clip region and carousel list are
			// written around the first panel.
			RenderHierarchyNodes(schemaId, h.Id, runtimeCtxt.RespondentLangId, ident, null, null, boxbuf, widthValue, heightValue, kernel.SurveyInfo.Languages, kernel.SurveyInfo.DefaultLang, selfRef, IsXhtml, h.ForceLeafSelection, listOrdered);
			boxbuf.append("</div>\n");

			// The client component gets the same schema, hierarchy, language and ordering settings
			// used for the server-rendered panel, so the panels it loads later match the first
			// one.
			AddWixComponent("wix-hierarchies", "hierarchies-min.js", new
			{
				type = "Hierarchy",
				fsid = currentFieldsetId,
				ident = ident,
				manyRoots = manyRoots,
				selfRef = selfRef,
				schemaId = schemaId,
				id = h.Id,
				langId = runtimeCtxt.RespondentLangId,
				forceLeafSelection = h.ForceLeafSelection,
				listOrdered = listOrdered
			},
			new List<string> { "json", YUI2_Yahoo_Dom_Event, "yui2-animation" });

			// A display label is looked up only when a response exists, and is empty otherwise.
			string label = !string.IsNullOrEmpty(val) ? _externalDatabaseService.GetLabelByHierarchyId(_externalDatabaseService.GetSchemaIdFromHierarchyId(h.Id),
				h.Id, val, runtimeCtxt.RespondentLangId, true) : "";

			boxbuf.append("<div>\n");
			// The label box is read-only and gives up focus at once, so the label can be changed
			// only by choosing a node. Its size is Cols when positive, otherwise 30.
			boxbuf.append("<input" + TabIndexAttr + " onfocus=\"this.blur();\" readonly=\"readonly\" style=\"background-color:#D4D0C8;font-size:100%;" + sizeParameters + "\" type=\"text\" name=\"label_" + ident + "\" id=\"label_" + ident + "\" size=\"");
			boxbuf.append(h.Cols > 0 ? h.Cols.ToString() + "\"" : "30\"");
			boxbuf.append(" value=\"" + (label != null ? HttpUtil.HtmlAttributeEncode(label) : "") + "\"" +
			SelfClosingTag + "\n");
			_renderHierarchyHidden(val, ident);
			// The question's parameter string travels in its own hidden field named
			// ident_filterparams.
			boxbuf.append("<input type=\"hidden\" id=\"" + ident + "_filterparams\" name=\"" + ident + "_filterparams\" value=\"" + h.GetParamString() + "\"" + SelfClosingTag + "\n");
			boxbuf.append("</div>\n");
		}

		/// <summary>
		/// Writes the hidden input that holds the answer value. Double quotes in the value become
		/// &amp;quot;, and a null value becomes an empty attribute.
		/// </summary>
		private void _renderHierarchyHidden(string v, string safeElementName)
		{
			boxbuf.append("<input type=\"hidden\" id=\"" + safeElementName + "\" name=\"" +
										safeElementName + "\" value=\"" + (v != null ? v.Replace("\"", "&quot;") : "") + "\"" +
										SelfClosingTag + "\n");
		}

		private void RenderHasMore(string ident, bool hidden)
		{
			// The hidden flag chooses between display:none and display:block.
			boxbuf.append(String.Format(@"	<div style=""display:{0};""  id=""{1}_hasmore"">" + "\n", hidden ? "none" : "block", ident));
			boxbuf.append("		<div class=\"lormenia-attention\">");
			boxbuf.append(kernel.GetResource("WI_HIERARCHY_SEARCH_HASMORE").get(kernel.Respondent.LanguageId));
			boxbuf.append("</div>\n");
			boxbuf.append("	</div>\n");
		}


		/// <summary>
		/// Registers the client behaviours a list question needs, then returns its markup. The
		/// lines are split into columns, each column in its own table, and the result is wrapped in
		/// a fieldset unless this is a list search.
		/// </summary>
		public virtual string ListStruct(ListStruct listStruct)
		{
			bool isSingleSlider = false;

			bool rankedOrder = listStruct.RankedOrder;
			bool rankByClick = listStruct.RankByClick;

			// Ranked order falls back to rank-by-click when drag and drop is disabled. Local
			// copies are changed, so listStruct keeps its own flags.
			if (rankedOrder && !RenderingFacade.RenderingOptions.DragAndDropEnabled)
			{
				rankedOrder = false;
				rankByClick = true;
			}

			// Behaviours are registered only when advanced features are on and the question is
			// editable. Otherwise only plain markup is produced.
			if (kernel.ScriptSupportManager.AdvancedWIFeaturesEnabled && !_currentQuestionReadOnly)
			{
				// Only the first matching case registers a component, in this order: searchable
				// multi, answer images without ranking, auto-sum, ranked order, slider, horizontal
				// rating scale, capture order, and finally image buttons and label click.
				if (listStruct.SearchableMulti)
				{
					ScriptBootstrapper.HideInputs = true;
				}
				else if ((runtimeCtxt.CurrentLayout.UseAnswerImages && !rankedOrder))
				{
					ScriptBootstrapper.HideInputs = true;
				}
				else
				{
					Question currentQuestion = GetCurrentQuestion();
					if (listStruct.AutoSum)
					{
						ScriptBootstrapper.AddAutoSumComponentForMulti(currentFieldsetId, currentQuestion, listStruct.Scale);
					}
					else if (rankedOrder)
					{
						// The arrow images for ranked order are queued through OutputImage, which
						// adds each path to HiddenImages at most once.
						OutputImage(RendererPaths.BehaviorsImages + "moveleft.gif");
						OutputImage(RendererPaths.BehaviorsImages + "moveright.gif");
						OutputImage(RendererPaths.BehaviorsImages + "moveup.gif");
						OutputImage(RendererPaths.BehaviorsImages + "movedown.gif");
						ScriptBootstrapper.AddRankedOrderComponent(listStruct, currentFieldsetId, currentQuestion);
					}
					else if (listStruct.SingleSlider)
					{
						// The single-slider table layout applies only to a one-row list. The
						// slider component itself is not registered for right-to-left pages.
						isSingleSlider = listStruct.Rows == 1;
						if (!IsRtl)
						{
							ScriptBootstrapper.AddSingleSliderComponent(CurrentQuestionLayout.Inputs, currentFieldsetId, listStruct);
						}
					}
					else if(listStruct.HorizontalRatingScale)
					{
						// The doubled braces in the format string write a literal "{callback}"
						// placeholder into the URL.
						string componentBaseUrl = FixUrl(string.Format("{0}get_resource.aspx?r={1}&callback={{callback}}&v={2}", ResourceRoot, (int)WixResource.ListItems, LormeniaCfgSettings.Build));
						ScriptBootstrapper.AddHorizontalRatingScaleComponent(
							CurrentQuestionLayout.Inputs,
							currentFieldsetId,
							listStruct.HorizontalRatingScaleExcludeNonScored,
							listStruct.NonScoredAnswerIndexes,
							componentBaseUrl);
					}
					else if (listStruct.CaptureOrder)
					{
						ScriptBootstrapper.AddCaptureOrderComponent(currentFieldsetId);
					}
					else
					{
						if (listStruct.AnswerImageEnabled)
						{
							ScriptBootstrapper.AddImageButtonsComponent(currentFieldsetId,
																		listStruct,
																		(url) => FixImageUrl(url));

							// When neither a default nor a select image is configured, the
							// built-in 16px images are queued: checkbox images for "multi" lists
							// and radio-button images otherwise, each in four states.
							if (String.IsNullOrEmpty(listStruct.AnswerImageDefault)
								&& String.IsNullOrEmpty(listStruct.AnswerImageSelect))
							{
								string imagePath = listStruct.QuestionType == "multi" ? "checkbox" : "radiobutton";
								OutputImage(RendererPaths.BehaviorsImages + imagePath + "_unchecked_16.png");
								OutputImage(RendererPaths.BehaviorsImages + imagePath + "_unchecked_hover_16.png");
								OutputImage(RendererPaths.BehaviorsImages + imagePath + "_checked_16.png");
								OutputImage(RendererPaths.BehaviorsImages + imagePath + "_checked_hover_16.png");
							}
							else
							{
								OutputImage(listStruct.AnswerImageDefault);
								OutputImage(listStruct.AnswerImageSelect);
								OutputImage(listStruct.AnswerImageSelected);
							}
						}

						if (listStruct.LabelClick && !listStruct.UseAnswerButtons)
						{
							ScriptBootstrapper.AddLabelClickComponent(currentFieldsetId);
						}
					}
				}

				bool defaultAnswerButtonStyles = false;
				// This runs after whichever case above matched. Answer buttons are added for
				// UseAnswerButtons or rank-by-click, but not for sliders or drag-and-drop ranking.
				if ((listStruct.UseAnswerButtons || rankByClick) && !listStruct.SingleSlider && !rankedOrder)
				{
					// Default style definitions in case of no styles declared in *.translations
					var styles = GetAnswerButtonStyles(false);
					// If rank-by-click has no checkbox class configured, the
					// lormenia-rankedorderclick classes are used. The defaultAnswerButtonStyles
					// flag passes this choice on to the rank-click component.
					if (rankByClick && string.IsNullOrEmpty(styles["chbClass"]))
					{
						defaultAnswerButtonStyles = true;
						styles["chbClass"] = "lormenia-rankedorderclick";
						styles["chbHoverClass"] = "lormenia-rankedorderclick-hover";
						styles["chbSelectedClass"] = "lormenia-rankedorderclick-selected";
						styles["chbSelectedHoverClass"] = "lormenia-rankedorderclick-selectedhover";
					}
					ScriptBootstrapper.AddAnswerButtonsComponent(currentFieldsetId, listStruct, styles);
				}

				if (rankByClick)
				{
					ScriptBootstrapper.AddRankedOrderClickComponent(currentFieldsetId, defaultAnswerButtonStyles);
				}
			}

			var inputBuffer = new StringBuilder();
			// A list search gets no legend, tables or fieldset, only the raw lines.
			if (!IsListSearch)
			{
				inputBuffer.Append(RenderLegendIf());
				// With several columns, an outer table holds one cell per column.
				if (listStruct.Cols > 1)
				{
					inputBuffer.Append("<table style=\"width:100%;\"" + GetAnswersSummary(runtimeCtxt.CurrentQuestionId) + ">");
					if (!CurrentPageMaster.RemoveTheadTag)
					{
						inputBuffer.Append("\n<thead class=\"lormenia-hidden\"><tr>");
						for (int c = 0; c < listStruct.Cols; c++)
						{
							inputBuffer.Append("<th></th>");
						}
						inputBuffer.Append("</tr></thead>");
					}
					inputBuffer.Append("<tbody><tr>\n");
				}
			}
			for (int c = 0; c < listStruct.Cols; c++)
			{
				if (!IsListSearch)
				{
					if (listStruct.Cols > 1 && listStruct.Rows >= 1)
					{
						// The width uses integer division, so 3 columns give 33% each.
						inputBuffer.Append("<td style=\"vertical-align:top;width:" + (100 / listStruct.Cols) + "%;\">\n");
					}
					if (listStruct.Rows >= 1)
					{
						int colNum = c + 1;
						// The column table id is the question id, then InternalColumnNumber, then
						// the 1-based column number written with the invariant culture.
						string tableId = runtimeCtxt.CurrentQuestionId + InternalColumnNumber + colNum.ToString(CultureInfo.InvariantCulture);
						string width = isSingleSlider ? " style=\"width:100%;\"" : "";
                        
						if (IsHtml5)
						{
							inputBuffer.Append("<table " + width + " class='lormenia-table" + (isSingleSlider ? " lormenia-horiz-single-slider-table" : string.Empty) + "'>");
						}
						else
						{
							inputBuffer.Append("<table" + width + " cellspacing=\"0\" "+ GetAnswersSummary(tableId) + ">");
						}
						if (!CurrentPageMaster.RemoveTheadTag)
						{
							inputBuffer.Append("\n<thead class=\"lormenia-hidden\"><tr>");
							// Writes 3 hidden header cells when there is a right label, otherwise
							// 2, counting the loop variable down to zero.
							for (int i = listStruct.RightLabel ? 3 : 2; i-- > 0; )
							{
								inputBuffer.Append("<th></th>");
							}
							inputBuffer.Append("</tr></thead>");
						}
						inputBuffer.Append("<tbody>\n");
					}
				}
				for (int s = 0; s < listStruct.Rows; s++)
				{
					string line = null;
					if (c * listStruct.Rows + s < listStruct.Lines.Count)
					{
						line = listStruct.getLine(
							c * listStruct.Rows + s
							);
					}
					// A null or empty line produces no table row.
					if (!String.IsNullOrEmpty(line))
					{
						if (!IsListSearch && listStruct.Rows >= 1)
						{
							inputBuffer.Append("  <tr>\n");
						}
						inputBuffer.Append(line);
						if (!IsListSearch && listStruct.Rows >= 1)
						{
							inputBuffer.Append("  </tr>\n");
						}
					}
				}

				if (!IsListSearch)
				{
					if (listStruct.Rows >= 1)
					{
						inputBuffer.Append("</tbody></table>\n");
					}
					if (listStruct.Cols > 1 && listStruct.Rows >= 1)
					{
						inputBuffer.Append("</td>\n");
					}
				}
			}

			if (!IsListSearch)
			{
				if (listStruct.Cols > 1)
				{
					inputBuffer.Append("</tr>\n</tbody></table>\n");
				}
				// The fieldset is inserted at the start of the finished buffer, so it reads the
				// HideInputs value ScriptBootstrapper holds once the behaviour setup above has
				// run.
				WrapFieldset(ref inputBuffer);
			}

			return inputBuffer.ToString();
		}

		/// <summary>
		/// Collects the answer-button CSS classes from the question layout parameters under the key
		/// names passed to the answer-buttons component. Grid lists also get a gridCellClass entry.
		/// </summary>
		private Dictionary<string, string> GetAnswerButtonStyles(bool isGrid)
		{
			var styles = new Dictionary<string, string>()
			{
				{ "radioClass", CurrentQuestionLayout.Inputs.GetParameter((int)QuestionParameters.RadioButtonClass) },
				{ "radioHoverClass", CurrentQuestionLayout.Inputs.GetParameter((int)QuestionParameters.RadioButtonHoverClass) },
				{ "radioSelectedClass", CurrentQuestionLayout.Inputs.GetParameter((int)QuestionParameters.RadioButtonSelectedClass) },
				{ "radioSelectedHoverClass", CurrentQuestionLayout.Inputs.GetParameter((int)QuestionParameters.RadioButtonSelectedHoverClass) },
				{ "chbClass", CurrentQuestionLayout.Inputs.GetParameter((int)QuestionParameters.CheckBoxClass) },
				{ "chbHoverClass", CurrentQuestionLayout.Inputs.GetParameter((int)QuestionParameters.CheckBoxHoverClass) },
				{ "chbSelectedClass", CurrentQuestionLayout.Inputs.GetParameter((int)QuestionParameters.CheckBoxSelectedClass) },
				{ "chbSelectedHoverClass", CurrentQuestionLayout.Inputs.GetParameter((int)QuestionParameters.CheckBoxSelectedHoverClass) },
				{ "answerLabel", CurrentQuestionLayout.Inputs.GetParameter((int)QuestionParameters.AnswerButtonClass) }
			};

			// Override for lists on grids
			if (isGrid)
			{
				styles.Add("gridCellClass", CurrentQuestionLayout.Inputs.GetParameter((int)QuestionParameters.GridCellClass));
			}

			return styles;
		}

		internal virtual void WrapFieldset(ref StringBuilder buf)
		{
			// When inputs are hidden for client components, the fieldset gets the hidden-on-load
			// attribute that Behavior builds from whether script is enabled.
			buf.Insert(0, "\n<fieldset" + (ScriptBootstrapper.HideInputs ? Behavior.GetHiddenOnLoad(RequestInfo.ScriptEnabled) : "") + " id=\"" + currentFieldsetId + "\">");
			buf.Append("\n</fieldset>\n");
		}

		/// <summary>
		/// Same wrapping for a StringBuffer, except that no newline follows the closing tag.
		/// </summary>
		internal virtual void WrapFieldset(ref StringBuffer buf)
		{
			buf.insert(0, "\n<fieldset" + (ScriptBootstrapper.HideInputs ? Behavior.GetHiddenOnLoad(RequestInfo.ScriptEnabled) : "") + " id=\"" + currentFieldsetId + "\">");
			buf.append("\n</fieldset>");
		}

		/// <summary>
		/// Builds the legend for the current question's fieldset. A legend tag is written when the
		/// page is not XHTML or when question text goes in the legend. In non-XHTML without text in
		/// the legend, the legend gets the hidden class.
		/// </summary>
		internal virtual string RenderLegendIf()
		{
			var output = new StringBuilder();
			var isLegendRequired = !IsXhtml || QuestionTextInLegend;
			if (isLegendRequired)
			{
				output.Append("<legend");
			}
			if (!IsXhtml && !QuestionTextInLegend)
			{
				output.Append(" class=\"lormenia-hidden\"");
			}
			if (isLegendRequired)
			{
				output.Append(">");
			}
			if (QuestionTitleInLegend)
			{
				output.Append("\t\t" + CurrentQuestionLayout.Title.Text);
				// Each text moved into the legend is set to null in the layout, so that text is
				// empty wherever the layout is rendered later.
				CurrentQuestionLayout.Title.Text = null;
			}
			if (QuestionTextInLegend)
			{
				output.Append("\t\t" + CurrentQuestionLayout.Text.Text);
				CurrentQuestionLayout.Text.Text = null;
			}
			if (QuestionInstructionInLegend)
			{
				output.Append("\t\t" + CurrentQuestionLayout.Instruction.Text);
				CurrentQuestionLayout.Instruction.Text = null;
			}
			if (isLegendRequired)
			{
				output.Append("</legend>\n");
			}

			return output.ToString();
		}
		#endregion

		#region ILegacyLayoutRenderer Members

		public IPlaceholder CreatePlaceholder()
		{
			return new SurveyLayoutPlaceholderDefinition();
		}

		public ISubstitutionElement CreateSubstitutionElement()
		{
			return new SurveyLayoutElement();
		}

		#endregion

		#region IElementRenderer Members

		/// <summary>
		/// The document type comes from the current page master.
		/// </summary>
		public override DocumentType DocumentType => CurrentPageMaster.DocumentType;

		#endregion

		#region IHierarchyRenderer Members

		public void ContentSeparator()
		{
		}

		/// <summary>
		/// Does nothing. DebuggerStepThrough makes the debugger step over it.
		/// </summary>
		[DebuggerStepThrough]
		public void SetBottomHeader()
		{
			return;
		}

		#endregion

		#region ISurveyPageRenderer Members

		/// <summary>
		/// The two properties give guillemets as the opening and closing quote marks.
		/// </summary>
		public string QuoteBegin {[DebuggerStepThrough] get { return "«"; } }
		public string QuoteEnd {[DebuggerStepThrough] get { return "»"; }}

		#endregion

		#region Helper rendering methods

		/// <summary>
		/// Style parameter 0 of the error definition is the CSS class and parameter 1 is the tag
		/// name. In dummy-message mode, the block is hidden with display:none.
		/// </summary>
		protected StringBuilder GenericError(ErrorMessageDictionary errorMessageDict, string id,
									 SurveyLayoutPlaceholderDefinition errorStyleDefinition
				)
		{
			string styleClause = GetStyleClass(errorStyleDefinition.GetParameter(0));
			if (DisplayDummyErrorMessages)
			{
				styleClause += " style=\"display:none\"";
			}
			return GenericError(errorMessageDict, id, styleClause, errorStyleDefinition.GetParameter(1), "div");
		}

		/// <summary>
		/// Returns an empty builder when there is no dictionary, or when there are no messages and
		/// dummy mode is off. A single message is written as encoded text. Anything more becomes a
		/// list: messages within one entry get separate li items, and the next entry continues the
		/// current item after a br. For example, entries [a,b] and [c] give
		/// "&lt;li&gt;a&lt;/li&gt;&lt;li&gt;b&lt;br/&gt;c&lt;/li&gt;".
		/// </summary>
		protected virtual StringBuilder GenericError(ErrorMessageDictionary errorMessageDict, string id, string styleClause,
									 string tagName, string defaultTagName)
		{
			StringBuilder ret = new StringBuilder();
			if (errorMessageDict == null)
				return ret;

			ErrorMessage[] errorMessages = errorMessageDict.GetErrorMessages(kernel.Respondent.LanguageId);
			if (!DisplayDummyErrorMessages && errorMessages.Length == 0)
				return ret;

			StringBuilder errorMessageSB = new StringBuilder();

			if (DisplayDummyErrorMessages)
			{
				errorMessageSB.Append("Sample error message - displayed for easy layout design");
			}
			else if (errorMessages.Length == 1 && errorMessages[0].Messages.Length == 1)
			{
				errorMessageSB.Append(HtmlEncodeIfEnabled(errorMessages[0].Messages[0]));
			}
			else
			{
				errorMessageSB.Append("<ul class=\"lormenia-errorlist\"")
					.Append(">\n")
					.Append("<li>");
				for (int i = 0; i < errorMessages.Length; i++)
				{
					errorMessageSB.Append(((i > 0) ? "<br" + SelfClosingTag + "\n" : "")
									+ String.Join("</li>\n<li>", errorMessages[i].Messages.Select(HtmlEncodeIfEnabled)));
				}
				errorMessageSB.Append("</li>\n")
					.Append("</ul>");
			}

			if (errorMessageSB.Length > 0)
			{
				// The localized error prefix is added when the survey asks for it or when
				// accessibility mode applies to this renderer.
				if (runtimeCtxt.SurveyInfo.ErrorPrefix || _accesibilityChecker.UseAccessibility(this))
				{
					errorMessageSB.Insert(0,
						(kernel.GetResource("WI_ERRORMSG_PREFIX").get(kernel.Respondent.LanguageId)) + ": ");
				}
				// The element gets the id "<id>_error", and its tag comes from ToTagNameString
				// using tagName with defaultTagName as the fallback.
				ret.Append("<" + ToTagNameString(tagName, defaultTagName) + " id=\"" + id + "_error\" " + styleClause + ">\n")
					.Append(errorMessageSB + "\n")
					.Append("</" + ToTagNameString(tagName, defaultTagName) + ">\n");
			}
			return ret;
		}

		private void OutputStyleSheet(string styleSheetId, string stylesheet)
		{
			// The first stylesheet registered under an id is kept, and later ones with the same id
			// are ignored.
			if (!StyleSheets.ContainsKey(styleSheetId))
			{
				StyleSheets.Add(styleSheetId, stylesheet);
			}
		}

		protected virtual void AddStyleSheetReference(StringBuffer output, string styleSheetId, string styleSheetName)
		{
			AppendXhtmlTag(output, "link", String.Format("id=\"{0}\" rel=\"stylesheet\" href=\"{1}\" type=\"text/css\"", styleSheetId, styleSheetName));
		}

		protected virtual void OutputImage(string image)
		{
			// Null or empty paths are ignored, and each path is added to HiddenImages at most
			// once.
			if (!string.IsNullOrEmpty(image))
			{
				if (!HiddenImages.Contains(image))
				{
					HiddenImages.Add(image);
				}
			}
		}

		/// <summary>
		/// Returns a ready attribute with a leading space, for example " class=\"err\"" for "err "
		/// after trimming, or an empty string for null or empty input.
		/// </summary>
		internal static string GetStyleClass(string styleName)
		{
			if (String.IsNullOrEmpty(styleName))
			{
				return String.Empty;
			}
			else
			{
				return " class=\"" + styleName.Trim() + "\"";
			}
		}

		internal string GetFieldsetId(string questionId)
		{
			// Fieldset ids are "fieldset_" followed by the safe element name of the question id.
			return "fieldset_" + kernel.BufferManager.GetSafeElementName(questionId);
		}

		#endregion


	}
}
