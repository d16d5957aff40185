/*
 * Converts objects to and from JSON with Newtonsoft.Json, exchanging the library's "$type"
 * metadata name for "__type" in both directions. Two shared serializers differ only in whether
 * they write and read type names for objects, and both keep properties that hold default values.
 * EnumToJson writes an enum's names as a script object literal.
 */
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Tortebex.Lormenia.Core.Common
{
    public class JsonHelper
    {
        /// <summary>
        /// Used when no type names are wanted; the untyped path of ParseJson uses the JsonConvert
        /// defaults instead.
        /// </summary>
        private static readonly JsonSerializer JsonSerializer = new JsonSerializer
        {
            ContractResolver = new DefaultValueHandlingResolver(),
            TypeNameHandling = TypeNameHandling.None
        };

        private static readonly JsonSerializer JsonSerializerWithTypes = new JsonSerializer
        {
            ContractResolver = new DefaultValueHandlingResolver(),
            TypeNameHandling = TypeNameHandling.Objects
        };

        public static T ParseJson<T>(string input, bool includeType = false)
        {
            // Incoming __type is renamed back to $type; type names are read only when
            // includeType is set.
            input = input.Replace("__type", "$type");
            // The rename is a plain text replacement, so "__type" inside a string value also
            // becomes "$type".
            if (includeType)
            {
                using (var reader = new JsonTextReader(new StringReader(input)))
                {
                    return JsonSerializerWithTypes.Deserialize<T>(reader);
                }
            }
            return JsonConvert.DeserializeObject<T>(input);
        }

        public class DefaultValueHandlingResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo m, MemberSerialization s)
            {
                JsonProperty property = base.CreateProperty(m, s);
                // Default values such as 0, false and null are written rather than skipped.
                property.DefaultValueHandling = DefaultValueHandling.Include;
                return property;
            }
        }

        static string JsonSerialize(object input, bool includeType)
        {
            var jsonSerializer = includeType ? JsonSerializerWithTypes : JsonSerializer;
            // The invariant culture keeps formatting independent of the current thread's culture.
            using (var stringWriter = new StringWriter(new StringBuilder(), CultureInfo.InvariantCulture))
            {
                jsonSerializer.Serialize(stringWriter, input);
                return stringWriter.ToString();
            }
        }

        public static string ToJson(object input, bool includeType = false)
        {
            return JsonSerialize(input, includeType)
                .Replace("“", "'").Replace("”", "'").Replace("„\u0084", "'")
                .Replace("$type", "__type");
        }

        public static string EnumToJson(System.Type type)
        {
            var sb = new StringBuilder("{");
            // Names come in the order Enum.GetNames returns, and each gets its position rather
            // than its value: an enum with A = 5 and B = 7 gives "{A : 0, B : 1};", a script
            // literal with unquoted names, not strict JSON.
            var explorerSortingFlags = System.Enum.GetNames(type);
            int flagIndex = 0;
            foreach (var flag in explorerSortingFlags)
            {
                if (flagIndex > 0)
                {
                    sb.Append(", ");
                }
                sb.Append(flag + " : " + flagIndex.ToString(CultureInfo.InvariantCulture));
                flagIndex++;
            }
            sb.Append("};");
            return sb.ToString();
        }
    }
}
