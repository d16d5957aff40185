/*
 * A renderer of type Rdg that passes each page-building callback to a
 * DataEntryRendererImplementation and then to the base renderer. Because the implementation is
 * always called before the base, it sees each question, grid row, cell and input first. The page
 * form is stored in the implementation rather than the base, and Init sets up both with the same
 * kernel and executor. Display and the searchable multi call return only what the base renderer
 * produces.
 */
using System.Collections.Generic;
using Tortebex.Lormenia.SurveyEngine.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Page;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements;
using Tortebex.Lormenia.SurveyEngine.Runtime.Managers;
using Tortebex.Lormenia.SurveyEngine.Runtime.Rdg;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Web.Rdg
{
    public class DataEntryRenderer : Renderer
    {
        /// <summary>
        /// One implementation instance per renderer; it receives every forwarded callback and holds
        /// the page form.
        /// </summary>
        private readonly DataEntryRendererImplementation dataEntryRendererImpl = new DataEntryRendererImplementation();

        public DataEntryRenderer()
        {
            // Set in the constructor so the renderer reports itself as the Rdg type before Init
            // runs.
            RendererType = RendererType.Rdg;
        }

        public override void Init(Tortebex.Lormenia.SurveyEngine.Runtime.Managers.Kernel k, Executor e)
        {
            base.Init(k, e);
            // Base is initialised first, then the implementation with the same kernel and
            // executor.
            dataEntryRendererImpl.Init(k, e);
        }

        public override PageForm PageForm
        {
            get
            {
                // Reads and writes go to the implementation, so the base renderer keeps no page
                // form of its own.
                return dataEntryRendererImpl.PageForm;
            }

            set
            {
                dataEntryRendererImpl.PageForm = value;
            }
        }

        public override void GridRowBegin(GridLayout gl, int rowNum)
        {
            // Like the other overrides here, the implementation handles the callback before the
            // base renderer does.
            dataEntryRendererImpl.GridRowBegin(gl, rowNum);
            base.GridRowBegin(gl, rowNum);
        }

        public override void OpenInputProcess(OpenInput oi)
        {
            dataEntryRendererImpl.OpenInputProcess(oi);
            base.OpenInputProcess(oi);
        }

        public override void GridCellBegin(LayoutBox box, LangObj colLabel, int columnNumber, int rowNumber, bool gridIn3dGrid)
        {
            dataEntryRendererImpl.GridCellBegin(box, colLabel, columnNumber, rowNumber, gridIn3dGrid);
            base.GridCellBegin(box, colLabel, columnNumber, rowNumber, gridIn3dGrid);
        }

        public override void CheckInputProcess(CheckInput ci)
        {
            dataEntryRendererImpl.CheckInputProcess(ci);
            base.CheckInputProcess(ci);        
        }

        public override StringBuffer Display(FSM_Page fsmPage)
        {
            dataEntryRendererImpl.Display(fsmPage);
            // The implementation processes the page first; the buffer returned to the caller comes
            // only from the base Display.
            return base.Display(fsmPage);
        }

        public override void DropDownProcess(DropDown dd)
        {
            dataEntryRendererImpl.DropDownProcess(dd);
            base.DropDownProcess(dd);
        }

        public override void QuestionBegin(Question q)
        {
            dataEntryRendererImpl.QuestionBegin(q);
            base.QuestionBegin(q);
        }

        protected override void QuestionEnd(Question q)
        {
            dataEntryRendererImpl.QuestionEnd(q);
            base.QuestionEnd(q);
        }

        public override void RenderSearchableMulti(
            SearchableMulti sm, 
            List<SearchableListItem> searchElements, 
            List<SearchableListItem> otherNonExclusiveElements, 
            List<SearchableListItem> exclusiveElements, 
            List<SearchableListItem> selectedElements, 
            bool hasMoreHits,
            int pageSize)
        {
            // The implementation gets only the element lists; hasMoreHits and pageSize go to the
            // base renderer alone.
            dataEntryRendererImpl.RenderSearchableMulti(
                sm, 
                searchElements, 
                otherNonExclusiveElements, 
                exclusiveElements, 
                selectedElements);

            base.RenderSearchableMulti(
                sm,
                searchElements,
                otherNonExclusiveElements,
                exclusiveElements,
                selectedElements,
                hasMoreHits,
                pageSize);
        }
    }
}
