using System;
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

        public bool IsNull
        {
            get { return Lat.IsNull || Long.IsNull; }
        }

        /// <summary>
        /// Only SRID 4326 (WGS 84) is handled, so the srid is not kept.
        /// </summary>
        public static SqlGeography Point(double latitude, double longitude, int srid)
        {
            return new SqlGeography(latitude, longitude);
        }

        /// <summary>
        /// The great-circle distance in metres on a sphere with the Earth's mean radius.
        /// </summary>
        public SqlDouble STDistance(SqlGeography other)
        {
            if (IsNull || other == null || other.IsNull)
                return SqlDouble.Null;

            const double earthRadius = 6371008.8;
            double lat1 = Lat.Value * Math.PI / 180, lat2 = other.Lat.Value * Math.PI / 180;
            double dLat = lat2 - lat1, dLong = (other.Long.Value - Long.Value) * Math.PI / 180;
            double h = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Sin(dLong / 2) * Math.Sin(dLong / 2);
            return 2 * earthRadius * Math.Asin(Math.Min(1, Math.Sqrt(h)));
        }
    }
}
