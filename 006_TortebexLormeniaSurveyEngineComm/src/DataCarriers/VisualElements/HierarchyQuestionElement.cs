/*
 * One hierarchy level, made of a relation id, a filter text and a hidden flag, rendered by
 * GetParamString as quoted attribute-style text.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
	[Serializable()]
    public class HierarchyQuestionElement
    {
		private int relationId;
		private string sqlFilter;
		private bool isHidden;

		public HierarchyQuestionElement(int relationId, string sqlFilter, bool isHidden)
		{
			this.relationId = relationId;
			this.sqlFilter = sqlFilter;
			this.isHidden = isHidden;
		}

		/// <summary>
		/// For example, relation id 5, filter x and hidden true give relationId='5' sqlFilter='x'
		/// isHidden='1'. A null filter becomes empty text, because string.Concat treats null as
		/// empty.
		/// </summary>
		public string GetParamString()
		{
			return string.Concat(
                "relationId='",
				relationId.ToString(),
				"' sqlFilter='" ,sqlFilter,"'" +
				" isHidden='" , (isHidden? "1" : "0" ), "'");
		}
    }
}
