/*
 * Language lookup service built on LanguageInfoLoader. It returns language entries by id, the
 * right-to-left subset and language-string objects, and it forwards the ILanguageService fill,
 * clear and listing calls to the loader.
 */
using System.Linq;
using Tortebex.Lormenia.Core.Common.Language;
using Tortebex.Lormenia.SurveyEngine.Common.Interfaces;
using LanguageStringService = Tortebex.Lormenia.LanguageString;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web
{
    public class LanguageService : LanguageInfoLoader, ILanguageService
    {
        public LanguageService(ILanguageInfoProvider languageInfoProvider, ICharacterSetLoader characterSetLoader = null)
            : base(languageInfoProvider, characterSetLoader)
        {
        }

        public Lang GetLanguageFromId(int languageId)
        {
            // Returns null both when the id map has not been built yet and when the id is not in
            // it.
            if (LanguagesById == null || !LanguagesById.ContainsKey(languageId))
            {
                return null;
            }

            return LanguagesById[languageId];
        }

        public Lang[] GetRightToLeftLanguages()
        {
            // OfType keeps only the Lang entries before RightToLeft is tested.
            return Languages.OfType<Lang>().Where(l => l.RightToLeft).ToArray();
        }

        public LanguageStringService GetLanguageString(int languageId)
        {
            // An unknown id returns null. For a known id, a new language-string object is built
            // from the entry's id and name.
            if (!LanguagesById.TryGetValue(languageId, out Lang lang))
            {
                return null;
            }

            return new LanguageStringService(lang.LangId, lang.Name);
        }

        public LanguageStringService[] GetLanguageStrings()
        {
            return LanguageStrings.Cast<LanguageStringService>().ToArray();
        }

        Lang ILanguageService.GetLanguageFromId(int languageId)
        {
            return GetLanguageFromId(languageId);
        }

        Lang[] ILanguageService.GetRightToLeftLanguages()
        {
            return GetRightToLeftLanguages();
        }

        bool ILanguageService.IsFilled
        {
            get { return IsFilled; }
        }

        void ILanguageService.Clear()
        {
            Clear();
        }

        void ILanguageService.Fill()
        {
            Fill();
        }

        /// <summary>
        /// The explicit interface listing also filters the loader's entries down to Lang instances.
        /// </summary>
        Lang[] ILanguageService.GetLanguages()
        {
            return Languages.OfType<Lang>().ToArray();
        }
    }
}
