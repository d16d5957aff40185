/*
 * Extends Jint's default type converter so that a non-compound JavascriptExprObj whose numeric
 * value is NaN or infinite skips the base TryConvert and is converted directly through Convert,
 * with failures reported as false.
 */
using System;
using Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects.Javascript;
using Jint;
using Jint.Runtime.Interop;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.UserCodeProviders.JavascriptCodeProvider
{
	public class CustomJintTypeConverter : DefaultTypeConverter
	{
		public CustomJintTypeConverter(Engine engine) : base(engine)
		{
		}

		private bool IgnoreInternalTypeConversionCache(object value, Type type)
		{
			if (value != null)
			{
				if (value is JavascriptExprObj jExprObj && !jExprObj.COMPOUND)
				{
					var doubleValue = jExprObj.toNumber();

					// Only NaN or infinity takes the direct path; a finite value such as 2.5
					// returns false and goes to the base TryConvert.
					if (double.IsNaN(doubleValue) || double.IsInfinity(doubleValue))
					{
						return true;
					}
				}
			}

			return false;
		}

		public override bool TryConvert(object value, Type type, IFormatProvider formatProvider, out object converted)
		{
			bool result;

			if (IgnoreInternalTypeConversionCache(value, type))
			{
				try
				{
					// Any exception from Convert is caught, so the caller gets false and a null
					// result instead of an error.
					converted = Convert(value, type, formatProvider);
					result = true;
				}
				catch
				{
					converted = null;
					result = false;
				}
			}
			else
			{
				return base.TryConvert(value, type, formatProvider, out converted);
			}

			return result;
		}
	}
}
