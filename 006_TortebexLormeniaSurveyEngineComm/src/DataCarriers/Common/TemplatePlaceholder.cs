/*
 * Stores no text of its own: Text reads and writes go to the current runtime context, keyed by
 * this instance, and ToString renders null as empty.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	public class TemplatePlaceholder: IPlaceholder
	{
		public string Text
		{ 
			get
			{
				return RuntimeContextProvider.CurrentContext.GetPlaceholderText(this);
			}
			set
			{
				RuntimeContextProvider.CurrentContext.SetPlaceholderText(this, value);
			}
		}

		public override string ToString()
		{
			if (Text == null)
				return String.Empty;

			return Text;
		}
	}
}
