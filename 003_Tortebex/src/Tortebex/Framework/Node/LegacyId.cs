/*
 * Extracts the middle part of a legacy id string, the text between the first dash and the hash
 * that follows it, and keeps both the raw and the extracted forms. The constructor then tries to
 * wrap the extracted text in an EntityId, and leaves EntityId null if that text is blank or fails
 * validation. Equality and hashing use only the extracted part, so "a-7#x" and "b-7#y" are equal.
 */
using System;

namespace Tortebex.Framework.Node
{
    [CLSCompliant(true)]
    public class LegacyId : IEquatable<LegacyId>
    {
        public string Legacy { get; private set; }
        public string New { get; private set; }
        public EntityId EntityId { get; private set; }

        public LegacyId(string id)
        {
            Legacy = id;
            New = string.IsNullOrWhiteSpace(id) ? null : ConvertLegacy(id);

            // Any exception from EntityId, such as for text over 50 characters, is swallowed, so
            // construction does not fail at this step.
            try
            {
                EntityId = string.IsNullOrWhiteSpace(New) ? null : new EntityId(New);
            }
            catch
            {
                EntityId = null;
            }
        }

        public string IntegerPart
        {
            get { return New; }
        }

        public static bool IsLegacyId(string legacyId)
        {
            if (string.IsNullOrEmpty(legacyId))
            {
                return false;
            }

            // Only presence is checked, not order, so "#1-2" returns true.
            if (!legacyId.Contains("-"))
            {
                return false;
            }

            if (!legacyId.Contains("#"))
            {
                return false;
            }

            return true;
        }

        private static string ConvertLegacy(string legacyId)
        {
            int dashIndex = legacyId.IndexOf('-');
            // With no dash the whole string is kept and only the hash cut applies.
            if (dashIndex >= 0)
            {
                legacyId = legacyId.Substring(dashIndex + 1);
            }

            int hashIndex = legacyId.IndexOf('#');

            // Because the index must be above 0, a hash directly after the dash is kept: "a-#5"
            // yields "#5", which then fails EntityId validation.
            if (hashIndex > 0)
            {
                legacyId = legacyId.Substring(0, hashIndex);
            }
            return legacyId;
        }

        public bool Equals(LegacyId other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return string.Equals(IntegerPart, other.IntegerPart);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Requires an exact type match, so a subclass instance never equals a base LegacyId.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((LegacyId)obj);
        }

        public override int GetHashCode()
        {
            if (IntegerPart == null)
            {
                return 0;
            }

            return IntegerPart.GetHashCode();
        }

        public static bool operator ==(LegacyId left, LegacyId right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(LegacyId left, LegacyId right)
        {
            return !Equals(left, right);
        }
    }
}
