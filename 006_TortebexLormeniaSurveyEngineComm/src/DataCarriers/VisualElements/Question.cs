/*
 * Represents a question whose input layout is stored as compressed bytes during custom
 * serialization and unpacked only when it is first read. GetObjectData writes version 2 with the
 * number, the flags and a zipped binary copy of the layout. The deserializing constructor keeps
 * those bytes, and the InputLayout accessor calls LazyDeserialisation to unzip and rebuild the
 * layout on first use. Traverse records the question on the current page, decides whether a
 * label-for link is needed and renders the question, wrapping failures in engine exceptions.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using Tortebex.Lormenia.Authoring.SurveyScripting;
using Tortebex.Lormenia.Core.Common;
using Tortebex.Lormenia.SurveyEngine.Common.Exceptions;
using Tortebex.Lormenia.SurveyEngine.Common.Resources;
using Tortebex.Lormenia.SurveyEngine.Common.ServiceLocator;
using Tortebex.Framework.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
    [Serializable]
    public class Question : VisualElement, ISerializable
    {
        public enum MetaVariableType
        {
            Background = 1,
            Panel,
            Hidden,
            PanelVisible,
            Text,
            Paradata,
            PreloadTitle,
            Customer,
            Internal,
            TestAttribute,
            Harm,
        }

        /// <summary>
        /// Non-null only between deserialization and the first access to InputLayout;
        /// LazyDeserialisation clears it after unpacking.
        /// </summary>
        private byte[] serializedInputLayout;
        /// <summary>
        /// The default is 0, which matches no named member because Background starts at 1.
        /// </summary>
        private MetaVariableType flags = default(MetaVariableType);
        public String number;
        private InputLayout inputLayout;
        [NonSerialized]
        private bool needLabelFor = false;

        public InputLayout InputLayout
        {
            get
            {
                LazyDeserialisation();
                return inputLayout;
            }
            set
            {
                // Unpacks first so that pending bytes cannot later overwrite the value assigned
                // here.
                LazyDeserialisation();
                inputLayout = value;
            }
        }

        public MetaVariableType Flag 
        { 
            get { return flags; } 
            set { flags = value; }
        }

        public bool NeedLabelFor { get { return needLabelFor; } }

        public Question(String id) : base(id) { }

        /// <summary>
        /// Streams with no __version are treated as version 1 and filled by the helper; version 2
        /// reads the number, the flags and the compressed layout bytes.
        /// </summary>
        protected Question(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Defaults to 1 because GetInt32 throws SerializationException when "__version" is
            // absent, and that exception is swallowed.
            var serializationVersion = 1;
            try
            {
                serializationVersion = info.GetInt32("__version");
            }
            catch (SerializationException){}

            if (serializationVersion > 1)
            {
                number = info.GetString("number");
                flags = (MetaVariableType) info.GetInt32("flags");
                serializedInputLayout = (byte[]) info.GetValue("serializedinputlayout", typeof (byte[]));
            }
            else
            {
                BinarySerializeHelper.SetObjectData(this, info, context);
            }
        }

        /// <summary>
        /// Method allow us to lazy serialize InputLayout
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("__version", 2);
            info.AddValue("number", number);
            info.AddValue("flags", (int) flags);

            // The surrogate selector controls how the layout's object graph is written into the
            // nested stream.
            var bf = new BinaryFormatter();
            bf.SurrogateSelector = new SurveyPackageSerializationSurrogate().GetSurrogateSelector();
            //We root object with 255, because we can state that we are serializing within this request
            bf.Context = new StreamingContext(StreamingContextStates.All, "InLazySerialization");
            var s = new MemoryStream();
            // This reads through the InputLayout property, which unpacks any pending bytes first,
            // so the current layout is written.
            bf.Serialize(s, InputLayout);
            // The zipped bytes are what the deserializing constructor later stores in
            // serializedInputLayout.
            var pr = new Zipper().ByteArray2ByteArray(s.ToArray());
            s.Close();

            info.AddValue("serializedinputlayout", pr, typeof(byte[]));
            // The base class adds its own values after the question's three entries.
            base.GetObjectData(info, context);
        }

        private void LazyDeserialisation()
        {
            // Double-checked locking: the outer test avoids taking the lock once unpacked, and the
            // inner test stops a second waiting thread from unpacking again after the first has
            // cleared the bytes.
            if (serializedInputLayout != null)
            {
                lock (this)
                {
                    if (serializedInputLayout != null)
                    {
                        var u = new UnZipper().ByteArray2ByteArray(serializedInputLayout);
                        inputLayout = (InputLayout)ServiceLocator.Locator.GetService<ISurveyPackageDeserializer>("").
                            Deserialize<InputLayout>(u);
                        // Cleared only after inputLayout is assigned, so a failed unzip or
                        // deserialize leaves the bytes in place for another attempt.
                        serializedInputLayout = null;
                    }
                }
            }
        }

        #region IVisitable Members

        public override void Traverse(IVisualElementRenderer renderer)
        {
            try
            {
                // Added before rendering, so the id is recorded even if rendering then throws.
                RuntimeContextProvider.CurrentContext.QuestionsOnCurrentPage.Add(this.Id);
                needLabelFor = this.InputLayout != null && InputLayout.questionType == "open";

                //single question with dropdown also show label as legend value that reference to the input
                if (!needLabelFor)
                {
                    // Each test guards the next. An empty layout, an empty first row, a null cell,
                    // or null or empty Parts all give false before Parts[0] is read.
                    needLabelFor = this.InputLayout != null && InputLayout.questionType == "single" && InputLayout.GetRowCount() > 0
                        && InputLayout.GetColumnCount(0) > 0 && InputLayout.GetContent(0, 0) != null && InputLayout.GetContent(0, 0).Parts != null && InputLayout.GetContent(0, 0).Parts.Count > 0
                        && InputLayout.GetContent(0, 0).Parts[0] is DropDown;
                }

                renderer.RenderQuestion(this);
            }
            catch (LoopQualifierException exception)
            {
                // The loop qualifier failure becomes a user code error whose ScriptError has no
                // line or column (-1, -1) and is tied to this question's node id.
                var customException = new UserCodeException(ExceptionResourceReader.GetExceptionText(
                    "QUESTION_PROBLEM_PROCESSING_QUESTION_WITH_MESSAGE", Id, exception.Message), exception, Id);
                customException.ScriptError = new ScriptError(exception.Message, -1, -1, null, customException.NodeId,
                    ScriptTypes.LoopQualifierExpression, null, ScriptErrorTypes.DropInvalidObject);
                throw customException;
            }
            catch (Exception exception)
            {
                // UserCodeException passes through unchanged, including the one built in the catch
                // above. Every other exception is wrapped in SurveyEngineException carrying the
                // question id.
                if (exception is UserCodeException)
                {
                    throw;
                }
                throw new SurveyEngineException(ExceptionResourceReader.GetExceptionText(
                    "QUESTION_PROBLEM_PROCESSING_QUESTION", Id), exception);
            }
        }

        #endregion
    }
}
