/*
 * Extends IResponseRowData with clearing of declarators and a close-and-update step, each taking
 * an isInCondition flag. It also adds a write-only response ID, an update mode and a
 * RecordsAffected count.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
    public interface IResponseRow : IResponseRowData
    {
        void ClearDecl(Declarator declarator, bool isInCondition);
        void AddClearDeclarator(Declarator declarator, bool isInCondition);
        void CloseAndUpdate(bool isInCondition);
        ResponseRowMode UpdateMode { get; set; }
        int ResponseId { set; }
        int RecordsAffected { get; }
    }
}
