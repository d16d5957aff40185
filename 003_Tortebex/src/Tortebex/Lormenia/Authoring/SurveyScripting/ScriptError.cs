/*
 * Holds one diagnostic from script checking: its message, position (line and column), the text of
 * the offending line, the object and node it belongs to, the script kind, an error-or-warning
 * type, a source type and an optional nested ScriptError. The two shorter constructors chain to
 * the ten-argument one. They pass null for the inner error where none is given, and NotSet for the
 * source type. Every value except the inner error can also be changed later through a property
 * setter. No constructor sets the code fragment id.
 */
using Tortebex.Framework;

namespace Tortebex.Lormenia.Authoring.SurveyScripting
{
	[WSIgnore]
	public class ScriptError
	{
		string message;
		int lineNumber;
		int columnNumber;
		int codeFragmentId;
		string poetObjectId;
		string nodeId;
		ScriptTypes scriptType;
		string lineWithError;
		ScriptErrorTypes errorType;
		ScriptError innerScriptError;
		ScriptErrorSourceTypes errorSourceType;

		public ScriptError()
		{ }

		public ScriptError(string message, int lineNumber, int columnNumber,
			string poetObjectId, string nodeId, ScriptTypes scriptType,
			string lineWithError, ScriptErrorTypes errorType) : this(message, lineNumber, columnNumber, poetObjectId, nodeId, scriptType, lineWithError, errorType, null, ScriptErrorSourceTypes.NotSet)
		{
		}

		public ScriptError(string message, int lineNumber, int columnNumber,
			string poetObjectId, string nodeId, ScriptTypes scriptType,
			string lineWithError, ScriptErrorTypes errorType, ScriptError innerScriptError)
			: this(message, lineNumber, columnNumber, poetObjectId, nodeId, scriptType, lineWithError, errorType, innerScriptError, ScriptErrorSourceTypes.NotSet)
		{
		}

		public ScriptError(string message, int lineNumber, int columnNumber,
							string poetObjectId, string nodeId, ScriptTypes scriptType,
							string lineWithError, ScriptErrorTypes errorType, ScriptError innerScriptError, ScriptErrorSourceTypes errorSourceType)
		{
			this.message = message;
			this.lineNumber = lineNumber;
			this.columnNumber = columnNumber;
			this.poetObjectId = poetObjectId;
			// When no node id is given for an If script, the literal label "IF..." is stored
			// instead. For example, null with ScriptTypes.If stores "IF...", while null with any
			// other script type stays null.
			if (nodeId == null && scriptType == ScriptTypes.If)
				this.nodeId = "IF...";
			else
				this.nodeId = nodeId;
			this.scriptType = scriptType;
			this.lineWithError = lineWithError;
			this.errorType = errorType;
			this.innerScriptError = innerScriptError;
			this.errorSourceType = errorSourceType;
		}

		/// <summary>
		/// Inner ScriptError of this ScriptError. May be null.
		/// </summary>
		public ScriptError InnerScriptError
		{
			// No setter, so the inner error can only be supplied through the nine- or ten-argument
			// constructor.
			get { return innerScriptError; }
		}

		/// <summary>
		/// ScriptErrorCollection reads this at Add and again at Remove to choose which counter to
		/// move, so keep it unchanged while the error sits in a collection.
		/// </summary>
		public ScriptErrorTypes ScriptErrorType
		{
			get { return errorType; }
			set { errorType = value; }
		}

		public int ColumnNumber
		{
			get
			{
				return columnNumber;
			}
			set
			{
				columnNumber = value;
			}
		}

		public int LineNumber
		{
			get
			{
				return lineNumber;
			}
			set
			{
				lineNumber = value;
			}
		}

		/// <summary>
		/// Not set by any constructor, so it stays 0 until assigned here.
		/// </summary>
		public int CodeFragmentId
		{
			get
			{
				return codeFragmentId;
			}
			set
			{
				codeFragmentId = value;
			}
		}

		public string Message
		{
			get
			{
				return message;
			}
			set
			{
				message = value;
			}
		}

		public string PoetObjectId
		{
			get
			{
				return poetObjectId;
			}
			set
			{
				poetObjectId = value;
			}
		}

		public string LineWithError
		{
			get
			{
				return lineWithError;
			}
			set
			{
				lineWithError = value;
			}
		}

		public string NodeId
		{
			get
			{
				return nodeId;
			}
			set
			{
				nodeId = value;
			}
		}

		public ScriptTypes ScriptType
		{
			get
			{
				return scriptType;
			}
			set
			{
				scriptType = value;
			}
		}

		public ScriptErrorSourceTypes ErrorSourceType
		{
			get
			{
				return errorSourceType;
			}
			set
			{
				errorSourceType = value;
			}
		}
	}
}
