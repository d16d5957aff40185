using System;
using Tortebex.Lormenia.Core.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    /// <summary>
    /// This interface provides methods to set column values on an ResponseRow
    /// (in the database or in XML) and to save them. In addition, there are methods
    /// to retrieve this information from ResponseRow.
    ///
    /// All values - except a few spcial fields - are values from
    /// questions. All questions have a filed in the 'questions' table
    /// each. As these values are stored in the database directly,
    /// the can be set using the respective set methods.
    /// </summary>
    public interface IResponseRowData
    {
        /// <summary>
        /// Null arguments store a database null in the column.
        /// </summary>
        void SetDate(string colname, DateTime? val);
        DateTime? GetDate(string colname);

        void SetInt(string colname, int? val);
        int? GetInt(string colname);

        /// <summary>
        /// With forceUpdate the value is written even when it has not changed.
        /// </summary>
        void SetString(string colname, string val, bool forceUpdate);
        void SetString(string colname, string val);

        bool? GetBool(string field);
        void SetBool(string field, bool? val);

        /// <summary>
        /// True when the column is a known question field of this row.
        /// </summary>
        bool IsInColumnFieldTypes(string colname);
        string GetString(string colname);
        /// <summary>
        /// Returns the value as loaded, before any change made in this session.
        /// </summary>
        string GetOriginalString(string colname);
        bool IsNull(string colname);

        /// <summary>
        /// A null GeoPoint clears the stored location.
        /// </summary>
        void SetGeolocation(string field, GeoPoint? val);
        GeoPoint? GetGeolocation(string field);
    }
}
