namespace Tortebex.Lormenia.Core.Common.Language
{
    /// <summary>
    /// Fills Collection of LanguageInfo`s with corresponding items
    /// </summary>
    public interface ILanguageInfoLoader
    {
        /// <summary>
        /// Fills the collection in place and returns nothing.
        /// </summary>
        void Fill();
    }
}
