/*
 * Describes filter values and turns keyword text in them into current system values.
 * ValueCollection holds ValueBase items and names each one from its position when it is added.
 * ValueBase carries a value with its type, prefix, suffix, validator and filter actions, and
 * ValueFast keeps its value in a separate field through the virtual Value property.
 * udSysConstValidation tests a value against a fixed sequence of case-insensitive keyword
 * patterns, hands the first hit to predefinedSystemValues.valueOf with the caller's application
 * values, and converts between the keyword texts and udSystemDefinedTypes.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Cydemex.TalroZa.Utdata.Types;

namespace Cydemex.TalroZa.Utdata.Common
{
    /// <summary>
    /// Owns an ordered list of ValueBase items and names them as they are added.
    /// </summary>
    [Serializable]
    public class ValueCollection
    {
        /// <summary>
        /// Returned by reference from ValuesList, so callers that change that list change the
        /// collection itself.
        /// </summary>
        private List<ValueBase> m_FilterValueList = new List<ValueBase>();

        public ValueCollection()
        {

        }

        /// <summary>
        /// Returns the value list in the filters. Class ValueBase or its subclasses
        /// </summary>
        public List<ValueBase> ValuesList
        {
            get
            {
                return m_FilterValueList;
            }
            // Replaces the list outright. Names already given by Add are kept, and later Add calls
            // number from the new list's count.
            set
            {
                m_FilterValueList = value;
            }
        }

        /// <summary>
        /// Returns the Value member from each filter in a string list
        /// </summary>
        public List<String> ValuesListAsStrings
        {
            // Builds a fresh list on every read, one string per item in list order, through the
            // virtual Value, so a ValueFast contributes its own field. Editing the returned list
            // changes no item, and an empty collection yields an empty list.
            get
            {
                List<String> retValueList = new List<String>();

                for (int i = 0; i < m_FilterValueList.Count; i++)
                {
                    retValueList.Add(m_FilterValueList[i].Value);
                }

                return retValueList;
            }
        }

        /// <summary>
        /// Add a value
        /// </summary>
        public ValueBase Add(ValueBase AValueBase)
        {
            // The item is appended first so that the count already includes it: the first Add
            // names its item Default_1, the third Default_3. Any name the item had is overwritten,
            // and adding the same instance twice leaves it with the later number.
            m_FilterValueList.Add(AValueBase);
            AValueBase.Name = "Default_" + m_FilterValueList.Count;

            return AValueBase;
        }

    }


    /// <summary>
    /// A named filter value with type, prefix, suffix, validator and action list. Apart from the
    /// virtual Value and the two Allow getters, which consult ValueBaseEx, every member is plain
    /// storage.
    /// </summary>
    [Serializable]
    public class ValueBase
    {
        /// <summary>
        /// Public field and the only way to set what ApplicationValues returns; nothing in this
        /// class assigns it.
        /// </summary>
        public udCurrentCompanyUserValues m_AppValues = null;
        
        String mName = String.Empty;
        EnumValueType m_Type;
        udValuePrefix m_Prefix;
        udValueSuffix m_Suffix;
        String m_Value = String.Empty;
        String mFilterSource = String.Empty;
        /// <summary>
        /// Written by the AllowNullValue and AllowEmptyValue setters, whose getters do not read
        /// these two fields.
        /// </summary>
        Boolean mAllowNull = false;
        Boolean mAllowEmpty = false;
        /// <summary>
        /// Null until assigned; no constructor here creates a validator.
        /// </summary>
        ExpressionValidator mValidator = null;

        /// <summary>
        /// Null until assigned; nothing here creates the list, so readers of FilterActions must
        /// allow for null.
        /// </summary>
        List<FilterActionItem> mFilterActions = null;

        public ValueBase()
        {

        }

        public List<FilterActionItem> FilterActions
        {
            get { return mFilterActions; }
            set { mFilterActions = value; }
        }
        
        public ExpressionValidator Validator
        {
            get { return mValidator; }
            set { mValidator = value; }
        }

        /// <summary>
        /// Read-only and skipped by XmlSerializer; its value comes from the public m_AppValues
        /// field.
        /// </summary>
        [XmlIgnore]
        public udCurrentCompanyUserValues ApplicationValues
        {
            get { return m_AppValues; }
        }

        /// <summary>
        /// Denotes if the value can be set to null through calculation (trace)
        /// </summary>
        public Boolean AllowNullValue
        {
            // The getter asks ValueBaseEx.GetCanBeNull with this instance instead of returning
            // mAllowNull; the setter only stores the field.
            get { return ValueBaseEx.GetCanBeNull(this); }
            set { mAllowNull = value; }
        }

        /// <summary>
        /// Denotes if the value can be set to empty through calculation (trace)
        /// </summary>
        public Boolean AllowEmptyValue
        {
            // Same split as AllowNullValue: the getter asks ValueBaseEx.GetCanBeEmpty, and the
            // setter only stores mAllowEmpty.
            get { return ValueBaseEx.GetCanBeEmpty(this); }
            set { mAllowEmpty = value; }
        }

        public EnumValueType ValueType
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public udValuePrefix ValuePrefix
        {
            get { return m_Prefix; }
            set { m_Prefix = value; }
        }

        public udValueSuffix ValueSuffix
        {
            get { return m_Suffix; }
            set { m_Suffix = value; }
        }

        /// <summary>
        /// Returns the name, so anything that formats the item through ToString shows, for example,
        /// Default_1 after ValueCollection.Add.
        /// </summary>
        public override string ToString()
        {
            return mName;
        }

        /// <summary>
        /// ValueFast overrides this with its own field, so for those instances m_Value is neither
        /// read nor written through Value.
        /// </summary>
        public virtual String Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        public String Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public String FilterSource
        {
            get { return mFilterSource; }
            set { mFilterSource = value; }
        }

    }


    [Serializable]
    public class ValueFast : ValueBase
    {
        /// <summary>
        /// Holds the value for this subclass; the base m_Value stays at its empty default.
        /// </summary>
        String m_FastValue = String.Empty;

        /// <summary>
        /// Marks the instance as Fast, though the public ValueType setter can still change that
        /// later.
        /// </summary>
        public ValueFast()
            : base()
        {
            ValueType = EnumValueType.Fast;
        }

        /// <summary>
        /// A null AValue is stored as given, so Value then returns null rather than an empty
        /// string.
        /// </summary>
        public ValueFast(String AValue)
            : base()
        {
            ValueType = EnumValueType.Fast;
            m_FastValue = AValue;
        }

        public override String Value
        {
            get { return m_FastValue; }
            set { m_FastValue = value; }
        }
    }


    /// <summary>
    /// Maps keyword text in a value to system values and converts between keyword texts and
    /// udSystemDefinedTypes. Patterns use word boundaries and IgnoreCase, so 'FÖRSTA I ÅR' is found
    /// as well as 'Första i år'.
    /// </summary>
    [Serializable]
    public class udSysConstValidation
    {
        #region Regular expressions in execution order, properties represent one expression

        [NonSerialized]
        Regex mRegex_FirstDateOfCurrentYear = null;

        Regex Regex_FirstDateOfCurrentYear
        {
            get
            {
                // Built on first read and reused afterwards. The field is NonSerialized, so after
                // deserialization it is null again and the next read rebuilds it; every pattern
                // below follows this scheme.
                if (mRegex_FirstDateOfCurrentYear == null)
                {
                    // The \b on each side of every word means the words must be split by
                    // whitespace, any amount of it: 'Första   i år' matches, 'Förstai år' does
                    // not.
                    mRegex_FirstDateOfCurrentYear = new Regex(@"\bFörsta\b\s*\bi\b\s*\bår\b", RegexOptions.IgnoreCase);
                }
                return mRegex_FirstDateOfCurrentYear;
            }
        }


        [NonSerialized]
        Regex mRegex_LastDateOfCurrentYear = null;

        Regex Regex_LastDateOfCurrentYear
        {
            get
            {
                if (mRegex_LastDateOfCurrentYear == null)
                {
                    mRegex_LastDateOfCurrentYear = new Regex(@"\bSista\b\s*\bi\b\s*\bår\b", RegexOptions.IgnoreCase);
                }
                return mRegex_LastDateOfCurrentYear;
            }
        }

        [NonSerialized]
        Regex mRegex_CurrentDate = null;

        Regex Regex_CurrentDate
        {
            get
            {
                if (mRegex_CurrentDate == null)
                {
                    // Matches Idag as a whole word anywhere, so 'Idag+5' also matches; Validate
                    // handles the day offset itself.
                    mRegex_CurrentDate = new Regex(@"\bIdag\b", RegexOptions.IgnoreCase);
                }
                return mRegex_CurrentDate;
            }
        }

        [NonSerialized]
        Regex mRegex_FirstDateOfCurrentMonth = null;

        Regex Regex_FirstDateOfCurrentMonth
        {
            get
            {
                if (mRegex_FirstDateOfCurrentMonth == null)
                {
                    // Matches only when mån directly follows i, so 'Första i föreg mån' is left
                    // for the previous-month pattern checked after this one.
                    mRegex_FirstDateOfCurrentMonth = new Regex(@"\bFörsta\b\s*\bi\b\s*\bmån\b", RegexOptions.IgnoreCase);
                }
                return mRegex_FirstDateOfCurrentMonth;
            }
        }

        [NonSerialized]
        Regex mRegex_LastDateOfCurrentMonth = null;

        Regex Regex_LastDateOfCurrentMonth
        {
            get
            {
                if (mRegex_LastDateOfCurrentMonth == null)
                {
                    mRegex_LastDateOfCurrentMonth = new Regex(@"\bSista\b\s*\bi\b\s*\bmån\b", RegexOptions.IgnoreCase);
                }
                return mRegex_LastDateOfCurrentMonth;
            }
        }

        [NonSerialized]
        Regex mRegex_FirstDateOfMonthPreviousCurrentMonth = null;

        Regex Regex_FirstDateOfMonthPreviousCurrentMonth
        {
            get
            {
                if (mRegex_FirstDateOfMonthPreviousCurrentMonth == null)
                {
                    mRegex_FirstDateOfMonthPreviousCurrentMonth = new Regex(@"\bFörsta\b\s*\bi\b\s*\bföreg\b\s*\bmån\b", RegexOptions.IgnoreCase);
                }
                return mRegex_FirstDateOfMonthPreviousCurrentMonth;
            }
        }

        [NonSerialized]
        Regex mRegex_LastDateOfMonthPreviousCurrentMonth = null;

        Regex Regex_LastDateOfMonthPreviousCurrentMonth
        {
            get
            {
                if (mRegex_LastDateOfMonthPreviousCurrentMonth == null)
                {
                    mRegex_LastDateOfMonthPreviousCurrentMonth = new Regex(@"\bSista\b\s*\bi\b\s*\bföreg\b\s*\bmån\b", RegexOptions.IgnoreCase);
                }
                return mRegex_LastDateOfMonthPreviousCurrentMonth;
            }
        }

        [NonSerialized]
        Regex mRegex_CurrentTime = null;

        Regex Regex_CurrentTime
        {
            get
            {
                if (mRegex_CurrentTime == null)
                {
                    mRegex_CurrentTime = new Regex(@"\bKlockan\b", RegexOptions.IgnoreCase);
                }
                return mRegex_CurrentTime;
            }
        }

        [NonSerialized]
        Regex mRegex_CurrentYear = null;

        Regex Regex_CurrentYear
        {
            get
            {
                if (mRegex_CurrentYear == null)
                {
                    // Also matches inside 'Första i år' and 'Sista i år'. That is why Validate
                    // checks the year start and end patterns before this one.
                    mRegex_CurrentYear = new Regex(@"\bI\b\s*\bår\b", RegexOptions.IgnoreCase);
                }
                return mRegex_CurrentYear;
            }
        }

        [NonSerialized]
        Regex mRegex_APeriodFrom = null;

        Regex Regex_APeriodFrom
        {
            get
            {
                if (mRegex_APeriodFrom == null)
                {
                    mRegex_APeriodFrom = new Regex(@"\bAvräkningsperiod\b\s*\bfrån\b", RegexOptions.IgnoreCase);
                }
                return mRegex_APeriodFrom;
            }
        }

        [NonSerialized]
        Regex mRegex_APeriodTo = null;

        Regex Regex_APeriodTo
        {
            get
            {
                if (mRegex_APeriodTo == null)
                {
                    mRegex_APeriodTo = new Regex(@"\bAvräkningsperiod\b\s*\btill\b", RegexOptions.IgnoreCase);
                }
                return mRegex_APeriodTo;
            }
        }

        [NonSerialized]
        Regex mRegex_UPeriodFrom = null;

        Regex Regex_UPeriodFrom
        {
            get
            {
                if (mRegex_UPeriodFrom == null)
                {
                    mRegex_UPeriodFrom = new Regex(@"\bUtbetalningsperiod\b\s*\bfrån\b", RegexOptions.IgnoreCase);
                }
                return mRegex_UPeriodFrom;
            }
        }

        [NonSerialized]
        Regex mRegex_UPeriodTo = null;

        Regex Regex_UPeriodTo
        {
            get
            {
                if (mRegex_UPeriodTo == null)
                {
                    mRegex_UPeriodTo = new Regex(@"\bUtbetalningsperiod\b\s*\btill\b", RegexOptions.IgnoreCase);
                }
                return mRegex_UPeriodTo;
            }
        }

        [NonSerialized]
        Regex mRegex_UPeriodDag = null;

        Regex Regex_UPeriodDag
        {
            get
            {
                if (mRegex_UPeriodDag == null)
                {
                    // Needs a word break after Utbetalnings, so Utbetalningstyp and
                    // Utbetalningsgrupp are not caught here.
                    mRegex_UPeriodDag = new Regex(@"\bUtbetalnings\b\s*\bdatum\b", RegexOptions.IgnoreCase);
                }
                return mRegex_UPeriodDag;
            }
        }

        [NonSerialized]
        Regex mRegex_CurrentCompany = null;

        Regex Regex_CurrentCompany
        {
            get
            {
                if (mRegex_CurrentCompany == null)
                {
                    mRegex_CurrentCompany = new Regex(@"\bFöretagsnummer\b", RegexOptions.IgnoreCase);
                }
                return mRegex_CurrentCompany;
            }
        }

        [NonSerialized]
        Regex mRegex_UPeriod = null;

        Regex Regex_UPeriod
        {
            get
            {
                if (mRegex_UPeriod == null)
                {
                    // Whole-word Period only. Inside Avräkningsperiod or Utbetalningsperiod there
                    // is no word boundary before 'period', so those texts do not match.
                    mRegex_UPeriod = new Regex(@"\bPeriod\b", RegexOptions.IgnoreCase);
                }
                return mRegex_UPeriod;
            }
        }

        [NonSerialized]
        Regex mRegex_UTyp = null;

        Regex Regex_UTyp
        {
            get
            {
                if (mRegex_UTyp == null)
                {
                    mRegex_UTyp = new Regex(@"\bUtbetalningstyp\b", RegexOptions.IgnoreCase);
                }
                return mRegex_UTyp;
            }
        }

        [NonSerialized]
        Regex mRegex_UGrp = null;

        Regex Regex_UGrp
        {
            get
            {
                if (mRegex_UGrp == null)
                {
                    mRegex_UGrp = new Regex(@"\bUtbetalningsgrupp\b", RegexOptions.IgnoreCase);
                }
                return mRegex_UGrp;
            }
        }

        [NonSerialized]
        Regex mRegex_UserID = null;

        Regex Regex_UserID
        {
            get
            {
                if (mRegex_UserID == null)
                {
                    mRegex_UserID = new Regex(@"\bAnvändarId\b", RegexOptions.IgnoreCase);
                }
                return mRegex_UserID;
            }
        }

        [NonSerialized]
        Regex mRegex_RegNrPerson = null;

        Regex Regex_RegNrPerson
        {
            get
            {
                if (mRegex_RegNrPerson == null)
                {
                    // The four RegisterNummer patterns share their first word; only the second
                    // word (person, löneart, kontering, kalendarie) tells them apart.
                    mRegex_RegNrPerson = new Regex(@"\bRegisterNummer\b\s*\bperson\b", RegexOptions.IgnoreCase);
                }
                return mRegex_RegNrPerson;
            }
        }

        [NonSerialized]
        Regex mRegex_RegNrLoneArt = null;

        Regex Regex_RegNrLoneArt
        {
            get
            {
                if (mRegex_RegNrLoneArt == null)
                {
                    mRegex_RegNrLoneArt = new Regex(@"\bRegisterNummer\b\s*\blöneart\b", RegexOptions.IgnoreCase);
                }
                return mRegex_RegNrLoneArt;
            }
        }

        [NonSerialized]
        Regex mRegex_RegNrKontering = null;

        Regex Regex_RegNrKontering
        {
            get
            {
                if (mRegex_RegNrKontering == null)
                {
                    mRegex_RegNrKontering = new Regex(@"\bRegisterNummer\b\s*\bkontering\b", RegexOptions.IgnoreCase);
                }
                return mRegex_RegNrKontering;
            }
        }

        [NonSerialized]
        Regex mRegex_RegNrKalendarie = null;

        Regex Regex_RegNrKalendarie
        {
            get
            {
                if (mRegex_RegNrKalendarie == null)
                {
                    mRegex_RegNrKalendarie = new Regex(@"\bRegisterNummer\b\s*\bkalendarie\b", RegexOptions.IgnoreCase);
                }
                return mRegex_RegNrKalendarie;
            }
        }

        [NonSerialized]
        Regex mRegex_SessionsId = null;

        Regex Regex_SessionsId
        {
            get
            {
                if (mRegex_SessionsId == null)
                {
                    mRegex_SessionsId = new Regex(@"\bSessionsId\b", RegexOptions.IgnoreCase);
                }
                return mRegex_SessionsId;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Translate a system defined constant in the value to its current value
        /// </summary>
        public String Validate(String value, udCurrentCompanyUserValues AppValues)
        {
            // Patterns are tried in the order below and the first match wins, returning
            // predefinedSystemValues.valueOf for its type. Order matters where one text contains
            // another, as 'Första i år' contains 'i år'. A match anywhere is enough, so any
            // surrounding text is dropped. Text with no keyword comes back unchanged. value must
            // not be null, since Regex.IsMatch throws ArgumentNullException on null.
            if (Regex_FirstDateOfCurrentYear.IsMatch(value))
            {
                return predefinedSystemValues.valueOf(udSystemDefinedTypes.UDS_FYYYY, AppValues);
            }
            else if (Regex_LastDateOfCurrentYear.IsMatch(value))
            {
                return predefinedSystemValues.valueOf(udSystemDefinedTypes.UDS_LYYYY, AppValues);
            }
            else if (Regex_CurrentDate.IsMatch(value))
            {
                // Needs a plus or minus sign somewhere and more than five characters. The |
                // evaluates both Contains calls, and && then applies the length test to their
                // combined result.
                if (value.Contains("+") | value.Contains("-") && value.Length > 5)
                {
                    // The sign must sit at index 4, right after a leading four-letter keyword.
                    // 'Idag+3' qualifies; 'Idag +3' (space at index 4) and ' Idag+3' do not, and
                    // they fall through to the plain date.
                    if (value[4] == '+' || value[4] == '-')
                    {
                        int offset = 0;
                        // Parses from the sign to the end, so 'Idag-12' gives -12. A trailing
                        // non-digit, as in 'Idag+3d', fails the parse and falls back to the plain
                        // date.
                        if (int.TryParse(value.Substring(4), out offset))
                        {
                            DateTime datum = DateTime.Now;

                            // Adds the offset to the local date and time now and formats the
                            // result with the current culture's short date pattern, without going
                            // through predefinedSystemValues.
                            return datum.AddDays(offset).ToShortDateString();
                        }
                    }
                }

                // Reached for plain Idag and for any offset text that failed the checks above.
                return predefinedSystemValues.valueOf(udSystemDefinedTypes.UDS_DATE, AppValues);
            }
            else if (Regex_FirstDateOfCurrentMonth.IsMatch(value))
            {
                return predefinedSystemValues.valueOf(udSystemDefinedTypes.UDS_FORCALMONTH, AppValues);
            }
            else if (Regex_LastDateOfCurrentMonth.IsMatch(value))
            {
                return predefinedSystemValues.valueOf(udSystemDefinedTypes.UDS_LORCALMONTH, AppValues);
            }
            else if (Regex_FirstDateOfMonthPreviousCurrentMonth.IsMatch(value))
            {
                return predefinedSystemValues.valueOf(udSystemDefinedTypes.UDS_FORPREVCALMONTH, AppValues);
            }
            else if (Regex_LastDateOfMonthPreviousCurrentMonth.IsMatch(value))
            {
                return predefinedSystemValues.valueOf(udSystemDefinedTypes.UDS_LORPREVCALMONTH, AppValues);
            }
            else if (Regex_CurrentTime.IsMatch(value))
            {
                return predefinedSystemValues.valueOf(udSystemDefinedTypes.UDS_TIME, AppValues);
            }
            else if (Regex_CurrentYear.IsMatch(value))
            {
                return predefinedSystemValues.valueOf(udSystemDefinedTypes.UDS_FORCALYEAR, AppValues);
            }
            else if (Regex_APeriodFrom.IsMatch(value))
            {
                return predefinedSystemValues.valueOf(udSystemDefinedTypes.UDS_FROMCALPERIOD, AppValues);
            }
            else if (Regex_APeriodTo.IsMatch(value))
            {
                return predefinedSystemValues.valueOf(udSystemDefinedTypes.UDS_TOCALPERIOD, AppValues);
            }
            else if (Regex_UPeriodFrom.IsMatch(value))
            {
                return predefinedSystemValues.valueOf(udSystemDefinedTypes.UDS_FROMPAYPERIOD, AppValues);
            }
            else if (Regex_UPeriodTo.IsMatch(value))
            {
                return predefinedSystemValues.valueOf(udSystemDefinedTypes.UDS_TOPAYPERIOD, AppValues);
            }
            else if (Regex_UPeriodDag.IsMatch(value))
            {
                return predefinedSystemValues.valueOf(udSystemDefinedTypes.UDS_PAYYDAY, AppValues);
            }
            else if (Regex_CurrentCompany.IsMatch(value))
            {
                return predefinedSystemValues.valueOf(udSystemDefinedTypes.UDS_COMPANY, AppValues);
            }
            else if (Regex_UPeriod.IsMatch(value))
            {
                return predefinedSystemValues.valueOf(udSystemDefinedTypes.UDS_PAYPERIOD, AppValues);
            }
            else if (Regex_UTyp.IsMatch(value))
            {
                return predefinedSystemValues.valueOf(udSystemDefinedTypes.UDS_PAYTYPE, AppValues);
            }
            else if (Regex_UGrp.IsMatch(value))
            {
                return predefinedSystemValues.valueOf(udSystemDefinedTypes.UDS_PAYGROUP, AppValues);
            }
            else if (Regex_UserID.IsMatch(value))
            {
                return predefinedSystemValues.valueOf(udSystemDefinedTypes.UDS_USER, AppValues);
            }
            else if (Regex_RegNrPerson.IsMatch(value))
            {
                return predefinedSystemValues.valueOf(udSystemDefinedTypes.UDS_REGPERSON, AppValues);
            }
            else if (Regex_RegNrLoneArt.IsMatch(value))
            {
                return predefinedSystemValues.valueOf(udSystemDefinedTypes.UDS_REGWAGETYPE, AppValues);
            }
            else if (Regex_RegNrKontering.IsMatch(value))
            {
                return predefinedSystemValues.valueOf(udSystemDefinedTypes.UDS_REGDIST, AppValues);
            }
            else if (Regex_RegNrKalendarie.IsMatch(value))
            {
                return predefinedSystemValues.valueOf(udSystemDefinedTypes.UDS_REGCAL, AppValues);
            }
            else if (Regex_SessionsId.IsMatch(value))
            {
                return predefinedSystemValues.valueOf(udSystemDefinedTypes.UDS_SESSIONID, AppValues);
            }
            else
                return value;
        }

        /// <summary>
        /// Exact, case-sensitive comparison against the same keyword texts, unlike the
        /// case-insensitive patterns in Validate. 'idag', 'Idag+3', null and any unknown text all
        /// give UDS_UNDEFINED.
        /// </summary>
        public static udSystemDefinedTypes StringToSystemDefinedType(String systype)
        {
            if (systype == "Första i år")
                return udSystemDefinedTypes.UDS_FYYYY;

            else if (systype == "Sista i år")
                return udSystemDefinedTypes.UDS_LYYYY;

            else if (systype == "Första i mån")
                return udSystemDefinedTypes.UDS_FORCALMONTH;

            else if (systype == "Sista i mån")
                return udSystemDefinedTypes.UDS_LORCALMONTH;

            else if (systype == "Första i föreg mån")
                return udSystemDefinedTypes.UDS_FORPREVCALMONTH;

            else if (systype == "Sista i föreg mån")
                return udSystemDefinedTypes.UDS_LORPREVCALMONTH;

            else if (systype == "Idag")
                return udSystemDefinedTypes.UDS_DATE;

            else if (systype == "Klockan")
                return udSystemDefinedTypes.UDS_TIME;

            else if (systype == "I år")
                return udSystemDefinedTypes.UDS_FORCALYEAR;

            else if (systype == "Avräkningsperiod från")
                return udSystemDefinedTypes.UDS_FROMCALPERIOD;

            else if (systype == "Avräkningsperiod till")
                return udSystemDefinedTypes.UDS_TOCALPERIOD;

            else if (systype == "Utbetalningsperiod från")
                return udSystemDefinedTypes.UDS_FROMPAYPERIOD;

            else if (systype == "Utbetalningsperiod till")
                return udSystemDefinedTypes.UDS_TOPAYPERIOD;

            else if (systype == "Utbetalnings datum")
                return udSystemDefinedTypes.UDS_PAYYDAY;

            else if (systype == "Företagsnummer")
                return udSystemDefinedTypes.UDS_COMPANY;

            else if (systype == "Utbetalningstyp")
                return udSystemDefinedTypes.UDS_PAYTYPE;

            else if (systype == "Utbetalningsgrupp")
                return udSystemDefinedTypes.UDS_PAYGROUP;

            else if (systype == "Period")
                return udSystemDefinedTypes.UDS_PAYPERIOD;

            else if (systype == "AnvändarId")
                return udSystemDefinedTypes.UDS_USER;

            else if (systype == "RegisterNummer person")
                return udSystemDefinedTypes.UDS_REGPERSON;

            else if (systype == "RegisterNummer löneart")
                return udSystemDefinedTypes.UDS_REGWAGETYPE;

            else if (systype == "RegisterNummer kontering")
                return udSystemDefinedTypes.UDS_REGDIST;

            else if (systype == "RegisterNummer kalendarie")
                return udSystemDefinedTypes.UDS_REGCAL;

            else if (systype == "SessionsId")
                return udSystemDefinedTypes.UDS_SESSIONID;

            else
                return udSystemDefinedTypes.UDS_UNDEFINED;
        }

        /// <summary>
        /// Names only the date types. UDS_NOVALUE gets '-- Inget värde --' when noValueSupport is
        /// true and an empty string otherwise, and every other type, UDS_TIME included, gets an
        /// empty string.
        /// </summary>
        public static String SystemDateDefinedTypeToString(udSystemDefinedTypes sdt, Boolean noValueSupport)
        {
            switch (sdt)
            {
                case udSystemDefinedTypes.UDS_FYYYY:
                    return "Första i år";
                case udSystemDefinedTypes.UDS_LYYYY:
                    return "Sista i år";
                case udSystemDefinedTypes.UDS_FORCALMONTH:
                    return "Första i mån";
                case udSystemDefinedTypes.UDS_LORCALMONTH:
                    return "Sista i mån";
                case udSystemDefinedTypes.UDS_FORPREVCALMONTH:
                    return "Första i föreg mån";
                case udSystemDefinedTypes.UDS_LORPREVCALMONTH:
                    return "Sista i föreg mån";
                case udSystemDefinedTypes.UDS_DATE:
                    return "Idag";
                case udSystemDefinedTypes.UDS_NOVALUE:
                    return (noValueSupport ? "-- Inget värde --" : String.Empty);
                default:
                    return String.Empty;
            }
        }

        public static String SystemDefinedTypeToString(udSystemDefinedTypes sdt, Boolean noValueSupport)
        {
            // An empty result from the date lookup means 'not a date type' and sends the lookup on
            // to the switch below. UDS_NOVALUE without noValueSupport also lands there and ends as
            // an empty string through default.
            if (SystemDateDefinedTypeToString(sdt, noValueSupport) != String.Empty)
                return SystemDateDefinedTypeToString(sdt, noValueSupport);

            // Each text here, like each date text above, is the one StringToSystemDefinedType maps
            // back to the same type, so the two methods round-trip. The no-value text has no
            // reverse entry and maps back to UDS_UNDEFINED.
            switch (sdt)
            {
                case udSystemDefinedTypes.UDS_FORCALYEAR:
                    return "I år";

                case udSystemDefinedTypes.UDS_FROMCALPERIOD:
                    return "Avräkningsperiod från";

                case udSystemDefinedTypes.UDS_TOCALPERIOD:
                    return "Avräkningsperiod till";

                case udSystemDefinedTypes.UDS_FROMPAYPERIOD:
                    return "Utbetalningsperiod från";

                case udSystemDefinedTypes.UDS_TOPAYPERIOD:
                    return "Utbetalningsperiod till";

                case udSystemDefinedTypes.UDS_PAYYDAY:
                    return "Utbetalnings datum";

                case udSystemDefinedTypes.UDS_TIME:
                    return "Klockan";
                
                case udSystemDefinedTypes.UDS_COMPANY:
                    return "Företagsnummer";
                
                case udSystemDefinedTypes.UDS_PAYTYPE:
                    return "Utbetalningstyp";
                
                case udSystemDefinedTypes.UDS_PAYGROUP:
                    return "Utbetalningsgrupp";
                
                case udSystemDefinedTypes.UDS_PAYPERIOD:
                    return "Period";
                
                case udSystemDefinedTypes.UDS_USER:
                    return "AnvändarId";
                
                case udSystemDefinedTypes.UDS_REGPERSON:
                    return "RegisterNummer person";
                
                case udSystemDefinedTypes.UDS_REGWAGETYPE:
                    return "RegisterNummer löneart";
                
                case udSystemDefinedTypes.UDS_REGDIST:
                    return "RegisterNummer kontering";
                
                case udSystemDefinedTypes.UDS_REGCAL:
                    return "RegisterNummer kalendarie";
                
                case udSystemDefinedTypes.UDS_SESSIONID:
                    return "SessionsId";

                // UDS_UNDEFINED and any other type without a text end here as an empty string.
                default:
                    return String.Empty;
            }
        }

        #endregion
    }
 
}
