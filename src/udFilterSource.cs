using System;
using System.Collections.Generic;
using System.Data;
using Cydemex.TalroZa.Utdata.Types;

namespace Cydemex.TalroZa.Utdata.Common
{
    /// <summary>
    /// Rule base datasource class
    /// </summary>
    [Serializable()]
    public class udFilterSourceBase
    {
        #region Private members
        /// <summary>
        /// The source type is set by subclass constructors; it stays at the enum default for a
        /// plain base instance.
        /// </summary>
        udFilterSourceType m_sourceType;
        string m_filterSourceName = string.Empty;
        #endregion

        #region Protected members
        protected List<FilterListItem> m_Items = new List<FilterListItem>();
        #endregion
        
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public udFilterSourceBase()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name"></param>
        public udFilterSourceBase(string name)
        {
            m_filterSourceName = name;
        }
        #endregion

        #region Public access members

        /// <summary>
        /// Definition filter source type
        /// </summary>
        public udFilterSourceType FilterSourceType
        {
            set { m_sourceType = value; }
            get { return m_sourceType; }
        }

        /// <summary>
        /// Name of filter source
        /// </summary>
        public string Name
        {
            set { m_filterSourceName = value; }
            get { return m_filterSourceName; }
        }

        /// <summary>
        /// Need to recreate tostring here. Otherwise we are not able to represent correct data to gui.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The name is what the user interface shows for the source.
            return m_filterSourceName;
        }

        #endregion

        #region Virtual public members

        /// <summary>
        /// Return list defined by filtersource
        /// </summary>
        public virtual List<FilterListItem> Items
        {
            set
            {
                m_Items = value;
            }
            get
            {
                return m_Items;
            }                
        }

        /// <summary>
        /// Extract datavalue based on description value
        /// </summary>
        /// <param name="DisplayText"></param>
        /// <returns></returns>
        public string ValueStrData(string DisplayText)
        {
            // Returns the value of the first item whose text matches exactly, or an empty string
            // if none does; it reads m_Items directly, bypassing any Items override.
            foreach (FilterListItem item in m_Items)
            {
                if (DisplayText == item.Text)
                    return item.Value;
            }
            return "";
        }

        #endregion
    }

    /// <summary>
    /// Rules filtersource user deifned.
    /// </summary>
    [Serializable()]
    public class udFilterSourceUser : udFilterSourceBase
    {
        #region Public members

        /// <summary>
        /// Contructor
        /// </summary>
        public udFilterSourceUser()
            : base()
        {
            // The user-defined source holds a fixed item list set through Items.
            FilterSourceType = udFilterSourceType.FilteSourceUser;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name"></param>
        public udFilterSourceUser(string name)
            : base(name)
        {
            FilterSourceType = udFilterSourceType.FilteSourceUser;
        }
        #endregion

        #region Overriden members

        /// <summary>
        /// Override items value
        /// </summary>
        public override List<FilterListItem> Items
        {
            set
            {
                m_Items = value;
            }
            get
            {
                return m_Items;
            }
        }

        #endregion

    }

    /// <summary>
    /// Rule filtersource data defined.
    /// </summary>
    [Serializable()]
    public class udFilterSourceData : udFilterSourceBase
    {
        #region Private members

        /// <summary>
        /// Table and field names describe where the items come from; nothing shown here loads the
        /// items from them.
        /// </summary>
        string m_tablename = string.Empty;
        string m_displayTextField = string.Empty;
        string m_valueField = string.Empty;
        string m_GroupField = string.Empty;
        string m_VisibleGroupField = string.Empty;

        #endregion

        #region Public members

        /// <summary>
        /// Contructor
        /// </summary>
        public udFilterSourceData()
            : base()
        {
            FilterSourceType = udFilterSourceType.FilteSourceDataType;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name"></param>
        public udFilterSourceData(string name) :
            base(name)
        {
            FilterSourceType = udFilterSourceType.FilteSourceDataType;
        }

        /// <summary>
        /// Define datasource tablename
        /// </summary>
        public string TableName
        {
            set { m_tablename = value; }
            get { return m_tablename; }
        }

        /// <summary>
        /// Define display fieldname
        /// </summary>
        public string DisplayFieldName
        {
            set { m_displayTextField = value; }
            get { return m_displayTextField; }
        }

        /// <summary>
        /// Define return data field.
        /// </summary>
        public string ReturnFieldName
        {
            set { m_valueField = value; }
            get { return m_valueField; }
        }

        /// <summary>
        /// Name of group field
        /// </summary>
        public string GroupField
        {
            set { m_GroupField = value; }
            get { return m_GroupField; }
        }

        /// <summary>
        /// Name of visible group field
        /// </summary>
        public string VisibleGroupField
        {
            set { m_VisibleGroupField = value; }
            get { return m_VisibleGroupField; }
        }
        #endregion

        #region Overriden members

        /// <summary>
        /// Override items value
        /// </summary>
        public override List<FilterListItem> Items
        {
            set
            {
                m_Items = value;
            }
            get
            {
                return m_Items;
            }
        }

        #endregion

    }

    /// <summary>
    /// All defined data sources.
    /// </summary>
    [Serializable()]
    public class udFilterSource
    {
        #region Private members
        /// <summary>
        /// Sources are kept in insertion order; AddSource keeps names unique.
        /// </summary>
        List<udFilterSourceBase> m_FilterSources = new List<udFilterSourceBase>();
        #endregion

        #region Public members

        /// <summary>
        /// Constructor
        /// </summary>
        public udFilterSource()
        {
        }


        /// <summary>
        /// All filter sources
        /// </summary>
        public List<udFilterSourceBase> FilterSources
        {
            set { m_FilterSources = value; }
            get { return m_FilterSources; }
        }

        /// <summary>
        /// Add filter source, replacing any source with the same name
        /// </summary>
        /// <param name="FilterSource"></param>
        /// <returns></returns>
        public udFilterSourceBase AddSource(udFilterSourceBase FilterSource)
        {
            // A source with the same name is removed first, and the new one is added at the end.
            // Matching is exact and case-sensitive.
            udFilterSourceBase fs = FilterSourceByName(FilterSource.Name);
            if (fs != null)
                m_FilterSources.Remove(fs);
            m_FilterSources.Add(FilterSource);
            return FilterSource;
        }

        /// <summary>
        /// Find filter source by name
        /// </summary>
        /// <param name="FilterSourceName"></param>
        /// <returns></returns>
        public udFilterSourceBase FilterSourceByName(string FilterSourceName)
        {
            // Returns the first source with this exact name, or null.
            foreach (udFilterSourceBase fs in m_FilterSources)
            {
                if (fs.Name == FilterSourceName)
                    return fs;
            }
            return null;
        }

        #endregion
    }

}
