/*
 * Holds the shared state of a filter definition and the values it currently returns, and supplies
 * copying and comparison for all filter kinds. FilterBase keeps its selected values in a
 * FilterReturnValue that starts empty, so reads of ReturnValue and Values rebuild it from the
 * DefaultValues collection until a non-empty list is in place. Assigning a different set of
 * strings to Values sets TriggerFilterActions. Clone and IsEqual both go through SerializeObject,
 * a BinaryFormatter round trip encoded as Base64, so every object reachable from a filter must be
 * marked serializable. FilterBaseComponent pairs a filter with an integer index.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Cydemex.TalroZa.Server.Common;
using Cydemex.TalroZa.Utdata.Types;

namespace Cydemex.TalroZa.Utdata.Common
{
    /// <summary>
    /// Base of the filter kinds. Subclasses set m_filter_typ and m_type in their constructors. The
    /// XmlInclude list lets XmlSerializer write and read the derived filter, value and source types
    /// through a FilterBase reference.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(ValueFilter))]
    [XmlInclude(typeof(FilterReturnValue))]
    [XmlInclude(typeof(FilterActionItem))]
    [XmlInclude(typeof(FilterCheckBox))]
    [XmlInclude(typeof(FilterTextBoxIntervall))]
    [XmlInclude(typeof(FilterComboBox))]
    [XmlInclude(typeof(FilterComboBoxIntervall))]
    [XmlInclude(typeof(FilterDatePickerIntervall))]
    [XmlInclude(typeof(FilterDatePicker))]
    [XmlInclude(typeof(FilterTextBox))]
    [XmlInclude(typeof(ValueCollection))]
    [XmlInclude(typeof(ValueBase))]
    [XmlInclude(typeof(ValueFast))]
    [XmlInclude(typeof(ValueSystem))]
    [XmlInclude(typeof(ValueFilter))]
    [XmlInclude(typeof(ValueData))]
    [XmlInclude(typeof(ValueFunction))]
    [XmlInclude(typeof(FilterListItem))]
    [XmlInclude(typeof(udFilterSourceBase))]
    [XmlInclude(typeof(udFilterSourceUser))]
    [XmlInclude(typeof(udFilterSourceData))]
    [XmlInclude(typeof(udFilterSource))]
    public class FilterBase
    {
        private bool i_bLock = false;
        private bool i_bRefresh = false;
        private bool i_bFrequent = false;
        private bool i_bNoValueSupport = false;

        private bool i_bAllowNullValue = false;

        /// <summary>
        /// Stays -1 until a display position is assigned, so in a sort by display index unassigned
        /// filters come before filters with non-negative positions.
        /// </summary>
        private int i_iDisplayIndex = -1;
        private String i_sTextLabel = string.Empty;
        private udFilterSourceBase i_udfsSource = null;

        private SyncronizeState i_eSyncronizeState;

        /// <summary>
        /// Starts with an empty list, so the first read of ReturnValue or Values fills it from the
        /// default values.
        /// </summary>
        private FilterReturnValue i_frv = new FilterReturnValue();

        // Mask support for textboxes
        private EnumInputMaskType i_eimtMaskType;

        private bool i_bEmptyReturnAll = false;
        private bool i_bInternalLock = false;
        private bool i_bTriggerFilterActions = false;

        //Systemdata
        List<String> i_lsFieldInfo = new List<string>();
        /// <summary>
        /// Each subclass constructor overwrites this; a plain FilterBase reports fftFilterTextBox.
        /// FilterTyp exposes it read-only, and IsVariabel, ReturnValue and TemplateFilter.Find
        /// branch on it.
        /// </summary>
        protected EnumFilterType m_filter_typ = EnumFilterType.fftFilterTextBox;
        protected EnumFilterType m_filter_typ_ext = EnumFilterType.fftFilterTextBox;
        protected udSystemDefinedTypes m_systemDefinedType = udSystemDefinedTypes.FilterGroup;
        /// <summary>
        /// Subclass constructors store their runtime type here; a plain FilterBase leaves it null.
        /// </summary>
        protected Type m_type;

        #region boolean interper
        /// <summary>
        /// Gives true only for a hidden filter whose type is one of the listed kinds; a visible
        /// filter always gives false.
        /// </summary>
        public bool IsVariabel()
        {
            if ((!this.Visible) && ((this.FilterTyp == EnumFilterType.fftFilterTextBox) || (this.FilterTyp == EnumFilterType.fftFilterComboBoxIntervall) || (this.FilterTyp == EnumFilterType.fftFilterDatePickerIntervall) || (this.FilterTyp == EnumFilterType.fftFilter) || (this.FilterTyp == EnumFilterType.fftFilterTextBox) || (this.FilterTyp == EnumFilterType.fftFunction)))
                return true;

            return false;
        }
        #endregion
        #region properties

        /// <summary>
        /// This property is set true when value is not supported on filter.
        /// </summary>
        public bool NoValueSupport
        {
            get { return i_bNoValueSupport; }
            set { i_bNoValueSupport = value; }
        }

        /// <summary>
        /// Visual display index
        /// </summary>
        public int DisplayIndex
        {
            get { return i_iDisplayIndex; }
            set { i_iDisplayIndex = value; }
        }


        public SyncronizeState SyncronizeState
        {
            get { return i_eSyncronizeState; }
            set { i_eSyncronizeState = value; }
        }

        /// <summary>
        /// Left out of XML output, so a filter read back from XML starts with this flag false.
        /// </summary>
        [XmlIgnore]
        public bool _InternalLock
        {
            get { return i_bInternalLock; }
            set { i_bInternalLock = value; }
        }

        public udFilterSourceBase FilterSource
        {
            get { return i_udfsSource; }
            set { i_udfsSource = value; }
        }
        #endregion

        #region variables
        private bool i_bActive = true;
        private int i_iGroupIndex = -1;
        private bool i_bVisible = true;
        private bool i_bEnabled = true;

        private String i_sUniqueId = string.Empty;
        private ValueCollection i_vcDefaultValues = new ValueCollection();
        #endregion

        public FilterBase()
        {
        }

        /// <summary>
        /// Makes a deep copy by serializing this filter, including subclass fields, source and
        /// default values, and reading it back; the copy has the same runtime type as the original.
        /// </summary>
        public virtual FilterBase Clone()
        {
            return (FilterBase)FilterBase.DeserializeObject(FilterBase.SerializeObject(this));
        }

        /// <summary>
        /// Two filters count as equal only when their serialized forms match character for
        /// character. Every serialized field therefore takes part, including TriggerFilterActions,
        /// the lock flags and the runtime subclass.
        /// </summary>
        public virtual bool IsEqual(FilterBase fb)
        {
            return (FilterBase.SerializeObject(this) == FilterBase.SerializeObject(fb));
        }

        /// <summary>
        /// Writes value with BinaryFormatter into a memory stream and returns the bytes as Base64
        /// text, which DeserializeObject turns back into an object.
        /// </summary>
        public static string SerializeObject(object value)
        {
            IFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, value);

            string ret = Convert.ToBase64String(stream.ToArray());
            stream.Close();
            return ret;
        }

        /// <summary>
        /// Expects Base64 text from SerializeObject; text that is not valid Base64 makes
        /// Convert.FromBase64String throw a FormatException.
        /// </summary>
        public static object DeserializeObject(string value)
        {
            byte[] buffer = Convert.FromBase64String(value);
            IFormatter formatter = new BinaryFormatter();
            object returnObject = formatter.Deserialize(new MemoryStream(buffer));
            return returnObject;
        }

        /// <summary>
        /// The filter allows null when any of its default values does, even if its own flag is
        /// false. Setting false therefore has no effect while such a default exists.
        /// </summary>
        public bool AllowNullValue
        {
            get
            {
                if (this.DefaultValues != null && (this.DefaultValues.ValuesList != null && (this.DefaultValues.ValuesList.Count > 0)))
                {
                    foreach (ValueBase valueBase in this.DefaultValues.ValuesList)
                    {
                        if (valueBase.AllowNullValue)
                            return true;
                    }
                }

                return this.i_bAllowNullValue;
            }
            set { i_bAllowNullValue = value; }
        }

        /// <summary>
        /// Base filters always count as valid. Subclasses can override this with their own check
        /// and give the matching message in IsValidAsText.
        /// </summary>
        public virtual bool IsValid()
        {
            return true;
        }

        public virtual string IsValidAsText()
        {
            return string.Empty;
        }

        public bool EmptyReturnAll
        {
            get { return i_bEmptyReturnAll; }
            set { i_bEmptyReturnAll = value; }
        }

        /// <summary>
        /// Represent flavour of input masking
        /// </summary>
        public EnumInputMaskType InputMaskType
        {
            get { return i_eimtMaskType; }
            set { i_eimtMaskType = value; }
        }

        /// <summary>
        /// Falls back to UniqueID when no label is set and stores that fallback in the label field.
        /// A later UniqueID change therefore leaves the label on the old id.
        /// </summary>
        public override string ToString()
        {
            if (i_sTextLabel == string.Empty)         
                i_sTextLabel = this.i_sUniqueId;           
            return this.i_sTextLabel;
        }
        
        /// <summary>
        /// Represent a "hard coded" filter
        /// </summary>
        public udSystemDefinedTypes SystemDefinedType
        {
            get { return m_systemDefinedType; }
            set { m_systemDefinedType = value; }
        }

        /// <summary>
        /// Rebuilds the value from the defaults whenever it is empty or the filter is not a
        /// FilterGroup, so a system defined filter replaces any value set earlier on each read. A
        /// FilterGroup keeps its values, except a hidden text box whose first default has type
        /// fvgValues. Example: a visible FilterGroup combo box holding ["7"] returns ["7"], while a
        /// hidden text box with an fvgValues default returns the default strings.
        /// </summary>
        public virtual FilterReturnValue ReturnValue
        {
            get
            {
                if ((i_frv.Value.Count == 0) || (m_systemDefinedType != udSystemDefinedTypes.FilterGroup))
                {
                    i_frv = new FilterReturnValue(i_sUniqueId, this.i_vcDefaultValues.ValuesListAsStrings);
                }
                else
                {
                    // Handles the case where the value directly is tied to the keyfield of data
                    if ((FilterTyp == EnumFilterType.fftFilterTextBox) && 
                        (!Visible) && (i_vcDefaultValues.ValuesList.Count > 0) && (i_vcDefaultValues.ValuesList[0].ValueType == EnumValueType.fvgValues))
                    {
                        i_frv = new FilterReturnValue(i_sUniqueId, this.i_vcDefaultValues.ValuesListAsStrings);
                    }
                }
                return i_frv;
            }
            set
            {
                i_frv = value;
            }
        }


        /// <summary>
        /// Uses the same UniqueID fallback as ToString. SortByTextLabelLength and
        /// TemplateFilter.Find compare this value, so a label that is still empty behaves as the
        /// id.
        /// </summary>
        public string TextLabel
        {
            get
            {
                if (i_sTextLabel == string.Empty)
                    i_sTextLabel = this.i_sUniqueId;
                return this.i_sTextLabel;
            }
            set { i_sTextLabel = value; }
        }

        public string UniqueID
        {
            get { return i_sUniqueId; }
            set { i_sUniqueId = value; }
        }

        /// <summary>
        /// Computed from TextLabel on each read through uCommonFunctions.ReplaceSpecialCharacters
        /// and never stored.
        /// </summary>
        public string Internal_TextLabel
        {
            get
            {
                return uCommonFunctions.ReplaceSpecialCharacters(this.TextLabel);
            }
        }

        public EnumFilterType FilterTyp
        {
            get
            {
                return m_filter_typ;
            }
        }

        public EnumFilterType FilterTypExt
        {
            get
            {
                return m_filter_typ_ext;
            }
            set
            {
                m_filter_typ_ext = value;
            }
        }


        public System.Type Type
        {
            get
            {
                return m_type;
            }
        }

        public List<string> FieldInfo
        {
            get { return i_lsFieldInfo; }
            set { i_lsFieldInfo = value; }
        }

        public ValueCollection DefaultValues
        {
            get { return i_vcDefaultValues; }
            set { i_vcDefaultValues = value; }
        }

        public bool Active
        {
            get { return i_bActive; }
            set { i_bActive = value; }
        }


        public bool Refresh
        {
            get { return i_bRefresh; }
            set { i_bRefresh = value; }
        }

        public bool Visible
        {
            get { return i_bVisible; }
            set { i_bVisible = value; }
        }

        public int GroupIndex
        {
            get { return i_iGroupIndex; }
            set { i_iGroupIndex = value; }
        }

        public bool Enabled
        {
            get { return i_bEnabled; }
            set { i_bEnabled = value; }
        }


        public bool Frequent
        {
            get { return i_bFrequent; }
            set { i_bFrequent = value; }
        }


        public bool Lock
        {
            get { return i_bLock; }
            set { i_bLock = value; }
        }

        /// <summary>
        /// Returns null only when the return value object itself has been set to null. An empty
        /// list is first replaced from the defaults, so reading Values can change ReturnValue as
        /// well.
        /// </summary>
        [XmlIgnore]
        public List<string> Values
        {
            get 
            {
                if (i_frv == null)
                    return null;
                else if (i_frv.Value.Count == 0)
                {
                    i_frv = new FilterReturnValue(i_sUniqueId, this.i_vcDefaultValues.ValuesListAsStrings);
                }
                return i_frv.Value;
            }
            // Compares the new list with the current one through CheckForEquality, ignoring order,
            // so ["a","b"] replacing ["b","a"] leaves TriggerFilterActions unchanged. The value
            // must not be null because CheckForEquality counts it. The list passed in is stored
            // itself, not copied.
            set
            {
                if (i_frv.Value.Count == 0)
                {
                    i_frv = new FilterReturnValue(i_sUniqueId, this.i_vcDefaultValues.ValuesListAsStrings);
                }
                if (!i_frv.Value.CheckForEquality(value))
                    TriggerFilterActions = true;
                i_frv.Value = value;
            }
        }

        [XmlIgnore]
        public bool ChangedOtherFilterVisibility
        {
            get
            {
                // True when selecting a value can show or hide other filters. Only a data-type
                // source is searched, for any item that has an action on a faoFilter object with
                // gaShow or gaHide.
                bool bRetVal = false;
                if (FilterSource != null)
                {
                    bRetVal = (FilterSource.FilterSourceType == udFilterSourceType.udfstData);
                    if (bRetVal)
                    {
                        bRetVal = FilterSource.Items.Exists(delegate(FilterListItem fli)
                        {
                            if (fli.FilterActions != null)
                                return fli.FilterActions.Exists(delegate(FilterActionItem fai)
                                {
                                    return ((fai.ActionObject == FilterActionObjects.faoFilter) && ((fai.Action == GroupAction.gaShow) || (fai.Action == GroupAction.gaHide)));
                                });
                            else
                                return false;
                        });
                    }
                }

                // When the source gives no answer, falls back to the actions of the first default
                // value, if it has any.
                if ((!bRetVal) && (DefaultValues.ValuesList.Count > 0) && (DefaultValues.ValuesList[0].FilterActions != null))
                    bRetVal = DefaultValues.ValuesList[0].FilterActions.Exists(delegate(FilterActionItem fai)
                    {
                        return ((fai.ActionObject == FilterActionObjects.faoFilter) && ((fai.Action == GroupAction.gaShow) || (fai.Action == GroupAction.gaHide)));
                    });
                return bRetVal;
            }
        }

        /// <summary>
        /// Set to true by the Values setter and by the list subclasses when a selection changes; no
        /// code in these classes sets it back to false. It is left out of XML output.
        /// </summary>
        [XmlIgnore]
        public bool TriggerFilterActions
        {
            get { return i_bTriggerFilterActions; }
            set { i_bTriggerFilterActions = value; }
        }

        #region functions
        /// <summary>
        /// Empties the list returned by Values in place. When the current values are empty, that
        /// list is first rebuilt from the defaults.
        /// </summary>
        public virtual void ClearItems()
        {
            this.Values.Clear();
        }
        #endregion
    }


    /// <summary>
    /// Pairs a filter's UniqueID with its selected values as strings. The two-argument constructor
    /// keeps the given list itself, so later changes to that list show through Value.
    /// </summary>
    [Serializable]
    public class FilterReturnValue
    {
        private String i_sUniqueID = String.Empty;
        private List<String> i_lstStringValue = new List<string>();

        #region constructors
        public FilterReturnValue()
        {
        }

        public FilterReturnValue(String uniqueid, List<String> value)
        {
            i_sUniqueID = uniqueid;
            i_lstStringValue = value;
        }
        #endregion

        #region properties
        public String UniqueID
        {
            get { return i_sUniqueID; }
            set { i_sUniqueID = value; }
        }
        public List<String> Value
        {
            get { return i_lstStringValue; }
            set { i_lstStringValue = value; }
        }
        #endregion
    }
    #region FilterBases only used for sorting
    /// <summary>
    /// Wraps a filter with an index. The one-argument constructor leaves Idx at 0, and neither
    /// value can change after construction.
    /// </summary>
    [Serializable]
    public class FilterBaseComponent
    {
        private FilterBase i_FilterBase;
        private int i_Idx;

        #region constructors
        public FilterBaseComponent(FilterBase fb)
        {
            i_FilterBase = fb;
        }

        public FilterBaseComponent(FilterBase fb, int cnt)
        {
            i_FilterBase = fb;
            i_Idx = cnt;
        }
        #endregion
        #region properties
        public FilterBase Filter
        {
            get { return i_FilterBase; }
        }
        public int Idx
        {
            get { return i_Idx; }
        }
        #endregion
    }
    #endregion
}
