using System.Collections.Generic;

namespace Tortebex.Lormenia.Core.Common.Language
{
    /// <summary>
    /// Assigns all character set records into the specified List
    /// </summary>
    public interface ICharacterSetLoader
    {
        /// <summary>
        /// Records are added into the list the caller supplies.
        /// </summary>
        void LoadCharSets(List<CharSet> charsets);
    }
}
