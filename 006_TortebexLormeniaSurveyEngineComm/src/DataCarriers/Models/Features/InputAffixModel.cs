/*
 * Serializable carrier for text shown before and after an input. The plain-string Prefix and
 * Suffix are kept but marked obsolete, and the translatable XlatStr overrides take their place.
 */
using System;
using Newtonsoft.Json;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Framework;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models.Features
{
    [Serializable]
    public class InputAffixModel
    {
        /// <summary>
        /// Passing false makes any use a compiler warning, not an error.
        /// </summary>
        [Obsolete("Prefix is deprecated, please use PrefixOverride instead.", false)]
        public string Prefix { get; set; }

        public XlatStr PrefixOverride { get; set; }

        [Obsolete("Suffix is deprecated, please use SuffixOverride instead.", false)]
        public string Suffix { get; set; }

        public XlatStr SuffixOverride { get; set; }
    }
}
