using System;
using System.Xml.Serialization;

namespace Tortebex.Lormenia
{
    /// <summary>
    /// Defines a first work week of the year type
    /// (UseCulture - use localized value)
    /// </summary>
    [Serializable()]
    public enum WeekRuleType
    {
        /// <summary>
        /// UseCulture = 3 lies outside the 0–2 range.
        /// </summary>
        UseCulture = 3,
        /// <summary>
        /// 0, 1 and 2 follow the numbering of System.Globalization.CalendarWeekRule: FirstDay,
        /// FirstFullWeek, FirstFourDayWeek. Any direct cast relies on this.
        /// </summary>
        FirstDay = 0,
        FirstFourDayWeek = 2,
        FirstFullWeek = 1,
    }
}
