/*
 * Holds generated script code for one authored node, split into CodePart pieces, and maps global
 * line numbers in that code back to lines in the authored script. A CodeFragment keeps its
 * function parts and global code parts in two lists. Its line lookups search the functions first
 * and then the global code. CodePart turns a global line into a script-relative line number and
 * into a short excerpt for error messages. CodeFragments is a typed list of fragments that can be
 * searched by line range or by fragment id.
 */
using System;
using System.Collections;
using System.Text;
using Tortebex.Framework.Node;
using Tortebex.Lormenia.Authoring.SurveyScripting;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
	[Serializable]
	public class CodeFragment
    {
        /// <summary>
        /// The public constructor sets the first and last lines to -1. They stay -1 until SetLineNo
        /// is called.
        /// </summary>
        public CodeFragment(string nodeId, EntityId objectId, ScriptTypes scriptType, bool isExpression)
            : this(nodeId, objectId, scriptType, isExpression, -1, -1)
		{}

        private CodeFragment(string nodeId, EntityId objectId, ScriptTypes scriptType, bool isExpression, int firstLine, int lastLine)
		{
			this.nodeId = nodeId;
			this.scriptType = scriptType;
			this.isExpression = isExpression;
			this.firstLine = firstLine;
			this.lastLine = lastLine;
			this.objectId = objectId;
		}

		public string ObjectId
		{
		    get { return objectId; }
		}

	    public ArrayList GlobalCode
		{
			get{return globalCode;}
		}

		public ArrayList Functions
		{
			get{return functions;}
		}

		/// <summary>
		/// CODE_PRECODE_MASK and CODE_MASK give the same text. Any script type not listed here
		/// falls to the default message.
		/// </summary>
		public string GetErrorMessage()
		{
			switch(scriptType)
			{
				case ScriptTypes.CONDITION:
					return "Error in condition";
				case ScriptTypes.CODE_PRECODE_MASK:
					return "Error in code mask";
				case ScriptTypes.COLUMN_MASK:
					return "Error in column mask";
				case ScriptTypes.CODE_MASK:
					return "Error in code mask";
				case ScriptTypes.IMAGE_GRID_SCALE_MASK:
					return "Error in grid scale mask";
				case ScriptTypes.QUESTION_MASK:
					return "Error in question mask";
				case ScriptTypes.VALIDATION_SCRIPT:
					return "Error in validation script";
				case ScriptTypes.SCRIPT_NODE:
					return "Error in script";
				case ScriptTypes.TEXT_SUBSTITUTION:
					return "Error in text substitution";
				case ScriptTypes.VISUAL_MASTER_NODE_INFO:
					return "Error in Question Skin";
                case ScriptTypes.STANDALONE_PAGE_NODE:
					return "Error in Page Layout";
				case ScriptTypes.VISUAL_SKIN_NODE_QUESTION:
					return "Error in Theme";
				case ScriptTypes.ROW_MASK:
					return "Error in row mask";
				default:
					return "Error in unknown node";
			}
		}

		public void SetLineNo(int firstLine, int lastLine)
		{
			this.firstLine = firstLine;
			this.lastLine = lastLine;
		}

        public int FragmentId
		{
			get
			{ 
				return fragmentId;
			}
			set
			{
				fragmentId = value;
			}
		}

        public ScriptTypes ScriptType
		{
		    get { return scriptType; }
		}

	    public int FirstLine
		{
			get{return firstLine;}
		}

		public int LastLine
		{
			get{return lastLine;}
		}

		/// <summary>
		/// Builds the name from the numeric code, so code 7 gives "runcode_7__".
		/// </summary>
		public static string GetFragmentName(int code)
		{
			return "runcode_" + System.Convert.ToString(code) + "__";
		}


		/// <summary>
		/// Escapes double quotes with a backslash, so the id a"b comes back as a\"b. A null id
		/// stays null.
		/// </summary>
		public string NodeId
		{
			get
			{
				if (nodeId != null)
					return nodeId.Replace("\"", "\\\"");
				else
					return null;
			}
		}

		public bool IsExpression
		{
			get{return isExpression;}
		}

		/// <summary>
		/// Returns -1 when no code part covers the line. Otherwise the matching part converts the
		/// line.
		/// </summary>
		public int GetRelativeLineNo(int globalLineNo)
		{
			CodePart code = FindCodePartForLine(globalLineNo);
			
			if (code == null)
				return -1;

			return code.GetRelativeLineNo(globalLineNo);
		}

		private CodePart FindCodePartForLine(int globalLineNo)
		{
			CodePart code = null;
			for (int i=0; i<functions.Count; i++)
			{
				CodePart cp = (CodePart)functions[i];
				if ((cp.FirstLine <= globalLineNo) && (cp.LastLine >= globalLineNo))
				{
					code = cp;
					break;
				}
			}
			if (code == null)
			{
				for (int i = 0; i < globalCode.Count; i++)
				{
					CodePart cp = (CodePart)globalCode[i];
					if ((cp.FirstLine <= globalLineNo) && (cp.LastLine + 1 >= globalLineNo))
					{
						code = cp;
						break;
					}
				}
			}
			return code;
		}

		public string GetPartialCode(int globalLineNo)
		{
			CodePart code = FindCodePartForLine(globalLineNo);
			
			if (code == null)
				return null;

			return code.GetPartialCode(globalLineNo);

		}

		/// <summary>
		/// Joins all global code parts first and then all function parts, each list in its own
		/// order.
		/// </summary>
		public override string ToString()
		{
			StringBuilder str = new StringBuilder();		

			foreach (CodePart part in globalCode)
				str.Append(part.Code);
			foreach (CodePart part in functions)
				str.Append(part.Code);

			return str.ToString();
		}

		#region Fields
		
		private string nodeId;
        private bool isExpression;
		
		private int firstLine;
        private int lastLine;
        private ScriptTypes scriptType;
        private EntityId objectId;

        private int fragmentId;
        
        private ArrayList functions = new ArrayList();
		private ArrayList globalCode = new ArrayList();

		#endregion
	}

	[Serializable]
	public class CodePart
	{
		/// <summary>
		/// lineInScriptNode is the script line that this part's first line maps to. The first and
		/// last global lines are given later through SetLineNo.
		/// </summary>
		public CodePart(string code, int lineInScriptNode)
		{
			this.code = code;
			this.lineInScriptNode = lineInScriptNode;
		}

		public string Code
		{
			get{return code;}
		}

		public int LineInScriptNode
		{
			get{return lineInScriptNode;}
		}

		public int FirstLine
		{
			get{return firstLine;}
		}

		public int LastLine
		{
			get{return lastLine;}
		}

		public void SetLineNo(int firstLine, int lastLine)
		{
			this.firstLine = firstLine;
			this.lastLine = lastLine;
		}

		public int GetRelativeLineNo(int globalLineNo)
		{
            if (code.Length == 0)           
                return 1;
			return globalLineNo - firstLine + lineInScriptNode;
		}

		public string GetPartialCode(int globalLineNo)
		{
			int relativeLineNo = globalLineNo - firstLine + 1;
			string [] lines = code.Split('\n');
			string ret = "";
			if ((globalLineNo > firstLine)&&(relativeLineNo - 2 < lines.Length))
				ret += "Line " + (GetRelativeLineNo(globalLineNo) - 1).ToString("###", System.Globalization.CultureInfo.InvariantCulture) + ": " + lines[relativeLineNo - 2] + "\n";
			if (relativeLineNo <= lines.Length)
				ret += "Line " + GetRelativeLineNo(globalLineNo).ToString("###", System.Globalization.CultureInfo.InvariantCulture) + ": " + lines[relativeLineNo-1]+"\n";
			else
				ret += "Line " + GetRelativeLineNo(globalLineNo).ToString("###", System.Globalization.CultureInfo.InvariantCulture) + ":";
			if ((globalLineNo < lastLine) && (relativeLineNo < lines.Length))
				ret += "Line " + (GetRelativeLineNo(globalLineNo) + 1).ToString("###", System.Globalization.CultureInfo.InvariantCulture) + ": " + lines[relativeLineNo] + "\n";

			return ret;
		}

		#region Fields
		
		private int firstLine;
		private int lastLine;
		private int lineInScriptNode;
		private string code;

		#endregion
	}


	[Serializable]
	public class CodeFragments : System.Collections.CollectionBase
	{
		public CodeFragment this[int index]
		{
			get
			{
				return (CodeFragment) this.List[index];
			}
			set
			{
				this.List[index] = value;
			}
		}

		public int Add(CodeFragment value)
		{
			return this.List.Add(value);
		}

		/// <summary>
		/// Returns the first fragment whose inclusive FirstLine to LastLine range holds the line,
		/// or null.
		/// </summary>
		public CodeFragment GetCodeFragmentFromLineNo(int lineNo)
		{
			for (int i=0; i<this.Count; i++)
				if ((lineNo >= this[i].FirstLine)&&(lineNo <= this[i].LastLine))
					return this[i];

			return null;
		}

        /// <summary>
        /// Returns the first fragment with a matching FragmentId, or null when none matches.
        /// </summary>
        public CodeFragment GetCodeFragmentFromFragmentId(int fragmentId)
        {
            foreach (CodeFragment fragment in this.List)
                if (fragment.FragmentId == fragmentId)
                    return fragment;

            return null;
        }
	}
}
