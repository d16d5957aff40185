using System.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common
{
	/// <summary>
	/// This class represents parts in surveyHTMLtemplate to be substituted before answering process
	/// </summary>
	public class TemplateElement: ISubstitutionElement
	{
		public TemplateElement()
		{
		}

		/// <summary>
		/// Join parts to string
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			for(int i=0;i<parts.Count;i++)
			{
				sb.Append(parts[i]);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Adds translatable part 
		/// </summary>
		/// <param name="xlatStr"></param>
		public void AddPart(XlatStr xlatStr)
		{
			parts.Add(xlatStr);
		}

		/// <summary>
		/// Adds statc element from surveyHTMLtemplate
		/// </summary>
		/// <param name="str"></param>
		public void AddPart(string str)
		{
			parts.Add(str);
		}

		/// <summary>
		/// True when the joined parts give an empty text
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				// The whole text is built just to test its length; for placeholder parts this
				// reads the current runtime context.
				return this.ToString().Length == 0;
			}
		}

		/// <summary>
		/// Parts are kept as plain objects and joined through their own ToString, so strings,
		/// XlatStr and placeholders can be mixed in insertion order.
		/// </summary>
		ArrayList parts = new ArrayList();

		public void AddPart(IPlaceholder placeholder)
		{
			parts.Add(placeholder);
		}
	}
}
