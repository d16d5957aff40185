/*
 * Extension methods that map enum values to strings: a DOCTYPE declaration per document type, a
 * short variant name per database type, and the Description attribute text of any enum member.
 */
using System;
using System.ComponentModel;

namespace Tortebex.Lormenia
{
    public static class LormeniaConstantsExtensions
    {
        public static string GetTagString(this DocumentType documentType)
		{
			String tagString = String.Empty;
			// Document types without a case here return an empty string rather than a declaration.
			switch (documentType)
			{
				case DocumentType.Xhtml11Strict:
					tagString = @"<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.1//EN"" ""http://www.w3.org/TR/xhtml11/DTD/xhtml11.dtd"">";
					break;
				case DocumentType.Xhtml10Transitional:
					tagString = @"<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">";
					break;
				case DocumentType.Html40:
					tagString = @"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"">";
					break;
				case DocumentType.Html5:
					tagString = @"<!DOCTYPE html>";
					break;
			}
			return tagString;
		}

        public static string GetHubVariantName(this LormeniaConstants.DatabaseType databaseType)
        {
            // Only Production maps to "prod"; every other database type maps to "test".
            return databaseType == LormeniaConstants.DatabaseType.Production ? "prod" : "test";
        }

        /// <summary>
        /// The text of the member's Description attribute, for example "px" for
        /// WebMeasurementUnitType.Pixels; the member's name when it has none.
        /// </summary>
        public static string Description(this Enum value)
        {
            // A value that is not a single named member has no field with that name, so its
            // ToString text is returned. This covers a combination of flags or an undefined
            // number; e.g. an undefined 42 gives "42".
            var field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute == null ? value.ToString() : attribute.Description;
        }
    }
}
