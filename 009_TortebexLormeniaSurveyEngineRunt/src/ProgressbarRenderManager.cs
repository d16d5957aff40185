/*
 * Builds progress bar markup for the current page from a completion percentage.
 * RenderAccessibleProgressBar emits a nested-element bar for the Android channel and returns the
 * table-based bar for every other channel. The table-based bar draws a done/remaining table
 * followed by a five-column scale table. Both forms leave __TEMP__ marker tokens in the markup in
 * place of final tag names and attributes.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
	internal class ProgressBarRenderManager
	{
		private readonly Renderer _renderer;

		internal ProgressBarRenderManager(Renderer renderer)
		{
			_renderer = renderer;
		}

		public string RenderAccessibleProgressBar(int percentage, bool isRtl)
		{
			if (_renderer.Kernel.CurrentSurveyChannel != SurveyChannels.Android)
			{
				return RenderTableBasedProgressBar(percentage);
			}

			StringBuffer progressBar = new StringBuffer();
			// Every element uses the tag name marker token; the inner width style carries the raw
			// percentage, and the caption is the localized progress resource followed by the
			// percentage.
			progressBar.append("\n<__TEMP__PBAR__TAGNAME____TEMP__PROGRESSBAR__BLOCK__>");
			progressBar.append("\n\t<__TEMP__PBAR__TAGNAME____TEMP__PROGRESSBAR__BACKGROUND__>");
			progressBar.append($"\n\t\t<__TEMP__PBAR__TAGNAME____TEMP__PROGRESSBAR__ style=\"width: {percentage}%\"></__TEMP__PBAR__TAGNAME__>");
			progressBar.append($"\n\t</__TEMP__PBAR__TAGNAME__>\n\t<span__TEMP__PBAR__TEXT__>{_renderer.Kernel.GetResource(ResourceNames.ResWISurveyProgress).Get(_renderer.Kernel.Respondent.LanguageId)} {percentage}%</span>\n</__TEMP__PBAR__TAGNAME__>\n");

			return progressBar.ToString();
		}

		public string RenderTableBasedProgressBar(int percentage)
		{
			// Remaining share, set to 0 when percentage is above 100. Example: 40 gives 40% and
			// 60% columns, while 100 gives a single column. No lower bound is applied, so a
			// negative percentage makes rest exceed 100.
			var rest = percentage <= 100 ? 100 - percentage : 0;

			var progressbarArea = new StringBuffer();
			// CustomTagName from the page master's Progressbar picks the wrapper element, with div
			// passed as the fallback.
			var progressbarBar = _renderer.CurrentPageMaster.Progressbar.GetParameter(ProgressBarParameters.CustomTagName);

			// add wrapper tag
			progressbarArea.append("\n<" + Utilities.ToTagNameString(progressbarBar, "div") + "__TEMP__PROGRESSBAR__BLOCK__>" +

					"\n\t<table id=\"progressbar\" summary=\"Progress Bar\">" +
					"\n\t\t<colgroup>\n");

			// add colgroups
			_renderer.AppendXhtmlTag(progressbarArea, "col", "style=\"width:" + percentage + "%;\"");
			// The second column, header cell and data cell are all emitted only when rest is
			// positive, which keeps the table's column count consistent.
			if (rest > 0)
			{
				_renderer.AppendXhtmlTag(progressbarArea, "col", "style=\"width:" + rest + "%;\"");
			}

			progressbarArea.append("\t\t</colgroup>");
			// do not add thead in Template if in page master is <remove_thead_tag /> present
			if (!_renderer.CurrentPageMaster.RemoveTheadTag)
			{
				// The header row is skipped when the page master sets RemoveTheadTag; its cells
				// match the column count.
				progressbarArea.append("\n\t\t<thead class=\"lormenia-hidden\">" +
					"\n\t\t\t<tr>" +
						"\n\t\t\t\t<th></th>");
				if (rest > 0)
				{
					progressbarArea.append("\n\t\t\t\t<th></th>");
				}
				progressbarArea.append(
						"\n\t\t\t</tr>" +
					"\n\t\t</thead>");
			}

			// add percentages
			progressbarArea.append(
					"\n\t\t<tbody>" +
						"\n\t\t\t<tr>" +
							"\n\t\t\t\t<td style=\"display:table-cell;width:" + percentage + "%;\" __TEMP__PROGRESSBAR__><div__TEMP__PROGRESSBAR__ title=\"" + percentage + "% done\" id=\"progressbarleft\">" + percentage + "% done</div></td>");
			if (rest > 0)
			{
				progressbarArea.append("\n\t\t\t\t<td style=\"display:table-cell;width:" + rest + "%;\" __TEMP__PROGRESSBAR__BACKGROUND__><div__TEMP__PROGRESSBAR__BACKGROUND__ title=\"" + rest + "% not done\" id=\"progressbarright\">" + rest + "% not done</div></td>");
			}

			progressbarArea.append("\n\t\t\t</tr>" +
						"\n\t\t</tbody>" +
					"\n\t</table>" +

					// add scale in support display
					"\n\t<table id=\"progressbarscale\" summary=\"Progress Scale\">" +
						"\n\t\t<colgroup>\n");
			// Five scale columns, with the centre column twice as wide as each of the others; the
			// widths add up to 100.01%.
			_renderer.AppendXhtmlTag(progressbarArea, "col", "style=\"width:16.67%;\"");
			_renderer.AppendXhtmlTag(progressbarArea, "col", "style=\"width:16.67%;\"");
			_renderer.AppendXhtmlTag(progressbarArea, "col", "style=\"width:33.33%;\"");
			_renderer.AppendXhtmlTag(progressbarArea, "col", "style=\"width:16.67%;\"");
			_renderer.AppendXhtmlTag(progressbarArea, "col", "style=\"width:16.67%;\"");
			progressbarArea.append("\t\t</colgroup>");
			// do not add thead in Template if in page master is <remove_thead_tag /> present
			if (!_renderer.CurrentPageMaster.RemoveTheadTag)
			{
				progressbarArea.append("\n\t\t<thead class=\"lormenia-hidden\"><tr><th></th><th></th><th></th><th></th><th></th></tr></thead>");
			}

			var leftcol = "leftcol";
			var rightcol = "rightcol";
			// In RTL the edge classes swap, so the 0% cell takes rightcol and the 100% cell takes
			// leftcol.
			if (_renderer.IsRtl)
			{
				leftcol = "rightcol";
				rightcol = "leftcol";
			}
			progressbarArea.append("\n\t\t<tbody>" +
						"\n\t\t\t<tr>" +
							"\n\t\t\t\t<td class=\"" + leftcol + "\">0%</td>" +
							"<td class=\"midcol\">25%</td>" +
							"<td>50%</td>" +
							"<td>75%</td>" +
							"<td class=\"" + rightcol + "\">100%</td>" +
						"\n\t\t\t</tr>" +
					"\n\t\t</tbody>" +
				"\n\t</table>" +
			"\n</" + Renderer.ToTagNameString(progressbarBar, "div") + ">\n");

			return progressbarArea.ToString();
		}
	}
}
