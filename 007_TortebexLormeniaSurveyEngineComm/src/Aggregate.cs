using System;
using System.Collections;
using System.Linq;

namespace Tortebex.Lormenia.SurveyEngine.Common.ScriptObjects
{
	/// <summary>
	/// Collect aggregate statistics from a list of objects.
	/// </summary>
	internal class Aggregate
	{
        /// <summary>
        /// Collects totals over script arguments, flattening any collection argument one level.
        /// With no usable items, Count stays 0, Sum 0, Min +Infinity and Max -Infinity.
        /// </summary>
        public int Count { get; private set; }
        public double Sum { get; private set; }
        public double Min { get; private set; }
        public double Max { get; private set; }

		/// <summary>
		///     Constructor for aggregation object
		/// </summary>
		/// <param name="args">The array of objects to aggregate. Each object is cast to a double for Aggregation.</param>
		public Aggregate(object[] args)
		{
			Count = 0;
			Sum = 0d;
			Min = Double.PositiveInfinity;
			Max = Double.NegativeInfinity;

			// Null items are skipped entirely and are not counted.
			Action<object> aggregateObject = item =>
			                              	{
			                              		if (item != null)
			                              		{
			                              			var valObj = item as ExprObj;
			                              			var value = Double.NaN;

			                              			if (valObj != null)
			                              			{
			                              				value = valObj.toNumber();
			                              			}
			                              			else
			                              			{
			                              				try
			                              				{
			                              					value = Convert.ToDouble(item);
			                              				}
			                              				catch
			                              				{
			                              				}
			                              			}

			                              			// An item that cannot be converted is still counted
			                              			// and added as NaN. NaN compares false, so it never
			                              			// replaces Min or Max.
			                              			Count++;
			                              			Sum += value;

			                              			//
			                              			// This uses two comparisons per value but can
			                              			// not as Array.Sort/Array.IndexOf is not used as not all values
			                              			// are castable to a double of equal comparison value.  Potentially on large data sets
			                              			// this will be less efficient.
			                              			//
			                              			if (value < Min)
			                              			{
			                              				Min = value;
			                              			}
			                              			if (value > Max)
			                              			{
			                              				Max = value;
			                              			}
			                              		}
			                              	};

			foreach (var arg in args)
			{
				var em = GetIEnumerable(arg);
				if (em != null)
				{
					foreach (var item in em)
					{
						aggregateObject(item);
					}
				}
				else
				{
					aggregateObject(arg);
				}
			}
		}

		private IEnumerable GetIEnumerable(object o)
		{
			// Strings are enumerable as characters but must count as a single value.
			if (o is string)
			{
				return null;
			}
			var cmp = o as ExprObjCompound;
			if (cmp != null)
			{
				// A compound expression object is aggregated over its values, not over itself.
				return cmp.values();
			}
			var en = o as IEnumerable;
			if (en != null)
			{
				return en;
			}
			return null;
		}
	}
}
