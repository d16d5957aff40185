/*
 * Drop-down input holding an optional override title and a string-keyed table of element
 * descriptions, which is created only when needed. On traversal it hands itself to the renderer's
 * drop-down handler.
 */
using System;
using System.Collections;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.Common;

namespace Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.VisualElements
{
    [Serializable]
    public class DropDown : Input, ILayoutBoxPart
    {
        #region implementation
        private LangObj overrideTitle;
        private Hashtable dropdownElements;
        #endregion

        #region interface

        public void AddDropdownElement(string key, DropDownElement element)
        {
            // The table is created on the first add, so a drop-down that never gets elements keeps
            // it null.
            if (dropdownElements == null)
            {
                dropdownElements = new Hashtable();
            }

            // Hashtable.Add throws on a duplicate or null key, so each key can be added once.
            dropdownElements.Add(key, element);
        }

        public DropDownElement GetDropdownElement(string key)
        {
            // Returns null both when no table exists yet and when the key is absent, because the
            // Hashtable indexer yields null for missing keys.
            return dropdownElements == null ? null : (DropDownElement)dropdownElements[key];
        }

        public Hashtable DropDownElements
        {
            // Replaces the whole table, possibly with null, in which case the next add starts a
            // fresh one.
            set { dropdownElements = value; }
        }

        public LangObj OverrideTitle
        {
            get { return overrideTitle; }
        }
        #endregion

        #region constructor

        public DropDown(Declarator decl, string id, LangObj overrideTitle)
            : base(decl, id)
        {
            this.overrideTitle = overrideTitle;
        }

        #endregion

        #region ILayoutBox implementation

        public override void Traverse(ILegacyLayoutRenderer v)
        {
            v.DropDownProcess(this);
        }

        #endregion
    }
}
