using System;

using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
    //if we want rank, we need to know separately what the order was

    // this one adds nothing interesting as compared to a multiple choice
    // the crucial difference will be in the validation and capture
    // but it can just be treated visually as a multiple
    // a ranking is thoroughly different from a multiple choice where you can tick the things in whatever order you want
    [Serializable]
    public class RankInput : OpenInput, ILayoutBoxPart
    {
        private bool _rankByClick;

        public RankInput(Declarator decl, string id) : this(decl, id, false)
        {
        }

        public RankInput(Declarator decl, string id, bool rankByClick)
            : base(decl, 3, 1, false, false, "", OpenType.Ranking, id, null)
        {
            _rankByClick = rankByClick;
        }

        public bool RankByClick => _rankByClick;

        public override void Traverse(ILegacyLayoutRenderer v)
        {
            v.RankInputProcess(this);
        }
    }
}
