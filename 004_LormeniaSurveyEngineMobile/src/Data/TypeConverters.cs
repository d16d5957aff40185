/*
 * Converts stored text values to and from runtime objects for the response and response-control
 * tables. Numbers and dates are formatted and parsed with invariant culture so they read the same
 * under any device locale.
 */
using System;
using System.Globalization;
using Lormenia.SurveyEngine.Mobile.Data.Model;
using Tortebex.Lormenia.Core.Common;

namespace Lormenia.SurveyEngine.Mobile.Data
{
  public class TypeConverters
  {
    #region ResponseControl Type Conversions
    
    public static string ConvertResponseControlValueToString(object responseControlValue)
    {
      return Convert.ToString(responseControlValue, CultureInfo.InvariantCulture);
    }

    public static object ConvertResponseControlValueToObject(string field, string val)
    {
      // Only these four keys become DateTime values and state becomes an int; every other key is
      // returned as the stored string.
      if (field == "interview_start" || field == "interview_end" || field == "lastcomplete" || field == "last_touched")
      {
        // A null timestamp, stored as empty text, reads back as null instead of failing in DateTime.Parse.
        return string.IsNullOrEmpty(val) ? (DateTime?)null : DateTime.Parse(val, CultureInfo.InvariantCulture);
      }
      if (field == "state")
      {
        // An empty or non-numeric state value throws here, unlike the timestamp branch, which maps
        // empty text to null.
        return int.Parse(val, CultureInfo.InvariantCulture);
      }

      return val;
    }

    public static object ConvertResponseControlValueToObject(ResponseControlElement responseControl)
    {
      return ConvertResponseControlValueToObject(responseControl.Key, responseControl.Value);
    }
    #endregion

    #region Response Type Conversions
    
    public static string ConvertResponseValueToString(object responseValue)
    {
      // Null stays null rather than becoming the empty string that Convert.ToString would give, so
      // a missing answer is stored as null.
      if (responseValue == null)
      {
        return null;
      }

      // A GeoPoint gets its own invariant text form, which ConvertResponseValueToObject parses
      // back through GeoPoint.ParseString.
      if (responseValue is GeoPoint)
      {
        return ((GeoPoint)responseValue).ToInvariantString();
      }

      return Convert.ToString(responseValue, CultureInfo.InvariantCulture);
    }

    public static object ConvertResponseValueToObject(string value, ResponseElementValueType valueType)
    {
      if (valueType == ResponseElementValueType.GeoPoint)
      {
        // Empty text maps back to null, and every other value type comes back as the raw string.
        return string.IsNullOrEmpty(value) ? null : GeoPoint.ParseString(value);
      }

      return value;
    }

    public static object ConvertResponseValueToObject(ResponseElement responseElement)
    {
      return ConvertResponseValueToObject(responseElement.Value, responseElement.ValueType);
    }
    #endregion
  }
}
