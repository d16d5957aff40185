/*
 * Reads SqlDataReader columns as nullable values, returning null for DBNull where the reader's
 * typed getters would throw.
 */
using System.Data.SqlClient;

namespace Tortebex.Lormenia.SurveyEngine.Common;

public sealed class SqlSupport
{
    private SqlSupport() {}

    public static string GetStringField(SqlDataReader r, int ordinal)
    {
        return !r.IsDBNull(ordinal) ? r.GetString(ordinal) : null;
    }

    public static int? GetIntField(SqlDataReader r, string field)
    {
        // GetOrdinal throws when no column has this name, so a misspelled field fails here rather
        // than returning null.
        int ordinal = r.GetOrdinal(field);
        return GetIntField(r, ordinal);
    }

    public static int? GetIntField(SqlDataReader r, int ordinal)
    {
        return !r.IsDBNull(ordinal) ? r.GetInt32(ordinal) : (int?)null;
    }

	public static double? GetDoubleField(SqlDataReader r,string field)
	{
		int ordinal = r.GetOrdinal(field);
		return !r.IsDBNull(ordinal) ? r.GetDouble(ordinal) : (double?)null;
	}
}
