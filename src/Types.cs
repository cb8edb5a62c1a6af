/*
 * Declares the enums and the value holder shared by the filter, value and SQL code. Several enums
 * give one number two names by assigning one member to another, so a value read from a number
 * matches either name. Enum.ToString on such a shared value may return either name, so code
 * compares values, not names. udCurrentCompanyUserValues carries the company and user selections
 * that system keywords resolve against, and the serialization tests expect it to travel inside a
 * value's m_AppValues. Most members are numbered implicitly, so their order is their numbering.
 */
using System;

namespace Cydemex.TalroZa.Utdata.Types
{
    /// <summary>
    /// The filter classes set the short names and FilterBase reads the fft names, so the pairs
    /// that stand for one filter share a value. The eight short names are distinct.
    /// </summary>
    public enum EnumFilterType
    {
        fftFilter = 0,
        fftFilterTextBox = 1,
        fftFilterComboBoxIntervall = 2,
        fftFilterDatePickerIntervall = 3,
        fftFilterListBox = 4,
        fftFunction = 5,
        fftLabel = 6,
        fftSortedSelectionList = 7,
        /// <summary>
        /// Each short name for a filter that has an fft counterpart reuses that value; for example,
        /// TextBox is 1, the same as fftFilterTextBox.
        /// </summary>
        TextBox = fftFilterTextBox,
        ComboBoxIntervall = fftFilterComboBoxIntervall,
        DatePickerIntervall = fftFilterDatePickerIntervall,
        CheckBoxList = fftFilterListBox,
        /// <summary>
        /// Short names with no fft counterpart start at 8, one past fftSortedSelectionList, so no
        /// two filter kinds share a number.
        /// </summary>
        TextBoxIntervall = 8,
        ComboBox = 9,
        DatePicker = 10,
        CheckBox = 11
    }

    /// <summary>
    /// Fast values carry the "$"/"?" markers that ValueBaseEx reads for fvgValue, and ValueSystem
    /// sets System where the date interval reads SystemDefinedValue.
    /// </summary>
    public enum EnumValueType
    {
        fvgValue = 0,
        fvgValues = 1,
        System = 2,
        Data = 3,
        Filter = 4,
        /// <summary>
        /// Fast and fvgValue are both 0, which is also the default of an unset field of this type.
        /// </summary>
        Fast = fvgValue,
        SystemDefinedValue = System
    }

    /// <summary>
    /// udSysConstValidation names the keywords with the UDS_ names and predefinedSystemValues
    /// resolves the Swedish names, so each UDS_ name shares the value of its Swedish name.
    /// </summary>
    public enum udSystemDefinedTypes
    {
        /// <summary>
        /// FilterGroup is 0 and each following member is one more than the last: UDS_UNDEFINED is
        /// 1, Datum_År_Första 2 and Kombinerat 26. Inserting or moving a member here renumbers all
        /// later ones and, through the aliases below, their UDS_ names too.
        /// </summary>
        FilterGroup = 0,
        /// <summary>
        /// UDS_UNDEFINED is the one UDS_ name with no Swedish counterpart, and FilterGroup has no
        /// UDS_ name.
        /// </summary>
        UDS_UNDEFINED,
        Datum_År_Första,
        Datum_År_Sista,
        Datum_Aktuellt,
        Datum_Månad_Aktuell_Första,
        Datum_Månad_Aktuell_Sista,
        Datum_Månad_Föregående_Första,
        Datum_Månad_Föregående_Sista,
        Datum_Klockslag_Aktuellt,
        Datum_År_Aktuell,
        AvrPeriodSelFr_1,
        AvrPeriodSelTo_1,
        LonperiodFr_1,
        LonperiodTo_1,
        PayDateSelect_1,
        FöreatgIdSelected,
        UtbetTyp,
        UtbetGrp,
        PeriodSel_1,
        AnvändareIdSelected,
        PersonalSelected,
        LonartSelected,
        KtroredtgSelected,
        KalkidSelected,
        GuidNyTemp,
        Kombinerat,
        /// <summary>
        /// Each alias takes its value from its Swedish member; for example, UDS_COMPANY equals
        /// FöreatgIdSelected, which is 16, and the serialization test resolves it to the CompanyId
        /// held in the value's m_AppValues.
        /// </summary>
        UDS_FYYYY = Datum_År_Första,
        UDS_LYYYY = Datum_År_Sista,
        UDS_DATE = Datum_Aktuellt,
        UDS_FORCALMONTH = Datum_Månad_Aktuell_Första,
        UDS_LORCALMONTH = Datum_Månad_Aktuell_Sista,
        UDS_FORPREVCALMONTH = Datum_Månad_Föregående_Första,
        UDS_LORPREVCALMONTH = Datum_Månad_Föregående_Sista,
        UDS_TIME = Datum_Klockslag_Aktuellt,
        UDS_FORCALYEAR = Datum_År_Aktuell,
        UDS_FROMCALPERIOD = AvrPeriodSelFr_1,
        UDS_TOCALPERIOD = AvrPeriodSelTo_1,
        UDS_FROMPAYPERIOD = LonperiodFr_1,
        UDS_TOPAYPERIOD = LonperiodTo_1,
        UDS_PAYYDAY = PayDateSelect_1,
        UDS_COMPANY = FöreatgIdSelected,
        UDS_PAYTYPE = UtbetTyp,
        UDS_PAYGROUP = UtbetGrp,
        UDS_PAYPERIOD = PeriodSel_1,
        UDS_USER = AnvändareIdSelected,
        UDS_REGPERSON = PersonalSelected,
        UDS_REGWAGETYPE = LonartSelected,
        UDS_REGDIST = KtroredtgSelected,
        UDS_REGCAL = KalkidSelected,
        UDS_SESSIONID = GuidNyTemp,
        UDS_NOVALUE = Kombinerat
    }

    /// <summary>
    /// The commands that CommonData.getTSQL builds a T-SQL text for.
    /// </summary>
    public enum udTransactSQLCommands
    {
        /// <summary>
        /// Members are numbered implicitly from 0. ReportingTests walks every member through
        /// Enum.GetValues and expects a non-empty text for each, so a new command needs its text in
        /// CommonData.getTSQL as well.
        /// </summary>
        GetUtberedningsGrupper,
        InsertFormatSQL,
        UpdateFormatSQL,
        UpdateFormatSQL38,
        GetBaAndFtg212,
        GetFieldTypeSQL,
        GetFieldIsNullable,
        GetExpReceiverSQL,
        TesteCriteria,
        TestePeriod,
        DeleteDelTablesSQL2,
        GetNonPublishedInstallationsSQL,
        GetFormatFrom_LOP_NR_DATADEFINITION,
        GetOtherFormatForOwnAndPublicRapport,
        DeleteDataDefFromUD_INSTALLNING,
        DeleteFormatFromUD_RAPPORTBIBLIOTEK,
        DeleteFormatFromUD_RAPPORTGRUPP_FORMAT,
        DeleteUDFormatFromUD_FORMAT,
        DeleteDataDefFromUD_DATADEFINITION,
        GetDistributionFromUD_INSTALLNING,
        GetSQLTables,
        GetSQLTablesAndColumns,
        GetOneSQLTable,
        getStandardDataDefinition,
        GetOneComposit,
        GetModules,
        GetFtgsByLogin,
        GetFtgsByLogin2,
        GetSQLForeignKeys,
        GetSQLTablesByName,
        GetSQLPrimaryKeys,
        GetSQLColumns,
        InsertUD_DATADEFINITION,
        GetStandardSQLRapportDefinitions,
        GetStandardSQLRapportDefinitionsInfo,
        GetAllUD_RapportDefinitions,
        GetNexLopNr_UD_DATADEFINITION,
        UpdateUD_DATADEFINITION,
        pGetUD_INSTALLNING,
        pGetTXML_CRITERION4785,
        pGetNexLopNr_UD_INSTALLNING,
        pInsertUD_INSTALLNING,
        pInsertUD_INSTALLNING5325,
        pUpdateUD_INSTALLNING,
        pUpdateUD_INSTALLNING2,
        pGetUD_INSTALLNING3,
        pGetBA_ANV,
        pGetNexLopNr_UD_INSTALLNING4605,
        pInsertUD_INSTALLNING4605,
        pDelUD_INSTALLNING4605,
        pActivateUD_INSTALLNING4865,
        pDeleteColumnUD_INSTALLNING4865,
        pGetExistsNonPubl,
        getLonerelKol,
        DeleteAllInstallnings,
        pDelete2TablesInUD_INSTALLNING,
        pGetMAXLOP_NR_INSTALLNING,
        GetFormat,
        GetFormat4275,
        UpdateInstallningUD_DISTRIBUTION_KALLA
    }

    /// <summary>
    /// udfstData is an alias of FilteSourceDataType, both 1; the serialization test expects a
    /// udFilterSourceData to report udfstData after a round trip.
    /// </summary>
    public enum udFilterSourceType
    {
        FilteSourceUser = 0,
        FilteSourceDataType = 1,
        udfstData = FilteSourceDataType
    }

    /// <summary>
    /// FilterActionTests expects only faoFilter, paired with gaShow or gaHide, to count as changing
    /// another filter's visibility; faoGroup and gaDoNothing do not.
    /// </summary>
    public enum FilterActionObjects
    {
        faoGroup = 0,
        faoFilter = 1
    }

    public enum GroupAction
    {
        gaDoNothing = 0,
        gaShow = 1,
        gaHide = 2
    }

    public enum ExpressionType
    {
        Default = 0,
        Regular = 1
    }

    /// <summary>
    /// asc is 0, the default of an unset field, so an item whose direction was never set reads as
    /// asc.
    /// </summary>
    public enum SortDirection
    {
        asc = 0,
        desc = 1
    }

    public enum udSortType
    {
        None = 0
    }

    public enum udValuePrefix
    {
        None = 0
    }

    public enum udValueSuffix
    {
        None = 0
    }

    public enum SyncronizeState
    {
        None = 0
    }

    public enum EnumInputMaskType
    {
        None = 0
    }

    /// <summary>
    /// Has no members, so the only value code can name is default(DbParameterColumnTypes), which is
    /// 0; ReportingTests passes exactly that.
    /// </summary>
    public enum DbParameterColumnTypes
    {
    }

    /// <summary>
    /// The current company's and user's selections that predefinedSystemValues.valueOf resolves
    /// the system constants from. Written by the XML serializer through ValueBase.m_AppValues.
    /// </summary>
    [Serializable]
    public class udCurrentCompanyUserValues
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; a fresh instance holds 0 in
        /// every int and null in every string.
        /// </summary>
        public udCurrentCompanyUserValues()
        {
        }

        public int UserId { get; set; }
        /// <summary>
        /// The serialization test sets this to 42 and expects a UDS_COMPANY value to read back as
        /// the text "42".
        /// </summary>
        public int CompanyId { get; set; }
        public int Reg_Nr_Kal { get; set; }
        public int Reg_Nr_Kontering { get; set; }
        public int Reg_Nr_Loneart { get; set; }
        public int Reg_Nr_Person { get; set; }
        public int UtbTyp { get; set; }
        public int UtbGrp { get; set; }
        public string Period_AvrDatum_Fran { get; set; }
        public string Period_AvrDatum_Till { get; set; }
        public string Period_PeriodDatum_Fran { get; set; }
        public string Period_PeriodDatum_Till { get; set; }
        public string Period_UtbetalningsDatum { get; set; }
        public string Period { get; set; }
    }
}
