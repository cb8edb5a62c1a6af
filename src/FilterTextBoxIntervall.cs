/*
 * Provides a text range filter with the from text in Values[0] and the to text in Values[1], so
 * Values needs two entries before either property is used. Each setter raises TriggerFilterActions
 * only when its own end changes, and stores the value either way.
 */
using Cydemex.TalroZa.Utdata.Types;
using Cydemex.TalroZa.Utdata.Common;

namespace Cydemex.TalroZa.Utdata.Common
{
    [System.Serializable()]
    public class FilterTextBoxIntervall : FilterBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FilterTextBoxIntervall()
            : base()
        {
            m_filter_typ = EnumFilterType.TextBoxIntervall;
            m_type = this.GetType();
        }

        public string ValueFrom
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
