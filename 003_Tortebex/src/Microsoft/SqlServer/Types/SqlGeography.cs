using System.Data.SqlTypes;

namespace Microsoft.SqlServer.Types
{
    public class SqlGeography
    {
        /// <summary>
        /// Stores the two values as given, with no range check.
        /// </summary>
        public SqlGeography(SqlDouble lat, SqlDouble l)
        {
            Lat = lat;
            Long = l;
        }

        public SqlDouble Lat { get; private set; }
        public SqlDouble Long { get; private set; }
    }
}
