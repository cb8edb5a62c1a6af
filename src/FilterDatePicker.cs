/*
 * Provides a single-date filter that keeps its text in Values[0]. The text counts as valid when
 * FilterValueValidation reads it as a date or recognises it as a system-defined value.
 */
using System;
using Cydemex.TalroZa.Utdata.Types;
using Cydemex.TalroZa.Server.Common;
using Cydemex.TalroZa.Utdata.Common;

namespace Cydemex.TalroZa.Utdata.Common
{
    [System.Serializable()]
    public class FilterDatePicker : FilterBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FilterDatePicker()
            : base()
        {
            m_filter_typ = EnumFilterType.DatePicker;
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

        public override bool IsValid() // Tar ej med tom
        {
            if (!FilterValueValidation.CheckSupportedValueTypes(Value))
                return false;
            return true;
        }

        /// <summary>
        /// Returns the rejected value as text, or an empty string when the value passes.
        /// </summary>
        public override string IsValidAsText()
        {
            string tmp = string.Empty;
            if (!FilterValueValidation.CheckSupportedValueTypes(Value))
            {
                tmp = tmp + Value.ToString();
            }
            return tmp;
        }

        /// <summary>
        /// On success, result holds the date as short date text, or the input unchanged when it is
        /// a system-defined value. On failure, result holds the input as given.
        /// </summary>
        public bool TryParse(string s, out string result)
        {
            if (FilterValueValidation.CheckSupportedValueTypes(s, out result))
                return true;
            return false;
        }
   }
}
