/*
 * Provides a range filter built from two choice lists, with the from value in Values[0] and the to
 * value in Values[1]. Values therefore needs two entries before either property is used. When a
 * FilterSource is attached, ItemsFrom and ItemsTo both return that source's single list. Without a
 * source, they fall back to two separate local lists.
 */
using System;
using System.Collections.Generic;
using Cydemex.TalroZa.Utdata.Types;
using Cydemex.TalroZa.Utdata.Common;

namespace Cydemex.TalroZa.Utdata.Common
{
    [System.Serializable()]
    public class FilterComboBoxIntervall : FilterBase
    {
        List<FilterListItem> m_FilterItemsFrom = new List<FilterListItem>();
        List<FilterListItem> m_FilterItemsTo = new List<FilterListItem>();
        
        /// <summary>
        /// Constructor
        /// </summary>
        public FilterComboBoxIntervall()
            : base()
        {
            m_filter_typ = EnumFilterType.ComboBoxIntervall;
            m_type = this.GetType();
        }
        public List<FilterListItem> ItemsFrom
        {
            get
            {
                if (FilterSource != null)
                    return FilterSource.Items;
                else
                    return m_FilterItemsFrom;
            }
            set
            {
                // Unlike FilterComboBox.Items, this stores the list even while a FilterSource is
                // attached. The stored list stays hidden until the source is removed.
                m_FilterItemsFrom = value;
            }
        }
        public List<FilterListItem> ItemsTo
        {
            get
            {
                if (FilterSource != null)
                    return FilterSource.Items;
                else
                    return m_FilterItemsTo;
            }
            set
            {
                m_FilterItemsTo = value;
            }
        }

        public string ValueFrom
        {
            set
            {
                // TriggerFilterActions is raised only on a real change, but the value is stored
                // either way.
                if (!string.Equals(Values[0], value))
                    TriggerFilterActions = true;
                Values[0] = value;
            }
            get
            {
                return Values[0];
            }
        }

        public string ValueTo
        {
            set
            {
                if (!string.Equals(Values[1], value))
                    TriggerFilterActions = true;
                Values[1] = value;
            }
            get
            {
                return Values[1];
            }
        }
    }
}
