/*
 * Provides a free-text filter that keeps its text in Values[0]. Setting it raises
 * TriggerFilterActions only when the text actually changes, while the text is stored on every
 * assignment.
 */
using Cydemex.TalroZa.Utdata.Types;
using Cydemex.TalroZa.Utdata.Common;

namespace Cydemex.TalroZa.Utdata.Common
{
    [System.Serializable()]
    public class FilterTextBox : FilterBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FilterTextBox()
            : base()
        {
            m_filter_typ = EnumFilterType.TextBox;
            m_type = this.GetType();
        }
        public string Value
        {
            set
            {
                if (!string.Equals(Values[0], value))
                    TriggerFilterActions = true;
                Values[0] = value;
            }
            get
            {
                return Values[0];
            }
        }
    }
}
