using System;
using System.Globalization;

namespace Microsoft.JScript
{
    /// <summary>
    /// Has no members.
    /// </summary>
    public class DateObject
    {

    }

    public class DatePrototype
    {
        /// <summary>
        /// The date part as JavaScript's toDateString writes it, for example "Wed Jan 02 2019".
        /// </summary>
        public static string toDateString(object thisob)
        {
            var date = Convert.ToDateTime(thisob, CultureInfo.InvariantCulture);
            return date.ToString("ddd MMM dd yyyy", CultureInfo.InvariantCulture);
        }
    }
}
