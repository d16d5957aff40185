using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.RDataAccess
{
    /// <summary>
    /// The declarator specifier bits that decide how a response value is stored.
    /// </summary>
    internal static class DeclFlags
    {
        public const int String = DeclSpecifiers.OPEN;
        public const int Decimal = DeclSpecifiers.NUMERIC;
        public const int Date = DeclSpecifiers.OPEN_DATE;
        public const int Geolocation = DeclSpecifiers.OPEN_GEO;
    }
}
