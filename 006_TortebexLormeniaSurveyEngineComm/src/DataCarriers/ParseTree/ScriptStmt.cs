/*
 * Parse-tree node for a script. It holds the source text, a fragment id, an id, an object id and a
 * flag about page-break creation. Traverse passes it to the converter's ScriptAction.
 */
using System;

using Tortebex.Lormenia;
using Tortebex.Lormenia.Authoring.Schema;
using Tortebex.Framework.Node;

using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
    [Serializable]
    public class ScriptStmt : BlockStatement, IConvertable
    {
        /// <summary>
        /// ObjectId and DoNotCreatePageBreak are NonSerialized and reset to their defaults after
        /// deserialization. Src, ScriptFragmentId and Id are kept.
        /// </summary>
        [NonSerialized] private EntityId _objectId;
        private string src;
        private int scriptFragmentId;
        private string id;

        [NonSerialized] private bool _doNotCreatePageBreak;
        public EntityId ObjectId { get { return _objectId; } set { _objectId = value; } }

        public string Src { get { return src; } set { src = value; } }
        public int ScriptFragmentId { get { return scriptFragmentId; } set { scriptFragmentId = value; } }
        public string Id { get { return id; } set { id = value; } }
        object IConvertable.ScratchBuf { get { return scratchBuf; } set { scratchBuf = value; } }

        void IConvertable.Traverse(IParseTreeConverter converter) => converter.ScriptAction(this);
        public bool DoNotCreatePageBreak { get => _doNotCreatePageBreak; 
            set => _doNotCreatePageBreak = value;
        }
    }
}
