/*
 * Provides multi-selection list filters whose items each carry a Selected flag. Items come from
 * the FilterSource when one is set and otherwise from the filter's own list, and every selection
 * method works on that Items list. The methods that change selections compare the state before and
 * after and set TriggerFilterActions when it differs. FilterSortableMultiSelectionList also moves
 * selected items to the front in the given order and stores a sort direction on each.
 */
using System;
using System.Collections.Generic;
using Cydemex.TalroZa.Utdata.Types;

namespace Cydemex.TalroZa.Utdata.Common
{
    [Serializable]
    public class FilterCheckBoxList : FilterBase
    {
        List<FilterListItem> i_lstSuspectList = new List<FilterListItem>();

        public FilterCheckBoxList()
            : base()
        {
            this.m_filter_typ = EnumFilterType.fftFilterListBox;
            this.m_type = this.GetType();
        }

        /// <summary>
        /// Returns one fixed marker text when at least one item is selected and another when none
        /// is. Assignments are ignored.
        /// </summary>
        public String Value
        {
            get
            {
                if (SelectedCount > 0)
                {
                    return "<Värde finns>";
                }
                else
                {
                    return "<Värde saknas>";
                }
            }
            set
            {
            }
        }

        /// <summary>
        /// Counts the selected items of Items: the source's, or the own list without a source.
        /// </summary>
        private int SelectedCount
        {
            get { return GetSelectedItems().Count; }
        }

        #region properties
        /// <summary>
        /// Assignments are ignored while a FilterSource is set. Without a source, a list with
        /// different contents, compared ignoring order, sets TriggerFilterActions; the new list
        /// must not be null.
        /// </summary>
        public List<FilterListItem> Items
        {
            get
            {
                if (FilterSource == null)
                    return i_lstSuspectList;
                return FilterSource.Items;
            }
            set
            {
                if (FilterSource == null)
                {
                    if (!i_lstSuspectList.CheckForEquality(value))
                        TriggerFilterActions = true;
                    i_lstSuspectList = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns early when Values is null. Otherwise it clears all selections, then selects each
        /// item whose Value matches case-insensitively and skips unknown strings. Example: items A,
        /// B and C with B selected and input ["a","c"] give a cleared list [B] and a new selection
        /// [A, C], so the trigger is set.
        /// </summary>
        public virtual void SetSelectedItems(String[] selectedValues)
        {
            if (this.Values == null)
                return;
            List<FilterListItem> previous = ClearCurrentSelection();

            foreach (String value in selectedValues)
            {
                FilterListItem fli = this.Items.Find(delegate(FilterListItem current) 
                { return String.Compare(current.Value, value, true) == 0; });
                if (fli != null)
                {
                    fli.Selected = true;
                }
            }
            // A selection that differs from the cleared one sets the trigger; nothing here clears it.
            if (!previous.CheckForEquality(GetSelectedItems()))
                TriggerFilterActions = true;
        }

        private List<FilterListItem> GetSelectedItems()
        {
            List<FilterListItem> retVal = Items.FindAll(delegate(FilterListItem fli)
            {
                return fli.Selected;
            });
            return retVal;
        }

        /// <summary>
        /// Deselects every item in one pass and returns those that were selected, so the caller can
        /// compare them with the new selection.
        /// </summary>
        public List<FilterListItem> ClearCurrentSelection()
        {
            List<FilterListItem> retVal = Items.FindAll(delegate(FilterListItem fli)
            {
                bool bRetVal = fli.Selected;
                fli.Selected = false;
                return bRetVal;
            });
            return retVal;
        }

        /// <summary>
        /// Copies Selected flags from feeder by matching Text. The loop runs over this list's count
        /// but indexes feeder.Items, so feeder needs at least as many items as this list.
        /// </summary>
        public void UpdateFilterValueSelections(FilterCheckBoxList feeder)
        {
            for (int n = 0; n < Items.Count; n++)
            {
                FilterListItem feederItem = feeder.Items[n];
                FilterListItem fli = Items.Find(delegate(FilterListItem suspect) 
                {
                    return (suspect.Text == feeder.Items[n].Text); 
                });
                if (fli != null)
                {
                    // Any changed item sets the trigger; nothing here clears it.
                    if (feederItem.Selected != fli.Selected)
                        TriggerFilterActions = true;
                    fli.Selected = feederItem.Selected;
                }
            }
        }

        /// <summary>
        /// Unlike the base version, deselects the items instead of emptying Values, and leaves
        /// TriggerFilterActions unchanged.
        /// </summary>
        public override void ClearItems()
        {
            List<FilterListItem> items = GetSelectedItems();
            foreach (FilterListItem fli in items)
            {
                fli.Selected = false;
            }
        }
    }

    [Serializable]
    public class FilterSortableMultiSelectionList : FilterCheckBoxList
    {
        public FilterSortableMultiSelectionList()
            : base()
        {
            this.m_filter_typ = EnumFilterType.fftSortedSelectionList;
            this.m_type = this.GetType();
        }

        /// <summary>
        /// Selects the values with every sort direction set to asc.
        /// </summary>
        public override void SetSelectedItems(String[] selectedValues)
        {
            SetSelectedItems(selectedValues, null);
        }
        /// <summary>
        /// After the base selection, moves each found item to position i, so selected items lead in
        /// the order given. Example: items [A, B, C] and input ["c","a"] give [C, A, B]. Directions
        /// are parsed by enum name from directionArray[i], so a non-empty array needs one entry per
        /// selected value.
        /// </summary>
        public void SetSelectedItems(String[] selectedItems, String[] directionArray)
        {
            base.SetSelectedItems(selectedItems);

            for (int i = 0; i < selectedItems.Length; i++)
            {
                int ix = Items.FindIndex(delegate(FilterListItem suspect)
                {
                    return String.Compare(suspect.Value, selectedItems[i], true) == 0;
                });
                if (ix != -1)
                {
                    FilterListItem fli = Items[ix];
                    fli.Selected = true;
                    fli.SortDirection = ((directionArray == null) || (directionArray.Length == 0)) ? SortDirection.asc : (SortDirection)Enum.Parse(typeof(SortDirection), directionArray[i]);
                    Items.RemoveAt(ix);
                    Items.Insert(i, fli);
                }
            }
        }
    }
}
