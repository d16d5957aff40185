/*
 * Writes default/refused answer data into the page area buffer as a script that defines the global
 * JavaScript variable DefaultAndRefused. A noscript fragment for the document type follows it.
 */
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Runtime.Support;
using System.Collections.Generic;
using System.Linq;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Rendering.DefaultAndRefused
{
    public class HandleDefaultAndRefusedStrategy : IDefaultAndRefusedStrategy
    {
        private readonly StringBuffer _pageAreaBuffer;

        public HandleDefaultAndRefusedStrategy(StringBuffer pageAreaBuffer)
        {
            _pageAreaBuffer = pageAreaBuffer;
        }

        public void Apply(IEnumerable<IDefaultAndRefusedInfo> defaultAndRefusedInfoList, DocumentType documentType)
        {
            // With an empty list nothing is written, not even the noscript fragment. The sequence
            // is enumerated again by ToJson below.
            if (!defaultAndRefusedInfoList.Any())
                return;
            
            _pageAreaBuffer.append("<script type=\"text/javascript\">");
            _pageAreaBuffer.append($"var DefaultAndRefused = {JsonHelper.ToJson(defaultAndRefusedInfoList, false)};");
            _pageAreaBuffer.append("</script>" + HtmlHelper.GetNoScript(documentType));
        }
    }
}
