/*
 * Base class for every element drawn on a survey page. It holds the element id, the comment, text
 * and title in several languages, the question layout name, the startup script, the model and the
 * flex pack item. Each subclass implements Traverse by calling the one renderer method meant for
 * its own type, so the renderer sees the concrete element. Both custom serialization paths are
 * handed to BinarySerializeHelper with this base type.
 */
using System;
using Tortebex.Lormenia.Authoring.Schema.Telephony;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Models;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree;
using Tortebex.Framework.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
    [Serializable]
    public abstract class VisualElement
    {
        protected LangObj comment;
        protected LangObj text;
        protected LangObj title;
        private string id;
        private IVisualStmt visualStmt;
        private XlatStr questionLayoutName;
        private XlatStr _startupScript;
        /// <summary>
        /// These three translated strings are public fields rather than properties, so callers read
        /// and write them directly.
        /// </summary>
        public XlatStr InputPrefix;
        public XlatStr InputSuffix;
        public XlatStr EqualsRepresentation;

        public LangObj Comment
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return this.comment; }
            set { comment = value; }
        }

        public LangObj Text
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return this.text; }
            set { text = value; }
        }

        public LangObj Title
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return this.title; }
            set { title = value; }
        }

        /// <summary>
        /// Id has no setter. It is fixed by the constructor, or by the serialization constructor
        /// when the object is read back.
        /// </summary>
        public string Id
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return this.id; }
        }

        public IVisualStmt VisualStmt
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return this.visualStmt; }
            set { visualStmt = value; }
        }

        public XlatStr QuestionLayoutName
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return this.questionLayoutName; }
            set { questionLayoutName = value; }
        }

        public XlatStr StartupScript
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return this._startupScript; }
            set { _startupScript = value; }
        }

        public QuestionModelBase Model { get; set; }

        protected VisualElement(string id)
        {
            this.id = id;
        }

        /// <summary>
        /// Each subclass calls exactly one renderer method with itself; for example, Telephone
        /// calls RenderTelephone.
        /// </summary>
        public abstract void Traverse(IVisualElementRenderer renderer);

        #region ISerializatble Members

        /// <summary>
        /// Rebuilds the fields from the serialization data through BinarySerializeHelper, which is
        /// given VisualElement as the type.
        /// </summary>
        protected VisualElement(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            BinarySerializeHelper.SetObjectData(this, typeof(VisualElement), info, context);
        }

        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            // A subclass that overrides this method must call it, otherwise the base fields are
            // left out of the serialized data.
            BinarySerializeHelper.GetObjectData(this, typeof(VisualElement), info, context);
        }

        #endregion

        public FlexQuestionPackItem FlexQuestionPackItem { get; set; }
    }
}
