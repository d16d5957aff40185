/*
 * Parses, builds and compares colon-separated identifiers of the form
 * urn:lormenia:collection[:identifier[?vN]][:entity[!fragment]][:fragment]. Text input goes
 * through ParseUrn to fill the properties; the constructor then rebuilds a canonical string with
 * CreateUrn and checks its characters with Validate. The public constructor fills the properties
 * directly and runs the same rebuild and check. The canonical string leaves out the version, and
 * ToString, equality and hashing all use it, so two identifiers that differ only in version are
 * equal.
 */
using System;
using System.Text.RegularExpressions;
using Tortebex.Framework.Common.Exceptions;

namespace Tortebex.Framework.Node
{
    /// <summary>
    /// Identifies a uniqe globally resource
    /// </summary>
    [Serializable]
    [CLSCompliant(true)]
    public class LormeniaUrn : IEquatable<LormeniaUrn>
    {
        /// <summary>
        /// Allows only ASCII letters, digits and the characters : . - # ! ? _, so a space, a slash
        /// or any other character makes the text fail.
        /// </summary>
        private static readonly Regex Regex = new Regex(@"^[a-zA-Z0-9\:\.\-\#\!\?_]+$", RegexOptions.Compiled);
        private readonly string _urn;

        /// <summary>
        /// Throws, with the checked text as the message, when any character falls outside the
        /// pattern.
        /// </summary>
        private void Validate(string urn)
        {
            if (Regex.IsMatch(urn))
                return;
            throw new InvalidLormeniaUrnException(urn);
        }

        /// <summary>
        /// Throws InvalidLormeniaUrnException for text that ParseUrn or Validate rejects; TryParse
        /// is the form that does not throw.
        /// </summary>
        public static LormeniaUrn CreateFromUrn(string urn)
        {
            return new LormeniaUrn(urn);
        }

        /// <summary>
        /// The null check must come first because Split in ParseUrn would throw a different
        /// exception on null; the second check then only catches the empty string.
        /// </summary>
        private LormeniaUrn(string urn)
        {
            if (urn == null)
                throw new InvalidLormeniaUrnException("urn");

            if (String.IsNullOrEmpty(urn))
                throw new InvalidLormeniaUrnException("Empty urn");

            ParseUrn(urn);
            // The canonical text always uses "lormenia" from NamespaceIdentifier only as written
            // in the input, so case differences such as "URN:Lormenia" change the stored text.
            _urn = CreateUrn();
            // Validation runs on the input text, which may carry a version, rather than on the
            // rebuilt text.
            Validate(urn);
        }

        /// <summary>
        /// Requires a collection name. An entity needs an identifier, and a fragment needs an
        /// entity. The collection may hold neither ':' nor '?', and the identifier may not hold
        /// ':', so each part stays a single colon-separated token.
        /// </summary>
        public LormeniaUrn(string resourceCollectionName, string resourceIdentifier = null, EntityId entityId = null, string fragment = null, int? version = null)
        {
            if (String.IsNullOrEmpty(resourceCollectionName))
                throw new InvalidLormeniaUrnException("resourceCollectionName is null");

            if (System.String.IsNullOrEmpty(resourceIdentifier) && entityId != null)
                throw new InvalidLormeniaUrnException("resourceIdentifier is null");

            if (!string.IsNullOrEmpty(fragment) && entityId == null)
                throw new InvalidLormeniaUrnException("entityId");

            if (resourceCollectionName.Contains(":"))
                throw new InvalidLormeniaUrnException("resourceCollectionName:" + resourceCollectionName);

            if (resourceCollectionName.Contains("?"))
                throw new InvalidLormeniaUrnException("resourceCollectionName:" + resourceCollectionName);

            if (!String.IsNullOrEmpty(resourceIdentifier) && resourceIdentifier.Contains(":"))
                throw new InvalidLormeniaUrnException("resourceIdentifier:" + resourceIdentifier);

            NamespaceIdentifier = "lormenia";
            ResourceCollectionName = resourceCollectionName;
            ResourceIdentifier = resourceIdentifier;
            Version = version;
            EntityId = entityId;
            // An empty fragment becomes null, so CreateUrn appends no trailing '!'.
            Fragment = String.IsNullOrEmpty(fragment) ? null : fragment;

            _urn = CreateUrn();
            Validate(_urn);
        }

        public static bool TryParse(string urn, out LormeniaUrn lormeniaUrn)
        {
            try
            {
                // The single string argument binds to the private parsing constructor, not the
                // public one, because C# prefers an overload that needs no default arguments. Any
                // exception, including the one for null or empty text, gives false.
                lormeniaUrn = new LormeniaUrn(urn);
                return true;
            }
            catch
            {
                lormeniaUrn = null;
                return false;
            }
        }

        private void ParseUrn(string urn)
        {
            var tokens = urn.Split(new[] { ':' });

            // Example: "urn:lormenia:survey:p1:e2!f" has 5 parts and parses; "urn:lormenia" has 2
            // and throws.
            if (tokens.Length < 3 || tokens.Length > 6)
                throw new InvalidLormeniaUrnException("Unvalid urn format. Too short or too long: " + urn);

            // The prefix and the namespace are matched ignoring case, so "URN:LORMENIA:x" is
            // accepted.
            if (String.Compare(tokens[0], "urn", StringComparison.OrdinalIgnoreCase) != 0)
                throw new InvalidLormeniaUrnException("Unvalid urn format. Missing urn prefix: " + urn);

            if (String.Compare(tokens[1], "lormenia", StringComparison.OrdinalIgnoreCase) != 0)
                throw new InvalidLormeniaUrnException("Unvalid urn format. Missing namespace identifier: " + urn);

            NamespaceIdentifier = tokens[1];

            if (String.IsNullOrEmpty(tokens[2]))
                throw new InvalidLormeniaUrnException("Unvalid urn format. Resource collection is missing: " + urn);

            ResourceCollectionName = tokens[2];

            if (tokens.Length >= 4)
            {
                if (String.IsNullOrEmpty(tokens[3]))
                    throw new InvalidLormeniaUrnException("Unvalid urn format. Resource identifier is missing: " + urn);

                // Example: "p1?v2" gives identifier p1 and version 2. Trim removes 'v' from both
                // ends, so "p1?2" also parses, while "p1?vx" throws. With no '?', or with two or
                // more, the whole token, question marks included, becomes the identifier.
                var versionTokens = tokens[3].Split(new[] { '?' });
                if (versionTokens.Length == 2)
                {
                    ResourceIdentifier = versionTokens[0];

                    int version;
                    if (Int32.TryParse(versionTokens[1].Trim('v'), out version))
                        Version = version;
                    else
                        throw new InvalidLormeniaUrnException("Unvalid urn format. Version is not valid: " + urn);
                }
                else
                {
                    ResourceIdentifier = tokens[3];
                }
            }

            if (tokens.Length >= 5)
            {
                if (String.IsNullOrEmpty(tokens[4]))
                    throw new InvalidLormeniaUrnException("Unvalid urn format. EntityId is missing: " + urn);

                // Example: "e2!f" gives entity e2 and fragment f, while "e2!" and "e2!a!b" both
                // throw.
                var entityTokens = tokens[4].Split(new[] { '!' });

                if (String.IsNullOrEmpty(entityTokens[0]))
                    throw new InvalidLormeniaUrnException("Unvalid urn format. EntityId is missing: " + urn);

                EntityId = new EntityId(entityTokens[0]);

                if (entityTokens.Length == 2)
                {
                    if (String.IsNullOrEmpty(entityTokens[1]))
                        throw new InvalidLormeniaUrnException("Unvalid urn format. Fragment is missing: " + urn);

                    Fragment = entityTokens[1];
                }
                else if (entityTokens.Length > 2)
                    throw new InvalidLormeniaUrnException("Unvalid urn format. Only one fragment allowed: " + urn);
            }
            // A sixth token replaces any fragment already taken from after '!', and CreateUrn
            // writes it back after '!' rather than as its own colon segment.
            if (tokens.Length >= 6)
            {
                if (String.IsNullOrEmpty(tokens[5]))
                    throw new InvalidLormeniaUrnException("Unvalid urn format. Fragment is missing: " + urn);

                Fragment = tokens[5];
            }
        }

        private string CreateUrn(bool includeVersion = false)
        {
            // Example: collection "survey", identifier "p1", version 2, no entity, gives
            // "urn:lormenia:survey:p1", or "urn:lormenia:survey:p1?v2" when includeVersion is
            // true.
            var urn = "urn:" + NamespaceIdentifier + ":" + ResourceCollectionName;
            if (ResourceIdentifier != null)
                urn += ":" + ResourceIdentifier;

            if (includeVersion)
                if (Version != null)
                    urn += "?v" + Version.Value;

            // The entity is appended through its conversion to string, and the fragment only after
            // it, in the same order ParseUrn reads them.
            if (EntityId != null)
                urn += ":" + (string)EntityId;

            if (Fragment != null)
                urn += "!" + Fragment;

            return urn;
        }

        /// <summary>
        /// The prefix comes from ShortUrnFactory for the collection name; the entity, fragment and
        /// version are not part of the short form.
        /// </summary>
        public string ToShortUrn()
        {
            return ShortUrnFactory.GetPrefix(ResourceCollectionName) + ResourceIdentifier;
        }

        public static LormeniaUrn CreateFromShortUrn(string shortUrn)
        {
            return ShortUrnFactory.Parse(shortUrn);
        }

        /// <summary>
        /// Compares canonical texts with ordinal, case-sensitive equality; a null argument gives
        /// false.
        /// </summary>
        public bool Equals(LormeniaUrn other)
        {
            return other != null && ToString().Equals(other.ToString());
        }

        public override string ToString()
        {
            return _urn;
        }

        /// <summary>
        /// Rebuilds the text on each call. With true, the version follows the identifier as "?vN",
        /// or follows the collection directly when there is no identifier.
        /// </summary>
        public string ToString(bool includeVersion)
        {
            return CreateUrn(includeVersion);
        }

        public override bool Equals(object obj)
        {
            var other = obj as LormeniaUrn;
            return other != null && _urn.Equals(other.ToString());
        }

        /// <summary>
        /// Hashes the same canonical text that Equals compares, so equal identifiers share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return _urn.GetHashCode();
        }

        /// <summary>
        /// The reference check comes first so that two nulls are equal; a null against an instance
        /// is unequal.
        /// </summary>
        public static bool operator ==(LormeniaUrn left, LormeniaUrn right)
        {
            if (ReferenceEquals(left, right))
                return true;

            if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
                return false;

            return left.ToString() == right.ToString();
        }

        public static bool operator !=(LormeniaUrn left, LormeniaUrn right)
        {
            return !(left == right);
        }

        public static implicit operator string(LormeniaUrn urn)
        {
            // A null identifier converts to a null string rather than throwing.
            return urn == null ? null : urn.ToString();
        }

        public string NamespaceIdentifier { get; private set; }

        public string ResourceCollectionName { get; private set; }

        public string ResourceIdentifier { get; private set; }

        public EntityId EntityId { get; private set; }

        public string Fragment { get; private set; }

        public int? Version { get; private set; }
    }
}
