/*
 * Provides a date range filter with the from date in Values[0] and the to date in Values[1]. When
 * the matching default value is marked SystemDefinedValue, the getter returns that default instead
 * of the stored text. A value set in that case is stored but not read back. IsValid checks both
 * ends through FilterValueValidation.
 */
using System;
using Cydemex.TalroZa.Utdata.Types;
using Cydemex.TalroZa.Server.Common;
using Cydemex.TalroZa.Utdata.Common;

namespace Cydemex.TalroZa.Utdata.Common
{
    [System.Serializable()]
    public class FilterDatePickerIntervall : FilterBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FilterDatePickerIntervall()
            : base()
        {
            m_filter_typ = EnumFilterType.DatePickerIntervall;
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
                // Needs at least two default values, and FilterUtil.GetFilterInstanceOf adds two
                // for this type.
                if (DefaultValues.ValuesList[0].ValueType == EnumValueType.SystemDefinedValue)
                    return DefaultValues.ValuesList[0].Value;
                else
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
                if (DefaultValues.ValuesList[1].ValueType == EnumValueType.SystemDefinedValue)
                    return DefaultValues.ValuesList[1].Value;
                else
                    return Values[1];
            }
        }

        public override bool IsValid() // Tar ej med tom
        {
            // Checks the getter results, so a system-defined default is validated in place of the
            // stored text.
            if (!FilterValueValidation.CheckSupportedValueTypes(ValueFrom) || !FilterValueValidation.CheckSupportedValueTypes(ValueTo))
                return false;
            return true;
        }

        public override string IsValidAsText()
        {
            string tmp = string.Empty;
            int cnt = 0;
            for (; cnt < 2; cnt++)
            {
                // Unlike IsValid, this reads Values directly and bypasses system-defined defaults,
                // so the two results can disagree.
                if (!FilterValueValidation.CheckSupportedValueTypes(Values[cnt]))
                {
                    tmp = tmp + Values[cnt].ToString() + ",";
                }
            }
            // Drops the trailing comma; for example, rejected values "x" and "y" give "x,y".
            if (tmp.Length > 0)
                tmp = tmp.Substring(0, tmp.Length - 1);
            return tmp;
        }

        public bool TryParse(string s, out string result)
        {
            if (FilterValueValidation.CheckSupportedValueTypes(s,out result))
                return true;
            return false;
        }
    }
}
