/*
 * An ordered list of template parts, which may be plain strings, translatable strings or
 * placeholders. ToString joins each part's text in the order the parts were added.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using System.Collections;
using System.Text;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts
{
	[Serializable]
	public class SurveyLayoutElement : ISubstitutionElement
	{
		#region Fields

		private ArrayList parts = new ArrayList();

		#endregion

		#region Properties

		/// <summary>
		/// Renders every part in order to test for emptiness, so placeholder text is resolved on
		/// each call. An element with no parts is empty.
		/// </summary>
		public bool IsEmpty => ToString().Length == 0;

		#endregion

		#region Methods

		public override string ToString()
		{
			var sb = new StringBuilder();
			for (var i = 0; i < parts.Count; i++)
			{
				sb.Append(parts[i]);
			}
			return sb.ToString();
		}

		public void AddPart(XlatStr xlatStr)
		{
			parts.Add(xlatStr);
		}

		public void AddPart(string str)
		{
			parts.Add(str);
		}

		public void AddPart(IPlaceholder placeholder)
		{
			parts.Add(placeholder);
		}

		#endregion
	}
}
