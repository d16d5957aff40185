/*
 * Implements the default/refused strategy by writing nothing, for contexts where that data is not
 * emitted.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using System.Collections.Generic;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DefaultAndRefused
{
    public class NoDefaultAndRefusedStrategy : IDefaultAndRefusedStrategy
    {
        public void Apply(IEnumerable<IDefaultAndRefusedInfo> defaultAndRefusedInfoList, DocumentType documentType)
        {
        }
    }
}
