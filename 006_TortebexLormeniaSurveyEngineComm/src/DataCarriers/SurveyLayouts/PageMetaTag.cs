/*
 * A serializable record for a page meta tag: a name, a value and an http-equiv string. They can be
 * filled through the three-argument constructor, or set through the properties after using the
 * parameterless one.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts
{
	[Serializable]
	public class PageMetaTag
	{
		#region Fields

		private string tagName;
		private string tagValue;
		private string httpEquiv;

		#endregion

		#region Constructors

		public PageMetaTag()
		{
		}


		public PageMetaTag(string TagName, string TagValue, string HttpEquiv)
		{
			tagName = TagName;
			tagValue = TagValue;
			httpEquiv = HttpEquiv;
		}

		#endregion

		#region Properties

		public string TagName
		{
			get => tagName;
            set => tagName = value;
        }

		public string TagValue
		{
			get => tagValue;
            set => tagValue = value;
        }

		public string HttpEquiv
		{
			get => httpEquiv;
            set => httpEquiv = value;
        }

		#endregion
	}
}
