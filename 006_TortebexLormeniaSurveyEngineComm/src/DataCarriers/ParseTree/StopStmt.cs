/*
 * Parse-tree node for a stop. It carries a StopDataType parameter, a page master name, an Info
 * visual element and a custom-texts flag. As an IVisualStmt it reports a null unique identifier, a
 * mask id of 0 and Info as its VisualElement. Traverse goes to the converter's StopAction.
 */
using System;
using Tortebex.Framework.Node;
using Tortebex.Lormenia.Authoring.Schema;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
    [Serializable]
    public class StopStmt : BlockStatement, IConvertable, IVisualStmt
    {
        /// <summary>
        /// NonSerialized, so ObjectId is reset after deserialization while the other fields are
        /// kept.
        /// </summary>
        [NonSerialized] private EntityId _objectId;

        private StopDataType param;

        private XlatStr pageMasterName;
        public EntityId ObjectId { get { return _objectId; } set { _objectId = value; } }

        public StopDataType Param { get { return param; } set { param = value; } }

        public XlatStr PageMasterName { get { return pageMasterName; } set { pageMasterName = value; } }
        object IConvertable.ScratchBuf { get { return scratchBuf; } set { scratchBuf = value; } }

        void IConvertable.Traverse(IParseTreeConverter converter) => converter.StopAction(this);

        public Info Info { get => info; set => info = value; }

        public string UniqueIdentifier => null;

        public bool HasCustomTexts { get => hasCustomTexts; set => hasCustomTexts = value; }

        public int QuestionMaskId => 0;

        public VisualElement VisualElement => Info;

        private Info info;
        private bool hasCustomTexts;
    }
}
