/*
 * Carries the data of a directive statement: its DirectiveDataType parameter, a page master name
 * and a reset-progress flag. Traverse hands it to the converter's DirectiveAction and walks no
 * children.
 */
using System;
using Tortebex.Lormenia.Authoring.Schema;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
	[Serializable]
	public class DirectiveStmt : BlockStatement, IConvertable
	{
        public DirectiveDataType Param
		{
			get{return param;}
			set{param = value;}
		}

        public XlatStr PageMasterName
		{
			get{return pageMasterName;}
			set{pageMasterName = value;}
		}

		/// <summary>
		/// ScratchBuf is reachable only through the IConvertable interface and reads and writes the
		/// inherited scratchBuf field.
		/// </summary>
		object IConvertable.ScratchBuf
		{
			get{return scratchBuf;}
			set{scratchBuf = value;}
		}

        public bool ResetProgress
        {
            get { return resetProgress; }
            set { resetProgress = value; }
        }

	    void IConvertable.Traverse(IParseTreeConverter converter)
		{
			converter.DirectiveAction(this);
		}

		#region fields

        private DirectiveDataType param;
        private bool resetProgress;
        private XlatStr pageMasterName;
		
		#endregion
	}
}
