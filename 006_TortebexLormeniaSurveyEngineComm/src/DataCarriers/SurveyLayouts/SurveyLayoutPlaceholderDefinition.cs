/*
 * A named slot in a template that records every instance placed in it; each
 * SurveyLayoutPlaceholderInstance registers itself here from its constructor. GetParameter sizes a
 * cache from the first instance's parameter count and fills it lazily. With one instance it
 * returns that instance's value; with several it returns a marker that each instance later
 * replaces with its own value. Text is read and written through the current runtime context, not
 * stored here.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using System.Collections;
using System.Globalization;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts
{
	[System.Serializable]
	public class SurveyLayoutPlaceholderDefinition : IPlaceholder
	{
		#region Fields

		/// <summary>
		/// Not serialized, so a deserialized definition rebuilds the cache on its first call.
		/// </summary>
		[System.NonSerialized]
		private string[] cachedParameters;

		private ArrayList instances = new ArrayList();

		#endregion

		#region Methods

		public void NotifyDefinition(SurveyLayoutPlaceholderInstance newInstance)
		{
			instances.Add(newInstance);
		}

		public bool HasOneInstance => instances.Count == 1;

        public SurveyLayoutPlaceholderInstance GetInstance(int position)
		{
			return (SurveyLayoutPlaceholderInstance) instances[position];
		}

		public int InstanceCount => instances.Count;

        /// <summary>
        /// Values are fixed on first request, so instances or parameters added later do not change
        /// them. For example, with two instances, GetParameter(1) returns "^__ATT__1^". Positions
        /// at or beyond the first instance's parameter count give an empty string.
        /// </summary>
        public string GetParameter(int position)
		{
			if (cachedParameters == null)
			{
				if (InstanceCount > 0)
				{
					var inst = (SurveyLayoutPlaceholderInstance) instances[0];
					if (inst.Parameters == null)
						return string.Empty;
					cachedParameters = new string[inst.Parameters.Count];
				}
				else
					return string.Empty;
			}

			if (cachedParameters.Length <= position)
				return string.Empty;

			if (cachedParameters[position] == null)
			{
				var param = string.Empty;
				if (HasOneInstance)
				{
					param = ((SurveyLayoutPlaceholderInstance) instances[0]).GetParameter(position);
				}
				else if (InstanceCount > 1)
				{
					param = "^" +
							SurveyLayoutPlaceholderInstance.InstancePlaceholderPrefix +
							position.ToString(CultureInfo.InvariantCulture) +
							"^";
				}

				cachedParameters[position] = param;
			}

			return cachedParameters[position];
		}

		public string Text
		{
			get => RuntimeContextProvider.CurrentContext.GetPlaceholderText(this);
			set => RuntimeContextProvider.CurrentContext.SetPlaceholderText(this, value);
		}

		public override string ToString()
		{
			if (Text == null)
				return string.Empty;

			return Text;
		}

		#endregion
	}
}
