/*
 * Provides a checkbox filter whose checked state is stored as text in Values[0]. It reads as
 * checked when that text equals the first default value. Setting it writes the first default value
 * for checked and the second for unchecked. Every assignment to Checked raises
 * TriggerFilterActions, even when the state does not change.
 */
using Cydemex.TalroZa.Utdata.Types;
using Cydemex.TalroZa.Utdata.Common;

namespace Cydemex.TalroZa.Utdata.Common
{
    /// <summary>
    /// FilterCheckBox
    /// </summary>
    [System.Serializable()]
    public class FilterCheckBox : FilterBase
    {
        private string m_Kontroll_mot_Anst_Per = string.Empty;
        /// <summary>
        /// Holds the last state read or written through Checked. The getter recomputes the state
        /// from Values and never reads this field.
        /// </summary>
        private bool m_Checked = false;
        
        /// <summary>
        /// Constructor
        /// </summary>
        public FilterCheckBox()
            : base()
        {
            m_filter_typ = EnumFilterType.CheckBox;
            m_type = this.GetType();
        }
        
        public string KontrollMotAnstPer
        {
            set{m_Kontroll_mot_Anst_Per = value;}
            get
            {
                return m_Kontroll_mot_Anst_Per;
            }
        }
        
        /// <summary>
        /// Is checkbox checked
        /// </summary>
        public bool Checked
        {
            get
            {
                // With no current value or no default values, the box reads as unchecked.
                if ((Values.Count > 0) && (DefaultValues.ValuesList.Count > 0))
                {
                    // Example: with defaults "1" and "0", a Values[0] of "1" gives true, while "0"
                    // or any other text gives false.
                    if (Values[0] == DefaultValues.ValuesList[0].Value)
                    {
                        m_Checked = true;
                        return true;
                    }
                    else
                    {
                        m_Checked = false;
                        return false;
                    }
                }
                else
                {
                    m_Checked = false;
                    return false;
                }
            }
            set
            {
                m_Checked = value;
                // Both a checked and an unchecked default are needed, and
                // FilterUtil.GetFilterInstanceOf adds two for a checkbox. Without them, Values
                // stays unchanged and the cached state falls back to false.
                if ((Values.Count > 0) && (DefaultValues.ValuesList.Count > 1))
                {
                    if (m_Checked == true)
                        Values[0] = DefaultValues.ValuesList[0].Value;
                    else
                        Values[0] = DefaultValues.ValuesList[1].Value;
                }
                else
                    m_Checked = false;


                // This is set on every assignment, including one that repeats the current state.
                TriggerFilterActions = true;
            }
        }
    }
}
