using System;
using Cydemex.TalroZa.Server.Common;
using Cydemex.TalroZa.Utdata.Common;
using Cydemex.TalroZa.Utdata.Types;

/// <summary>
/// Validation of date filter values
/// </summary>
[Serializable()]
internal class FilterValueValidation
{
    /// <summary>
    /// Constructor
    /// </summary>
    public FilterValueValidation()
    {
    }

    /// <summary>
    /// Check that value is a date or a system defined value
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    internal static bool CheckSupportedValueTypes(object value)
    {
        // Non-string values are accepted as they are; only strings are checked.
        object checkedValue = value;
        if (value.GetType() == typeof(string))
        {
            bool isDate = false;
            try
            {
                // An empty string skips date parsing and must match a system defined value to
                // pass.
                if (value.ToString() != string.Empty)
                    checkedValue = DateUtilities.CheckDate(value.ToString(), DateTime.Now, ref isDate);
            }
            catch
            {
            }
            // The short date text is computed here but never returned; this overload only reports
            // validity.
            if (isDate)
                checkedValue = ((DateTime)checkedValue).ToShortDateString();
            else if (!IsSystemDefinedValue(checkedValue.ToString()))
                return false;
        }
        return true;
    }

    /// <summary>
    /// Check that value is a date or a system defined value, returns the date as short date text
    /// </summary>
    /// <param name="value"></param>
    /// <param name="result"></param>
    /// <returns></returns>
    internal static bool CheckSupportedValueTypes(string value, out string result)
    {
        // Any exception from CheckDate is swallowed, so input that fails to parse falls through to
        // the system defined value check.
        DateTime date = DateTime.MinValue;
        result = value;
        bool isDate = false;
        try
        {
            date = DateUtilities.CheckDate(value, DateTime.Now, ref isDate);
        }
        catch
        {
        }
        // For example, input parsed as a date comes back in the current culture's short date
        // format, while a keyword is returned unchanged.
        if (isDate)
            result = date.ToShortDateString();
        else if (!IsSystemDefinedValue(value))
            return false;
        return true;
    }

    /// <summary>
    /// Is value one of the system defined values
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    internal static bool IsSystemDefinedValue(string value)
    {
        // Each system defined type is compared in its text form, case-sensitively.
        foreach (udSystemDefinedTypes type in Enum.GetValues(typeof(udSystemDefinedTypes)))
        {
            string text = udSysConstValidation.SystemDefinedTypeToString(type, true);
            if (text.Equals(value))
                return true;
        }
        // Any text starting with "Idag" is accepted, so this keyword can be followed by further
        // characters.
        if (value.StartsWith("Idag"))
            return true;
        return false;
    }
}
