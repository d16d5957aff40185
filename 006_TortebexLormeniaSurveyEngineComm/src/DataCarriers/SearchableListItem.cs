
/*
 * Holds a field name, a label, an integer of specifiers and a selection flag for one list entry.
 * The constructor sets all four together, and each can be changed afterwards through its property.
 * No value is checked or converted.
 */
namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers
{
    public class SearchableListItem
    {
        private string m_FieldName;
        private string m_Label;
        private int m_Specifiers;
        private bool m_IsSelected;

        public SearchableListItem(string fieldName, string label, int specifiers, bool isSelected)
        {
            m_FieldName = fieldName;
            m_Label = label;
            m_Specifiers = specifiers;
            m_IsSelected = isSelected;
        }

        public string FieldName
        {
            get { return m_FieldName; }
            set { m_FieldName = value; }
        }
        public string Label
        {
            get { return m_Label; }
            set { m_Label = value; }
        }
        public int Specifiers
        {
            get { return m_Specifiers; }
            set { m_Specifiers = value; }
        }
        public bool IsSelected
        {
            get { return m_IsSelected; }
            set { m_IsSelected = value; }
        }
    }
}
