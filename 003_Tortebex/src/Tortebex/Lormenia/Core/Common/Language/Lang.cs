/*
 * Mutable description of one language: its numeric ids, display and native names, character set,
 * code page, file encoding and text direction. Both constructors copy their arguments straight
 * into properties with no checks.
 */
namespace Tortebex.Lormenia.Core.Common.Language
{
    public class Lang
    {
        /// <summary>
        /// Leaves NativeName null, and the loader sets it afterwards. The ident parameter is stored
        /// in LangIdent, while the separate combinedId parameter goes to CombinedId.
        /// </summary>
        public Lang(int langId, int primaryLangId, int subLangId, string name, string charset, int codePage,
            string fileEncoding,
            string ident, bool rightToLeft, string combinedId, string charsetName)
        {
            LangId = langId;
            PrimaryLangId = primaryLangId;
            SubLangId = subLangId;
            Name = name;
            Charset = charset;
            CodePage = codePage;
            FileEncoding = fileEncoding;
            LangIdent = ident;
            RightToLeft = rightToLeft;
            CombinedId = combinedId;
            CharsetName = charsetName;
        }

        /// <summary>
        /// Chains to the eleven-argument constructor first and then sets NativeName, so all twelve
        /// properties end up assigned.
        /// </summary>
        public Lang(int langId, int primaryLangId, int subLangId, string name, string charset, int codePage,
            string fileEncoding,
            string ident, bool rightToLeft, string combinedId, string charsetName, string nativeName)
            : this(langId, primaryLangId, subLangId, name, charset, codePage, fileEncoding, ident, rightToLeft,
                combinedId, charsetName)
        {
            NativeName = nativeName;
        }

        public string NativeName { get; set; }

        public string CharsetName { get; set; }

        public string CombinedId { get; set; }

        public string Name { get; set; }

        public string Charset { get; set; }

        public int CodePage { get; set; }

        public string FileEncoding { get; set; }

        public string LangIdent { get; set; }

        public int LangId { get; set; }

        public int PrimaryLangId { get; set; }

        public int SubLangId { get; set; }

        public bool RightToLeft { get; set; }
    }
}
