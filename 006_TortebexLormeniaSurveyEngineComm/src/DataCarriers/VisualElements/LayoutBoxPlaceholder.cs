namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
    using System;
    using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

    [Serializable]
    public class LayoutBoxPlaceholder : LayoutBox
    {
        /// <summary>
        /// Normal: Regular placeholder, for example placeholders for numeric.
        /// Normal3D: Regular placeholder in combination with binding.
        /// DropDown: Placeholder for drop down, for example placeholders for single and multi.
        /// DropDown3D: Placeholder for drop down in combination with binding, for example placeholders for single and multi.
        /// Open: Open placeholder, for example a placeholder in open input field.
        /// Open3D: Open placeholder in combination with binding.
        /// </summary>
        public enum PlaceholderContextType
        {
            Normal,
            Normal3D,
            Dropdown,
            Dropdown3D,
            Open,
            Open3D,
            Ordered,
            Ordered3D
        } 

        public enum QuestionType
        {
            None,
            Single,
            Multi,
            Grid
        }

        /// <summary>
        /// Context, parent question type, table id, declarator and question ident are fixed at
        /// construction; the domain, its index, columns and open type may be set later.
        /// </summary>
        private readonly PlaceholderContextType m_PlaceholderContext;
        private readonly QuestionType m_ParentQuestionType;
        private readonly int _tableid;

        private int m_DomainIndex;
        private Domain m_scalesDomain;
        private readonly Declarator m_PlaceholderDeclarator;
        private readonly string m_QuestionIdent;
        private int m_Columns;
        private OpenType m_OpenType;

        /// <summary>
        /// Column and row span are not passed here, so the base keeps its defaults of 1; parts stay
        /// as the base's own empty list.
        /// </summary>
        public LayoutBoxPlaceholder(string align, string backgroundColor, XlatStr styleName, LayoutType elementType, int tableid, QuestionType  parentQuestionType, PlaceholderContextType placeholderContext, Declarator placeholderDeclarator, string questionIdent)
            : base(align, backgroundColor, styleName, elementType)
        {
            _tableid = tableid;
            m_ParentQuestionType = parentQuestionType;
            m_PlaceholderContext = placeholderContext;
            m_PlaceholderDeclarator = placeholderDeclarator;
            m_QuestionIdent = questionIdent;
        }

        public Domain ScalesDomain
        {
            get { return m_scalesDomain; }
            set { m_scalesDomain = value; }
        }

        public int TableId
        {
            get { return _tableid; }
        }

        public QuestionType ParentQuestionType
        {
            get { return m_ParentQuestionType; }
        }

        public PlaceholderContextType PlaceholderContext
        {
            get { return m_PlaceholderContext; }
        }

        public Declarator PlaceholderDeclarator
        {
            get { return m_PlaceholderDeclarator; }
        }

        public string QuestionIdent
        {
            get { return m_QuestionIdent; }
        }

        public int DomainIndex
        {
            get { return m_DomainIndex; }
            set { m_DomainIndex = value; }
        }

        public int Columns
        {
            get { return m_Columns; }
            set { m_Columns = value; }
        }

        public OpenType OpenType
        {
            get { return m_OpenType; }
            set { m_OpenType = value; }
        }
    }
}
