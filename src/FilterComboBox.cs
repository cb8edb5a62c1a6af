/*
 * Provides a single-choice filter that keeps its selected value in Values[0]. Its list of choices
 * comes from the attached FilterSource when there is one, and from a local list otherwise.
 */
using System;
using System.Collections.Generic;
using Cydemex.TalroZa.Utdata.Types;

namespace Cydemex.TalroZa.Utdata.Common
{
    [System.Serializable()]
    public class FilterComboBox : FilterBase
    {
        List<FilterListItem> m_FilterItems = new List<FilterListItem>();

        /// <summary>
        /// Constructor
        /// </summary>
        public FilterComboBox()
            : base()
        {
            m_filter_typ = EnumFilterType.ComboBox;
            m_type = this.GetType();
        }
        public string Value
        {
            set
            {
                // TriggerFilterActions is raised only when the new text differs; string.Equals
                // also handles null on either side.
                if (!string.Equals(Values[0], value))
                    TriggerFilterActions = true;
                if (Values[0] != value)
                    Values[0] = value;
            }
            get
            {
                return Values[0];
            }
        }
        public List<FilterListItem> Items
        {
            get
            {
                if (FilterSource != null)
                    return FilterSource.Items;
                else
                    return m_FilterItems;
            }
            set
            {
                // While a FilterSource is attached, assignments are ignored, so Items keeps
                // returning the source's list.
                if (FilterSource == null)
                    m_FilterItems = value;
            }
        }
    }
}
