/*
 * Parse-tree node for a section. It wraps a nested Block with a page title, master and layout
 * names, traverse order, step mode, a desktop-forcing flag and an auto-submit interval.
 */
using System;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.ParseTree
{
	[Serializable]
	public class SectionStmt : BlockStatement, IConvertable
	{
		/// <summary>
		/// Null until assigned; all of this class's own fields are serialized.
		/// </summary>
		private Block block;
		public Common.LangObj PageTitle { get => pageTitle; 
			set => pageTitle = value;
		}

        public Block Block { get => block; 
			set => block = value;
		}

        public Common.XlatStr PageMasterName { get => pageMasterName; 
			set => pageMasterName = value;
		}

        public Common.XlatStr PageLayoutName { get => pageLayoutName;
			set => pageLayoutName = value;
		}

        public DataCarriers.Common.TraverseOrderType TraverseOrder { get => traverseOrder; 
			set => traverseOrder = value;
		}

        public DataCarriers.Common.FSMStepModes StepMode { get => stepMode; 
			set => stepMode = value;
		}

		object IConvertable.ScratchBuf{get{return scratchBuf;} set{scratchBuf = value;}}

        public bool ForceDesktop { get; set; }
		public Common.XlatStr AutoSubmitInterval { get; set; }

        /// <summary>
        /// Calls only the converter's SectionAction and does not walk Block itself.
        /// </summary>
        void IConvertable.Traverse(IParseTreeConverter converter) => converter.SectionAction(this);

        private Common.TraverseOrderType traverseOrder;
        private Common.FSMStepModes stepMode;
        private Common.XlatStr pageMasterName;
        private Common.XlatStr pageLayoutName;
        private Common.LangObj pageTitle;
    }
}
