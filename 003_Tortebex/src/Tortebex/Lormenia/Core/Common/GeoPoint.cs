/*
 * Holds a latitude/longitude pair and converts it to and from SqlGeography points, a
 * space-separated text form and WKT. Text parsing checks both the format and the coordinate
 * ranges. The SqlGeography constructor only rejects null input. IsNearBy builds a SqlGeography
 * point for each side on every call and lets STDistance measure between them.
 */
using System;
using System.Globalization;
using Microsoft.SqlServer.Types;

namespace Tortebex.Lormenia.Core.Common
{
    /// <summary>
    /// Represents geography type in database (input type in DB is POINT, SQL takes an integer param - point srid)
    /// </summary>
    public struct GeoPoint : IEquatable<GeoPoint>
    {
        /// <summary>
        /// Spatial reference id passed with every point that GetSqlGeographyObject builds.
        /// </summary>
        public const int SRID = 4326;
        /// <summary>
        /// These are public fields so ParseString can fill them through out arguments; a default
        /// GeoPoint is 0, 0.
        /// </summary>
        public double Latitude;
        public double Longitude;

        public GeoPoint(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public GeoPoint(SqlGeography sqlGeography)
        {
            // Both a null reference and a SQL NULL geography are rejected with
            // InvalidCastException.
            if (sqlGeography == null || sqlGeography.IsNull)
            {
                throw new InvalidCastException("Cannot convert SqlGeography to GeoPoint");
            }
            Latitude = sqlGeography.Lat.Value;
            Longitude = sqlGeography.Long.Value;
        }

        public bool Equals(GeoPoint other)
        {
            // Exact double comparison: 47.5 and 47.500000001 are different points.
            return Latitude == other.Latitude && Longitude == other.Longitude;
        }

        public SqlGeography GetSqlGeographyObject()
        {
            return SqlGeography.Point(Latitude, Longitude, SRID);
        }

        public static GeoPoint ParseString(string value)
        {
            GeoPoint geoPoint = new GeoPoint();
            string[] parts = value.Split(' ');
            // Exactly one space must separate the two numbers: "47.5 19.04" gives Latitude 47.5
            // and Longitude 19.04, while "47.5  19.04" splits into three parts and is rejected.
            if (parts.Length != 2 || !double.TryParse(parts[0], NumberStyles.Any, CultureInfo.InvariantCulture, out geoPoint.Latitude) || !double.TryParse(parts[1], NumberStyles.Any, CultureInfo.InvariantCulture, out geoPoint.Longitude))
            {
                throw new ArgumentException("Invalid geo data format");
            }
            // The range check runs after parsing, so "91 0" parses but fails here, with the input
            // in the message.
            if (!geoPoint.IsValidCoordinates())
            {
                throw new ArgumentException("Invalid geolocation coordinates: " + value);
            }
            return geoPoint;
        }

        public override string ToString()
        {
            // Uses the current culture, so the decimal separator may be a comma; ToInvariantString
            // gives the form ParseString reads.
            return string.Format("{0} {1}", Latitude, Longitude);
        }

        public string ToInvariantString()
        {
            return String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1}", Latitude, Longitude);
        }

        public string ToWKTString()
        {
            // WKT puts x before y, so longitude comes first: latitude 47.5 and longitude 19.04
            // give "POINT(19.04 47.5)".
            return string.Format(CultureInfo.InvariantCulture, "POINT({0} {1})", Longitude, Latitude);
        }

        public bool IsNearBy(GeoPoint geoPoint, double distance)
        {
            var location = geoPoint.GetSqlGeographyObject();
            var distanceValue = GetSqlGeographyObject().STDistance(location).Value;
            // Inclusive: a point exactly at the given distance counts as near.
            return distance >= distanceValue;
        }

        public bool IsValidCoordinates()
        {
            // Bounds are inclusive, so 90 and -180 are valid.
            if (Latitude < -90.0 || Latitude > 90.0)
                return false;

            if (Longitude < -180.0 || Longitude > 180.0)
                return false;
            return true;
        }
    }
}
