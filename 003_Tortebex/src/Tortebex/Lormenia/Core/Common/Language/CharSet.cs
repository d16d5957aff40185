/*
 * Read-only description of a character set, set once through the constructor. The string fields
 * start as empty, but the constructor always assigns them, so a null argument leaves the matching
 * property null.
 */
namespace Tortebex.Lormenia.Core.Common.Language
{
    public class CharSet
    {
        public CharSet(string ident, string name, int codepage, string encoding)
        {
            m_Ident = ident;
            m_Name = name;
            m_Codepage = codepage;
            m_Encoding = encoding;
        }

        private int m_Codepage;

        private string m_Ident = string.Empty;

        private string m_Name = string.Empty;

        private string m_Encoding = string.Empty;

        public string Ident
        {
            get { return m_Ident; }
        }

        public string Name
        {
            get { return m_Name; }
        }

        public int Codepage
        {
            get { return m_Codepage; }
        }

        public string Encoding
        {
            get { return m_Encoding; }
        }
    }
}
