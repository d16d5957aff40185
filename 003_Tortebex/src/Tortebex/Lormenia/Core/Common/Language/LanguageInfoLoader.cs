/*
 * Loads the language table once per process into static lookups shared by every instance. These
 * are a list in row order, maps by language id, combined id and primary id, and a list of id/name
 * strings. Construction calls Fill, which pulls a DataTable from the provider, lets the optional
 * character-set loader add to the shared Charsets list, and then builds the lookups. One lock
 * object guards both filling and Clear. After Clear, the next constructor call or Fill call
 * reloads everything.
 */
#region Usings

using System.Collections;
using System.Collections.Generic;
using System.Data;

#endregion

namespace Tortebex.Lormenia.Core.Common.Language
{
    public class LanguageInfoLoader : ILanguageInfoLoader
    {
        private static readonly object FillLock = new object();
        protected static ArrayList Languages;
        protected static Hashtable LanguagesByCombinedId;
        protected static IDictionary<int, Lang> LanguagesById;

        protected static Hashtable LanguagesByPrimaryId;

        protected static ArrayList LanguageStrings;
        protected static List<CharSet> Charsets = new List<CharSet>();
        protected static Hashtable NonNeutralCultures = new Hashtable();
        private readonly ILanguageInfoProvider _languageInfoProvider;
        private readonly ICharacterSetLoader _characterSetLoader;

        /// <summary>
        /// Becomes true only after every row has been processed, so an exception mid-load leaves it
        /// false and the next Fill rebuilds all lookups from fresh collections.
        /// </summary>
        public static bool IsFilled { get; private set; }

        public LanguageInfoLoader(
            ILanguageInfoProvider languageInfoProvider,
            ICharacterSetLoader characterSetLoader = null)
        {
            _languageInfoProvider = languageInfoProvider;
            _characterSetLoader = characterSetLoader;
            Fill();
        }

        public void Fill()
        {
            if (IsFilled)
                return;

            lock (FillLock)
            {
                if (IsFilled)
                    return;

                // Called while holding the lock, so concurrent constructors wait instead of
                // querying the provider twice.
                var dt = _languageInfoProvider.LoadLanguageInfo();

                if (_characterSetLoader != null)
                {
                    _characterSetLoader.LoadCharSets(Charsets);
                }

                Fill(dt);
            }
        }

        public static void Clear()
        {
            if (!IsFilled)
                return;

            lock (FillLock)
            {
                if (!IsFilled)
                    return;

                Languages = null;
                LanguagesById = null;
                LanguagesByPrimaryId = null;
                LanguagesByCombinedId = null;
                LanguageStrings = null;
                // Charsets and NonNeutralCultures are replaced with new empty instances rather
                // than nulled, so enumerating them after Clear yields nothing instead of failing.
                Charsets = new List<CharSet>();
                NonNeutralCultures = new Hashtable();
                IsFilled = false;
            }
        }

        private static void Fill(DataTable dt)
        {
            if (IsFilled)
                return;

            lock (FillLock)
            {
                if (IsFilled)
                    return;

                Languages = new ArrayList();
                LanguagesById = new Dictionary<int, Lang>();
                LanguageStrings = new ArrayList();
                LanguagesByPrimaryId = new Hashtable();
                LanguagesByCombinedId = new Hashtable();

                // The charsetname column is optional; when it is absent, each language gets an
                // empty charset name. The subname column is read with IsNull, so that column must
                // exist.
                var hasCharSetName = dt.Columns.Contains("charsetname");

                foreach (DataRow dr in dt.Rows)
                {
                    // These direct casts require Int32 values; a DBNull or another numeric type
                    // throws InvalidCastException and aborts the load.
                    var langId = (int) dr["lang_id"];
                    var primaryLangId = (int) dr["primlang_id"];
                    var combinedId = (string) dr["combident"];
                    var legacyName = dr["name"].ToString();
                    var charsetName = string.Empty;

                    if (hasCharSetName)
                    {
                        charsetName = dr["charsetname"].ToString();
                    }

                    if (!dr.IsNull("subname"))
                    {
                        // For example, name "French" with subname "Canada" becomes "French
                        // (Canada)". That text is used as Name and in the LanguageString.
                        legacyName = legacyName + " (" + dr["subname"] + ")";
                    }

                    // Argument order: the ident column fills Charset, and combident fills both
                    // LangIdent and CombinedId. rtl is true only when its text is exactly "1".
                    var lang = new Lang(
                        langId,
                        primaryLangId,
                        (int) dr["sublang_id"],
                        legacyName,
                        dr["ident"].ToString(),
                        (int) dr["codepage"],
                        dr["file_encoding"].ToString(),
                        dr["combident"].ToString(),
                        dr["rtl"].ToString() == "1",
                        combinedId,
                        charsetName);

                    if (dt.Columns.Contains("nativename") && !dr.IsNull("nativename"))
                    {
                        lang.NativeName = (string) dr["nativename"];
                    }
                    else
                    {
                        // Without a native name, the display name is used, including any subname
                        // suffix.
                        lang.NativeName = lang.Name;
                    }

                    if (dt.Columns.Contains("nativesubname") &&
                        !dr.IsNull("nativesubname"))
                    {
                        lang.NativeName += " (" + dr["nativesubname"] + ")";
                    }

                    Languages.Add(lang);
                    // Indexer assignment means a later row with the same lang_id or combident
                    // replaces the earlier one in those maps, while Languages and LanguageStrings
                    // keep both rows.
                    LanguagesById[langId] = lang;

                    // Groups languages that share a primary id, in row order. For example, rows
                    // with lang_id 5 and 12 that both have primlang_id 3 give
                    // LanguagesByPrimaryId[3] a list holding both.
                    if (!LanguagesByPrimaryId.ContainsKey(primaryLangId))
                    {
                        LanguagesByPrimaryId[primaryLangId] = new ArrayList();
                    }

                    ((ArrayList) LanguagesByPrimaryId[primaryLangId]).Add(lang);
                    LanguageStrings.Add(new LanguageString(langId, legacyName));

                    LanguagesByCombinedId[combinedId] = lang;
                }

                IsFilled = true;
            }
        }
    }
}
