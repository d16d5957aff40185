/*
 * Holds a hierarchy question: its declarator, column count, id, leaf-selection and UI-mode
 * settings, the answer-list order and an ordered list of elements. Traverse passes the whole
 * object to the renderer's RenderHierarchyQuestion. GetParamString joins the parameter strings of
 * the elements in the order they were added.
 */
using System.Collections;
using System;
using Tortebex.Lormenia.Authoring.Schema;
using static Tortebex.Lormenia.LormeniaConstants;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
	[Serializable()]
	public class HierarchyQuestion : ILayoutBoxPart
	{
        private Declarator decl;
        private int cols;
        private int id;
        /// <summary>
        /// Filled only through Add and kept in insertion order.
        /// </summary>
        ArrayList elements;
        public Lormenia.Authoring.Schema.TraverseOrderType AnswerlistOrder { get; private set; }
        private bool forceLeafSelection = false;
        private HierarchyUIMode _hierarchyMode;

		/// <summary>
		/// Places ";" only between elements, never after the last one. For example, two elements
		/// give "p1;p2", one element gives "p1" and an empty list gives an empty string.
		/// </summary>
		public string GetParamString()
		{
			StringBuffer paramString = new StringBuffer();
			int index = 0;
			foreach (HierarchyQuestionElement element in this.elements)
			{
				paramString.append(element.GetParamString());
				if (index < this.elements.Count - 1)
				{
					paramString.append(";");
				}
				index++;
			}
			return paramString.ToString();
		}

		/// <summary>
		/// The element list starts empty, and elements are added afterwards through Add.
		/// </summary>
		public HierarchyQuestion(Declarator decl, int cols, int id, bool forceLeafSelection, HierarchyUIMode hierarchyMode, Tortebex.Lormenia.Authoring.Schema.TraverseOrderType answerlistOrder)
		{
			this.decl=decl;
			this.cols=cols;
			this.id=id;
			this.forceLeafSelection = forceLeafSelection;
			this._hierarchyMode = hierarchyMode;
			elements=new ArrayList();
		    AnswerlistOrder = answerlistOrder;
		}
        
        /// <summary>
        /// The renderer reads the settings and elements through this object's public members.
        /// </summary>
        public void Traverse(ILegacyLayoutRenderer v)
        {
            v.RenderHierarchyQuestion(this);
        }

        public int Id
        {
            get 
            {
                return id;
            }
        }

        public int Cols
        {
            get 
            {
                return cols;
            }
        }

        public Declarator Declarator
        {
            get
            {
                return decl;
            }
        }

        public bool ForceLeafSelection
        {
            get
            {
                return forceLeafSelection;
            }
            set
            {
                forceLeafSelection = value;
            }
        }

        public HierarchyUIMode HierarchyMode
        {
            get
            {
                return _hierarchyMode;
            }
            set
            {
                _hierarchyMode = value;
            }
        }

		public void Add(HierarchyQuestionElement element) 
        {
			elements.Add(element);
        }
	}
}
