// Stand-in for the engine resource files the real survey server hands out beside the packages: the
// language table, the engine's texts, the generic mobile layout and the languages script every survey's
// JavaScript runs with, built with the project's own classes into the files the app keeps in its
// surveys folder.
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Tortebex.Lormenia;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.SurveyLayouts;

namespace SurveyServer
{
    public static class ResourceFilesBuilder
    {
        private const int English = 9;

        /// <summary>
        /// The engine's texts the stand-in's surveys show: navigation, progress and the answer
        /// checks of its question types.
        /// </summary>
        private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            { "WI_NEXT", "Next" },
            { "WI_BACK", "Back" },
            { "WI_OK", "OK" },
            { "WI_SURVEY_PROGRESS", "Progress" },
            { "WI_ERROR_TOAST", "Please check the answers marked." },
            { "WI_NO_RESPONSE", "No response" },
            { "WI_REQUIRED_11", "Please answer this question." },
            { "WI_OPEN_REQUIRED_11", "Please answer this question." },
            { "WI_REQUIRED_1N", "Please answer this question." },
            { "WI_OPEN_REQUIRED_1N", "Please answer this question." },
            { "WI_NUMERIC_ERROR_11", "Please enter a number." }
        };

        /// <summary>
        /// Writes the files into the folder, leaving those already there.
        /// </summary>
        public static void WriteMissing(string folder)
        {
            Directory.CreateDirectory(folder);
            foreach (var file in Build())
            {
                var path = Path.Combine(folder, file.Key);
                if (!File.Exists(path))
                {
                    File.WriteAllBytes(path, file.Value);
                }
            }
        }

        /// <summary>
        /// The files by name.
        /// </summary>
        public static Dictionary<string, byte[]> Build()
        {
            return new Dictionary<string, byte[]>
            {
                { "languageinfo.bin", Serialize(LanguageInfo()) },
                { "resourcetexts.bin", Serialize(new Hashtable(Texts.ToDictionary(t => t.Key, t => (object)new ArrayList { new LanguageString(English, t.Value) }))) },
                { "mobilelayout.bin", Serialize(SurveyPackageBuilder.CreateLayout()) },
                { "Tortebex.Lormenia.SurveyEngine.ScriptCode.Languages.js", new byte[0] }
            };
        }

        /// <summary>
        /// One row per language a survey may be offered in, the columns 004's FileBasedLanguageInfoProvider
        /// reads.
        /// </summary>
        private static DataTable LanguageInfo()
        {
            var table = new DataTable("languageinfo");
            foreach (var column in new[] { "lang_id", "primlang_id", "sublang_id", "codepage" })
            {
                table.Columns.Add(column, typeof(int));
            }

            foreach (var column in new[] { "combident", "name", "subname", "ident", "file_encoding", "rtl", "charsetname" })
            {
                table.Columns.Add(column, typeof(string));
            }

            table.Rows.Add(English, English, 1, 1252, "en", "English", string.Empty, "iso-8859-1", "utf-8", "0", "Western");
            table.Rows.Add(7, 7, 1, 1252, "de", "German", string.Empty, "iso-8859-1", "utf-8", "0", "Western");
            table.Rows.Add(10, 10, 1, 1252, "es", "Spanish", string.Empty, "iso-8859-1", "utf-8", "0", "Western");
            table.Rows.Add(12, 12, 1, 1252, "fr", "French", string.Empty, "iso-8859-1", "utf-8", "0", "Western");
            return table;
        }

        private static byte[] Serialize(object value)
        {
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter { SurrogateSelector = new SurveyPackageSerializationSurrogate().GetSurrogateSelector() }.Serialize(stream, value);
                return stream.ToArray();
            }
        }
    }
}
