/*
 * Wraps a string identifier that is checked each time it is assigned: the Id setter calls
 * Validate, and the string, copy and long constructors all go through that setter. Validate allows
 * 1 to 50 characters of letters, digits, underscores and dashes, and permits an equals sign only
 * as the first character. Equality, hashing and the == operator use case-sensitive ordinal
 * comparison, while CompareTo ignores case, so "abc" and "ABC" sort as equal yet are not Equal.
 */
using System;
using System.Globalization;
using Tortebex.Framework.Common.Exceptions;

namespace Tortebex.Framework.Node
{
    [Serializable]
    [CLSCompliant(true)]
    public class EntityId : IComparable<EntityId>, IEquatable<EntityId>
    {
        /// <summary>
        /// Stays null only after the parameterless constructor, until Id is assigned.
        /// </summary>
        private string _id;

        /// <summary>
        /// Create a new EntityId.
        /// An EntityId identifies an entity within a resource collection.
        /// 
        /// The Entity Id must be
        /// 1) Not Null
        /// 2) Less or Equal to 50 characters in length
        /// 3) Be alphanumeric, accepting underscores and dashes, and a leading equals sign for base 64 encoded values
        /// </summary>
        /// <param name="id">The id of the entity in the collection</param>
        public EntityId(string id)
        {
            // Checked here so that a null gives ArgumentNullException instead of the
            // InvalidEntityIdException that Validate would throw.
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            Id = id;
        }

        public EntityId()
        {
        }

        public EntityId(EntityId entityId)
        {
            if (entityId == null)
            {
                throw new ArgumentNullException("entityId");
            }

            Id = entityId.Id;
        }

        /// <summary>
        /// A negative number such as -42 becomes "-42", which passes validation because dashes are
        /// allowed.
        /// </summary>
        public EntityId(long entityId) : this(entityId.ToString(CultureInfo.InvariantCulture))
        {
        }

        public string Id
        {
            get { return _id; }
            set
            {
                Validate(value);
                _id = value;
            }
        }

        public int CompareTo(EntityId other)
        {
            return string.Compare(_id, other._id, StringComparison.InvariantCultureIgnoreCase);
        }

        private static void Validate(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                // Empty and too-long ids pass the literal "value" to the exception, while a bad
                // character passes the id itself.
                throw new InvalidEntityIdException("value");
            }

            if (id.Length > 50)
            {
                throw new InvalidEntityIdException("value");
            }

            var chars = id.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                char c = chars[i];
                // Only index 0 may be '=': "=abc" passes and "a=bc" throws. char.IsLetterOrDigit
                // also accepts non-ASCII letters and digits.
                if (i == 0 && c == '=')
                {
                    continue;
                }

                if (!char.IsLetterOrDigit(c) && c != '_' && c != '-')
                {
                    throw new InvalidEntityIdException(id);
                }
            }
        }

        public override string ToString()
        {
            return _id;
        }

        /// <summary>
        /// Any EntityId, including a subclass, falls through to the typed Equals and is compared by
        /// _id alone.
        /// </summary>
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

            var y = obj as EntityId;
            return y != null && Equals(y);
        }

        public override int GetHashCode()
        {
            return _id.GetHashCode();
        }

        public static bool operator ==(EntityId left, EntityId right)
        {
            if (ReferenceEquals(left, right))
            {
                return true;
            }

            if (ReferenceEquals(left, null))
            {
                return false;
            }

            if (ReferenceEquals(right, null))
            {
                return false;
            }

            return string.Equals(left._id, right._id);
        }

        public bool Equals(EntityId other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return string.Equals(_id, other._id);
        }

        public static bool operator !=(EntityId left, EntityId right)
        {
            return !(left == right);
        }

        /// <summary>
        /// A null EntityId converts to a null string instead of throwing.
        /// </summary>
        public static implicit operator string(EntityId entityId)
        {
            return entityId != null ? entityId.Id : null;
        }
    }
}
