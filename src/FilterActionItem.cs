/*
 * Describes one action tied to a filter value: an Action to perform, the kind of object it applies
 * to, a Name and the OnValue string it is bound to.
 */
using System;
using Cydemex.TalroZa.Utdata.Types;

namespace Cydemex.TalroZa.Utdata.Common
{
    /// <summary>
    /// A new item defaults to gaDoNothing on a faoGroup object with an empty name and value.
    /// FilterBase.ChangedOtherFilterVisibility counts only items with a faoFilter object and a
    /// gaShow or gaHide action.
    /// </summary>
    [Serializable]
    public class FilterActionItem
    {
        private String i_sName = string.Empty;
        private GroupAction i_gaAction = GroupAction.gaDoNothing;
        private FilterActionObjects i_eaoActionObject = FilterActionObjects.faoGroup;
        private String i_sOnValue = string.Empty;

        #region constructors
        public FilterActionItem()
        {
        }

        public FilterActionItem(String name, FilterActionObjects ao, GroupAction ga, String value)
        {
            i_sName = name;
            i_eaoActionObject = ao;
            i_gaAction = ga;
            i_sOnValue = value;
        }
        #endregion

        #region properties
        public String Name
        {
            get { return i_sName; }
            set { i_sName = value; }
        }

        public GroupAction Action
        {
            get { return i_gaAction; }
            set { i_gaAction = value; }
        }

        public FilterActionObjects ActionObject
        {
            get { return i_eaoActionObject; }
            set { i_eaoActionObject = value; }
        }
        public String OnValue
        {
            get { return i_sOnValue; }
            set { i_sOnValue = value; }
        }
        #endregion
    }
}
