/*
 * Reads and edits ValueBase.Value strings made of '|'-separated parts. A "$" part is what
 * GetCanBeEmpty reports and a "?" part is what GetCanBeNull reports. The getters strip these
 * markers for fvgValue values, the Set methods add or remove them, and SetValue and
 * ReDecorateFromDefaultValue carry them over to a new value.
 */
using System;
using Cydemex.TalroZa.Utdata.Types;

namespace Cydemex.TalroZa.Utdata.Common
{
    public static class ValueBaseEx
    {
        /// <summary>
        /// For fvgValue, drops the "$" and "?" parts and rejoins the rest with '|', so "A|B|$|?"
        /// gives "A|B". A leading empty part is lost because the empty-string check treats it as
        /// nothing collected yet. Other value types are returned unchanged, with their markers.
        /// </summary>
        public static String GetValue(ValueBase valuebase)
        {
            if (valuebase.ValueType == EnumValueType.fvgValue)
            {
                String returnstr = String.Empty;
                foreach (string v in valuebase.Value.Split('|'))
                {
                    if (v != "$" && v != "?")
                    {
                        if (returnstr == String.Empty)
                        {
                            returnstr = v;
                        }
                        else
                        {
                            returnstr += "|" + v;
                        }
                    }
                }
                return returnstr;
            }
            else
            {
                return valuebase.Value;
            }
        }

        /// <summary>
        /// Returns only the display text of a composed value, and a sign instead of the values when
        /// several values were selected.
        /// </summary>
        public static String GetText(ValueBase valuebase)
        {
            if (valuebase.ValueType == EnumValueType.fvgValue)
            {
                String returnstr = String.Empty;
                foreach (string v in valuebase.Value.Split('|'))
                {
                    if (v != "$" && v != "?")
                    {
                        if (returnstr == String.Empty)
                        {
                            returnstr = v;
                        }
                        else
                        {
                            returnstr += "|" + v;
                        }
                    }
                }
                // Example: "A|$" yields "A", while "A|B|?" yields the marker text for several
                // values.
                if (returnstr.Split('|').Length > 1)
                    return "<Flera värden finns>";
                else
                    return returnstr;
            }
            else
            {
                return GetValue(valuebase);
            }
        }

        /// <summary>
        /// True when "$" occurs anywhere in the string, also inside an ordinary part such as "US$".
        /// </summary>
        public static bool GetCanBeEmpty(ValueBase valuebase)
        {
            return !(valuebase.Value.IndexOf("$") == -1);
        }

        /// <summary>
        /// True when "?" occurs anywhere in the string, not only as a separate part.
        /// </summary>
        public static bool GetCanBeNull(ValueBase valuebase)
        {
            return !(valuebase.Value.IndexOf("?") == -1);
        }

        /// <summary>
        /// Adds "|$", or "$" alone to an empty string, only when the marker is absent, and removes
        /// it only when present, so repeated calls do not duplicate it. Removal replaces every "$",
        /// also inside ordinary parts; "A|$" becomes "A".
        /// </summary>
        public static void SetCanBeEmpty(ValueBase valuebase, bool canbeEmpty)
        {
            bool statset = GetCanBeEmpty(valuebase);

            if ((!statset) && canbeEmpty)
            {
                if (valuebase.Value != String.Empty)
                {
                    valuebase.Value += "|$";
                }
                else
                {
                    valuebase.Value = "$";
                }
            }

            if (statset && !canbeEmpty)
            {
                valuebase.Value = valuebase.Value.Replace("|$", "");
                valuebase.Value = valuebase.Value.Replace("$|", "");
                valuebase.Value = valuebase.Value.Replace("$", "");
            }
        }

        /// <summary>
        /// Follows the same scheme as SetCanBeEmpty with "?". When both markers are present,
        /// "A|$|?" with canbeNull false becomes "A|$".
        /// </summary>
        public static void SetCanBeNull(ValueBase valuebase, bool canbeNull)
        {
            bool statset = GetCanBeNull(valuebase);

            if ((!statset) && canbeNull)
            {
                if (valuebase.Value != String.Empty)
                {
                    valuebase.Value += "|?";
                }
                else
                {
                    valuebase.Value = "?";
                }
            }

            if (statset && !canbeNull)
            {
                valuebase.Value = valuebase.Value.Replace("|?", "");
                valuebase.Value = valuebase.Value.Replace("?|", "");
                valuebase.Value = valuebase.Value.Replace("?", "");
            }
        }

        /// <summary>
        /// Reads both markers before overwriting, then appends them to the new value, "$" before
        /// "?". Old "X|?" with value "Y" gives "Y|?", and an empty value with both markers gives
        /// "$|?".
        /// </summary>
        public static void SetValue(ValueBase valuebase, String value)
        {
            bool setCanBeEmpty = GetCanBeEmpty(valuebase);
            bool setCanBeNull = GetCanBeNull(valuebase);

            valuebase.Value = value;

            if (setCanBeEmpty)
            {
                if (valuebase.Value != String.Empty)
                {
                    valuebase.Value += "|$";
                }
                else
                {
                    valuebase.Value = "$";
                }
            }

            if (setCanBeNull)
            {
                if (valuebase.Value != String.Empty)
                {
                    valuebase.Value += "|?";
                }
                else
                {
                    valuebase.Value = "?";
                }
            }
        }

        /// <summary>
        /// Returns value with each marker that valuebase has but value lacks, leaving valuebase
        /// unchanged. Example: valuebase "A|?" and value "B" give "B|?".
        /// </summary>
        public static String ReDecorateFromDefaultValue(ValueBase valuebase, String value)
        {
            if ((value.IndexOf("$") == -1) && (GetCanBeEmpty(valuebase)))
            {
                if (value == String.Empty)
                {
                    value = "$";
                }
                else
                {
                    value += "|$";
                }
            }

            if ((value.IndexOf("?") == -1) && (GetCanBeNull(valuebase)))
            {
                if (value == String.Empty)
                {
                    value = "?";
                }
                else
                {
                    value += "|?";
                }
            }

            return value;
        }
    }
}
