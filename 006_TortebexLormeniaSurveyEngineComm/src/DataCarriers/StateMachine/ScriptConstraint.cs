/*
 * A constraint that pairs a question with a validation script, a VarCol and a numeric script id.
 */
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
    [System.Serializable]
    public class ScriptConstraint : Constraint
    {
        private string vScript;
        private Common.VarCol varCol;
        /// <summary>
        /// Neither constructor sets this, so it stays 0 until assigned through the setter.
        /// </summary>
        private int vScriptId;

        public string VScript
        {
            get { return vScript; }
        }

        public Common.VarCol VarCol
        {
            get { return varCol; }
            set { varCol = value; }
        }

        public int VScriptId
        {
            get { return vScriptId; }
            set { vScriptId = value; }
        }

        /// <summary>
        /// Leaves the script and VarCol null; the script has no setter, so it stays null.
        /// </summary>
        public ScriptConstraint() { }

        /// <summary>
        /// The script text is fixed here, while VarCol can still be replaced later.
        /// </summary>
        public ScriptConstraint(Question q, string questionId, string vScript, Common.VarCol varCol):
            base(q, questionId)
        {
            this.varCol = varCol;
            this.vScript = vScript;
        }
    }
}
