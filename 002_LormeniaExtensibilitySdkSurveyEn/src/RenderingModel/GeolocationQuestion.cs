/*
 * Holds a location answer as Latitude and Longitude and exposes them as one read-only Value
 * string.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Lormenia.Extensibility.Sdk.SurveyEngine.RenderingModel
{
    [Serializable]
    [DataContract(Namespace = "")]
    public class GeolocationQuestion : Question, IKeyValue
    {
        [DataMember(IsRequired = false)]
        public double Latitude { get; set; }

        [DataMember(IsRequired = false)]
        public double Longitude { get; set; }

        /// <summary>
        /// Not a data member. The getter joins the two numbers with a space in invariant culture,
        /// so 59.91 and 10.75 give "59.91 10.75"; the setter always throws.
        /// </summary>
        public string Value
        {
            get { return string.Format(CultureInfo.InvariantCulture, "{0} {1}", Latitude, Longitude); }
            set { throw new NotSupportedException("Use Latitude and Longitude properties instead"); }
        }

        [DataMember(Order = 7)]
        public string Key { get; set; }
    }
}
