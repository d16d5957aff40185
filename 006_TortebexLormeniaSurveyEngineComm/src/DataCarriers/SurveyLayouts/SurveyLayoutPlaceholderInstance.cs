/*
 * One occurrence of a placeholder definition in a template. It registers itself with that
 * definition when constructed and holds its own parameter values. ToString uses this instance's
 * runtime-context text, or the definition's text when that is null.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using System.Collections;
using System.Globalization;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts
{
	[System.Serializable]
	public class SurveyLayoutPlaceholderInstance : IPlaceholder
	{
		#region Fields

		public const string InstancePlaceholderPrefix = "__ATT__";

		
		private string[] parameters;

		private SurveyLayoutPlaceholderDefinition definition;

		#endregion

		#region Constructors

		public SurveyLayoutPlaceholderInstance(SurveyLayoutPlaceholderDefinition definition)
		{
			this.definition = definition;
			definition.NotifyDefinition(this);
		}

		#endregion

		#region Properties

		public ICollection Parameters => parameters;

		public void InitParameters(string[] parameters)
		{
			this.parameters = parameters;
		}

		public string Text
		{
			get => RuntimeContextProvider.CurrentContext.GetPlaceholderText(this);
			set => RuntimeContextProvider.CurrentContext.SetPlaceholderText(this, value);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Out-of-range positions, null parameters and empty values all give an empty string. For
		/// example, with {"x", null}, positions 0, 1 and 5 give "x", "", "".
		/// </summary>
		public string GetParameter(int position)
		{
			string parameter = null;
			if (parameters != null && parameters.Length > position)
			{
				parameter = parameters[position];
			}
			if (parameter == null || parameter.Length == 0)
			{
				parameter = string.Empty;
			}

			return parameter;
		}

		public override string ToString()
		{
			var stringValue = Text;
			if (stringValue == null)
			{
				stringValue = definition.ToString();
			}
			// With a single instance, the definition already returned this instance's own values
			// instead of markers, so no replacement is needed.
			if (definition.HasOneInstance)
			{
				return stringValue;
			}

			// Swaps each "^__ATT__i^" marker produced by the definition for this instance's
			// parameter i. For example, "Hi ^__ATT__0^" with {"Ann"} becomes "Hi Ann".
			for (var i = 0; parameters != null && i < parameters.Length; i++)
			{
				var par = "^" + InstancePlaceholderPrefix + i.ToString(CultureInfo.InvariantCulture) +
						  "^";
				stringValue = stringValue.Replace(par, GetParameter(i));
			}

			return stringValue;
		}

		#endregion
	}
}
