using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using Cydemex.TalroZa.Utdata.Types;
using Cydemex.TalroZa.Utdata.Common;

namespace Cydemex.TalroZa.Utdata.Common
{
    /// <summary>
    /// Used as a fieldholder for filterobjects that i saved as templates.
    /// This is used because alot of data (all Visible properties is false and all default values) does not need to be saved.
    /// This object acctually also helps the serialization engine to do its job.
    /// </summary>
    [Serializable]
    public class TemplateFilter
    {
        //ArrayList used because XML deserialization handles only class derived from List<> and ArrayList
        //The filterbase class contains a lot of generic lists.
        private ArrayList i_lstFilterList = new ArrayList();

        #region constructors
        public TemplateFilter()
        {
        }

        /// <summary>
        /// Mutates the given filters: their FilterSource is cleared and, if requested, their
        /// ReturnValue is replaced, so callers see these changes on their own objects.
        /// </summary>
        public TemplateFilter(List<FilterBase> lfb, bool useDefaultValues)
        {
            foreach (FilterBase fb in lfb)
            {
                // Dropping the source keeps its list items out of the saved template.
                fb.FilterSource = null;

                // The new return value shares the list from ValuesListAsStrings rather than
                // copying it here.
                if (useDefaultValues)
                    fb.ReturnValue = new FilterReturnValue(fb.UniqueID, fb.DefaultValues.ValuesListAsStrings);

                i_lstFilterList.Add(fb);
            }
        }
        #endregion

        #region properties
        /// <summary>
        /// To comply with XML serialization, must be of a type derived from ArrayList or List<>
        /// </summary>
        public ArrayList Items
        {
            set { i_lstFilterList = value; }
            get { return i_lstFilterList; }
        }
        #endregion

        #region methods
        /// <summary>
        /// Returns the first match by exact, case-sensitive UniqueID, or null when none is found.
        /// </summary>
        public FilterBase Find(string UniqueId)
        {
            foreach (FilterBase fb in i_lstFilterList)
            {
                if (fb.UniqueID == UniqueId)
                    return fb;
            }

            return null;
        }

        /// <summary>
        /// Matches on label and filter type rather than UniqueID, so two filters sharing both are
        /// indistinguishable here and the first one wins.
        /// </summary>
        public FilterBase Find(FilterBase o)
        {
            foreach (FilterBase fb in i_lstFilterList)
            {
                if ((fb.TextLabel == o.TextLabel) && (fb.FilterTyp == o.FilterTyp))
                    return fb;
            }

            return null;
        }
        #endregion
    }
}
