using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Tortebex.Framework;

namespace Tortebex.Lormenia.Authoring.InterviewHistory
{
    /// <summary>
    /// Represents an entry in the interview history
    /// </summary>
    [Serializable()]
    [WSIgnore]
    [CLSCompliant(true)]
    public class InterviewHistoryEntry : ISerializable
    {

        #region Fields
        /// <summary>
        /// The parameterless constructor leaves every field at its default: 0, null,
        /// DateTime.MinValue, false and the zero Direction.
        /// </summary>
        private int responseId;
        private string questionId;
        private string loopContext;
        private int sequenceNumber;
        private DateTime timestamp;
        /// <summary>
        /// Represents whether this history is valid for backing up to
        /// </summary>
        private bool isValidForBackTo;
        /// <summary>
        /// Direction of the response's history navigation at the entry
        /// </summary>
        private Direction direction;
        private string callBlockState;
        #endregion

        /// <exclude />
        public InterviewHistoryEntry()
        {
        }

        /// <exclude />
        public InterviewHistoryEntry(int responseId, string questionId, string loopContext, int sequenceNumber, DateTime timestamp, bool isValidForBackTo, Direction direction, string callBlockState)
        {
            this.responseId = responseId;
            this.questionId = questionId;
            this.loopContext = loopContext;
            this.sequenceNumber = sequenceNumber;
            this.timestamp = timestamp;
            this.isValidForBackTo = isValidForBackTo;
            this.direction = direction;
            this.callBlockState = callBlockState;
        }

        #region Public properties
        /// <summary>
        /// State of the call block this history belongs to. This is used for CATI.
        /// </summary>
        public string CallBlockState
        {
            get { return callBlockState; }
            set { callBlockState = value; }
        }

        /// <summary>
        /// Direction of the response's history navigation at the entry
        /// </summary>
        public Direction Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        /// <summary>
        /// The response's id
        /// </summary>
        public int ResponseId
        {
            get { return responseId; }
            set { responseId = value; }
        }

        /// <summary>
        /// The id of the question being answered
        /// </summary>
        public string QuestionId
        {
            get { return questionId; }
            set { questionId = value; }
        }

        /// <summary>
        /// The name of the looping context in which the answer exists
        /// </summary>
        public string LoopContext
        {
            get { return loopContext; }
            set { loopContext = value; }
        }

        /// <summary>
        /// A number assigned to the answer according to the order in which it was answered
        /// </summary>
        public int SequenceNumber
        {
            get { return sequenceNumber; }
            set { sequenceNumber = value; }
        }

        /// <summary>
        /// The time the answer was submitted
        /// </summary>
        public DateTime Timestamp
        {
            get { return timestamp; }
            set { timestamp = value; }
        }

        /// <summary>
        /// Represents whether this history is valid for backing up to
        /// </summary>
        public bool IsValidForBackTo
        {
            get { return isValidForBackTo; }
            set { isValidForBackTo = value; }
        }

        #endregion

        /// <summary>
        /// Generates an copy of responses entity
        /// </summary>
        /// <exclude />
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // To be able to support future implementations the serialized properties and the constructor
            // will have to be written in a backwards compatible way. This can be achieved by designing
            // deserialization constructor to read the values depending on serialized version info (see
            // MSDN documentation for ISerializable). Also the serialize method must add information to
            // the SerializationInfo argument by using the correct tag key names and serialization version
            // numbers. Finally the derived classes must also keep that version information (either one
            // place with internal visibility or in all classes (more verbose)).
            info.AddValue("__version", 4);
            // Key names must match the deserialization constructor exactly, and "callblockstate"
            // is all lower case, unlike the field. Adding a key means raising the version written
            // above and reading that key only under the new version.
            info.AddValue("responseId", responseId);
            info.AddValue("questionId", questionId);
            info.AddValue("loopContext", loopContext);
            info.AddValue("sequenceNumber", sequenceNumber);
            info.AddValue("timestamp", timestamp);
            info.AddValue("isValidForBackTo", isValidForBackTo);
            info.AddValue("direction", direction, typeof(Direction));
            info.AddValue("callblockstate", callBlockState);
        }

        /// <summary>
        /// Generates an copy of responses entity
        /// </summary>
        /// <exclude />
        protected InterviewHistoryEntry(SerializationInfo info, StreamingContext context)
        {
            // Data written before a version key existed has no "__version". GetInt32 then throws
            // SerializationException, which is swallowed, so such data is read as version 1.
            int serializationVersion = 1;
            try
            {
                serializationVersion = info.GetInt32("__version");
            }
            catch (SerializationException) { }

            // Each version adds keys: 1 the core five, 2 isValidForBackTo, 3 direction, 4
            // callblockstate. Keys from newer versions are not read from older data, so those
            // fields keep defaults. For example, version 2 data yields the zero Direction and a
            // null CallBlockState.
            if (serializationVersion >= 1)
            {
                responseId = info.GetInt32("responseId");
                questionId = info.GetString("questionId");
                loopContext = info.GetString("loopContext");
                sequenceNumber = info.GetInt32("sequenceNumber");
                timestamp = info.GetDateTime("timestamp");
            }
            if (serializationVersion >= 2)
            {
                isValidForBackTo = info.GetBoolean("isValidForBackTo");
            }
            if (serializationVersion >= 3)
            {
                // Read with the same explicit type that GetObjectData used to store it.
                direction = (Direction) info.GetValue("direction", typeof(Direction));
            }
            if (serializationVersion >= 4)
            {
                callBlockState = info.GetString("callblockstate");
            }
        }

    }
}
