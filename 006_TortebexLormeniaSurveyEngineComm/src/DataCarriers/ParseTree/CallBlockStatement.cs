/*
 * A statement that names another block to call; on traversal it hands itself to the converter's
 * CallBlockAction and does not descend into the named block, leaving that to the converter.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
    [System.Serializable]
    public class CallBlockStatement : BlockStatement, IConvertable
    {
        /// <summary>
        /// Marked NonSerialized, so this id is not carried through binary serialization.
        /// </summary>
        [System.NonSerialized]
        private string _poetId;

        public string PoetId
        {
            get { return _poetId; }
            set { _poetId = value; }
        }

        private string blockName;
        public string BlockName
        {
            get { return blockName; }
            set { blockName = value; }
        }

        /// <summary>
        /// Uses the scratchBuf field declared in BlockStatement.
        /// </summary>
        object IConvertable.ScratchBuf
        {
            get
            {
                return scratchBuf;
            }
            set
            {
                scratchBuf = value;
            }
        }

        /// <summary>
        /// The only step is the converter callback; no start or end bracketing happens here.
        /// </summary>
        void IConvertable.Traverse(IParseTreeConverter converter)
        {
            converter.CallBlockAction(this);
        }

    }
}
