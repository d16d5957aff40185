/*
 * Joins the items of an OrderedList into display text, wrapping each item in the renderer's
 * QuoteBegin and QuoteEnd strings. FormatPlain separates every item with a comma, while FormatAnd
 * and FormatOr use commas except before the last item. There they insert the localized AND or OR
 * resource text in the current respondent's language. An empty list gives an empty string in all
 * three.
 */
using System.Collections;
using System.Text;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers
{
	/// <summary>
	/// Format methods for backward compatible renderers
	/// </summary>
	internal class RendererFormatHelper
	{
		private readonly ISurveyPageRenderer renderer;

		/// <summary>
		/// Create a new Format helper that takes a ISurveyPageRenderer as a parameter
		/// </summary>
		internal RendererFormatHelper(ISurveyPageRenderer renderer)
		{
			this.renderer = renderer;
		}

		/// <summary>
		/// Format plain
		/// </summary>
		internal string FormatPlain(OrderedList l)
		{
            ArrayList data = l.Data();
			if (data.Count == 0)
			{
				return "";
			}
			else
			{
				// The separator carries the closing and opening quotes, so only the outer ends
				// need adding: with quotes [ and ], items a and b give [a], [b].
				return renderer.QuoteBegin + ArrayListSupport.Join(data, renderer.QuoteEnd + ", " + renderer.QuoteBegin) + renderer.QuoteEnd;
			}
		}

		/// <summary>
		/// Format and
		/// </summary>
		internal string FormatAnd(OrderedList l)
		{
            ArrayList data = l.Data();
			if (data.Count == 0)
			{
				return "";
			}

			StringBuilder s = new StringBuilder(renderer.QuoteBegin + data[0] + renderer.QuoteEnd);

			for (int i = 1; i < data.Count; i++)
			{
				// Only the last item is preceded by the conjunction and no comma, so x, y, z gives
				// [x], [y] AND-text [z], and a single item gets no separator at all.
				if (i == data.Count-1)
				{
					// The word is read through the current runtime context, which must implement
					// IResourceMessageReader, and is looked up again for every list rather than
					// cached.
					s.Append(" " + ((IResourceMessageReader)RuntimeContextProvider.CurrentContext).GetResource("AND").get(RuntimeContextProvider.CurrentContext.Respondent.LanguageId) + " ");
				}
				else
				{
					s.Append(", ");
				}
				s.Append(renderer.QuoteBegin + data[i] + renderer.QuoteEnd);
			}
			return s.ToString();
		}

		/// <summary>
		/// Format or
		/// </summary>
		internal string FormatOr(OrderedList l)
		{
            ArrayList data = l.Data();
			if (data.Count == 0)
			{
				return "";
			}

			StringBuilder s = new StringBuilder(renderer.QuoteBegin + data[0] + renderer.QuoteEnd);

			for (int i = 1; i < data.Count; i++)
			{
				if (i == data.Count-1)
				{
					// Same scheme as FormatAnd, but the final separator is the OR resource text.
					s.Append(" " + ((IResourceMessageReader)RuntimeContextProvider.CurrentContext).GetResource("OR").get(RuntimeContextProvider.CurrentContext.Respondent.LanguageId) + " ");
				}
				else
				{
					s.Append(", ");
				}
				s.Append(renderer.QuoteBegin + data[i] + renderer.QuoteEnd);
			}
			return s.ToString();
		}
	}
}
