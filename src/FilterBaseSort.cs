using System;
using System.Collections.Generic;
using System.Linq;
using Cydemex.TalroZa.Utdata.Types;


namespace Cydemex.TalroZa.Utdata.Common
{
    /// <summary>
    /// Wraps a FilterBase so it can be ordered either by DisplayIndex or by the length of its
    /// TextLabel; the wrapper never changes the filter itself.
    /// </summary>
    public class FilterBase_Sort : System.IComparable<FilterBase_Sort>
    {
        private FilterBase m_filterBase;
        private FilterBaseSortOptions m_sortOptions;

        #region constructors
        /// <summary>
        /// Leaves the sort option at the enum's default value, so CompareTo falls into whichever
        /// case that default matches; SortByDisplayIndex relies on this giving display-index order.
        /// </summary>
        public FilterBase_Sort(FilterBase fb)
        {
            m_filterBase = fb;
        }

        public FilterBase_Sort(FilterBase fb, FilterBaseSortOptions so)
        {
            m_filterBase = fb;
            m_sortOptions = so;
        }
        #endregion

        #region properties
        public FilterBase FilterBase
        {
            get { return m_filterBase; }
        }
        #endregion

        #region IComparable<FilterBase_Sort> Members
        /// <summary>
        /// Compares only this object's option; the option on item is ignored, so both sides of a
        /// sort must be built with the same option.
        /// </summary>
        public int CompareTo(FilterBase_Sort item)
        {
            switch (m_sortOptions)
            {
                case FilterBaseSortOptions.fbsDisplayIndex:
                    {
                        return FilterBase.DisplayIndex.CompareTo(item.FilterBase.DisplayIndex);
                    }
                case FilterBaseSortOptions.fbsLengtOfTextLabelName:
                    {
                        // TextLabel falls back to UniqueID when empty, so a filter without a label
                        // is measured by the length of its UniqueID.
                        return FilterBase.TextLabel.Length.CompareTo(item.FilterBase.TextLabel.Length);
                    }
                default:
                    {
                        return FilterBase.DisplayIndex.CompareTo(item.FilterBase.DisplayIndex);
                    }
            }
        }
        #endregion
    }

    public static class FilterBase_SortManager
    {
        /// <summary>
        /// Returns a new list; the input list is left in its original order.
        /// </summary>
        public static List<FilterBase> SortByDisplayIndex(List<FilterBase> listOfFilterBase)
        {
            List<FilterBase_Sort> sorter = new List<FilterBase_Sort>();
            foreach (FilterBase fb in listOfFilterBase)
            {
                sorter.Add(new FilterBase_Sort(fb));
            }
            // List.Sort is not stable, so filters with equal DisplayIndex may come back in any
            // relative order.
            sorter.Sort(delegate(FilterBase_Sort d, FilterBase_Sort e) { return d.CompareTo(e); });

            List<FilterBase> sortedList = new List<FilterBase>();
            foreach (FilterBase_Sort fbs in sorter)
            {
                sortedList.Add(fbs.FilterBase);
            }
            return sortedList;
        }

        /// <summary>
        /// Filters with equal label lengths have no guaranteed relative order in either direction.
        /// </summary>
        public static List<FilterBase> SortByTextLabelLength(List<FilterBase> listOfFilterBase, SortDirection sd)
        {
            List<FilterBase_Sort> sorter = new List<FilterBase_Sort>();
            foreach (FilterBase fb in listOfFilterBase)
            {
                sorter.Add(new FilterBase_Sort(fb, FilterBaseSortOptions.fbsLengtOfTextLabelName));
            }

            // Descending is done by negating the ascending comparison, e.g. lengths 3 and 7
            // compare as -1 and become 1, putting 7 first.
            if (sd == SortDirection.desc)
                sorter.Sort(delegate(FilterBase_Sort d, FilterBase_Sort e) { return -d.CompareTo(e); });
            else
                sorter.Sort(delegate(FilterBase_Sort d, FilterBase_Sort e) { return d.CompareTo(e); });

            List<FilterBase> sortedList = new List<FilterBase>();
            foreach (FilterBase_Sort fbs in sorter)
            {
                sortedList.Add(fbs.FilterBase);
            }
            return sortedList;
        }
        /// <summary>
        /// Compares the contents of two sequences.
        /// It doesn't take element order into account.
        /// </summary>
        /// <typeparam name="T">Type of the sequences' elements</typeparam>
        /// <param name="source">A source sequence</param>
        /// <param name="destination">A destination sequence</param>
        /// <returns>True if the sequences contain the same objects in any order</returns>
        public static bool CheckForEquality<T>(this IEnumerable<T> source, IEnumerable<T> destination)
        {
            // Count() may enumerate each sequence once here and again below, so both should be
            // sequences that can be enumerated more than once with the same result.
            if (source.Count() != destination.Count())
                return false;

            //Create a dictionary of the spotted objects and their count
            Dictionary<T, int> spottedObjects = new Dictionary<T, int>();
            //Iterate the source collection
            foreach (T item in source)
            {
                //if the item is not spotted, add it to the dictionary and set the count to 1
                if (!spottedObjects.ContainsKey(item))
                {
                    spottedObjects[item] = 1;
                }
                //if spotted, increment the count
                else
                {
                    // Counting per key makes duplicates matter: {a, a, b} and {a, b, b} have equal
                    // counts overall but differ here.
                    spottedObjects[item]++;
                }
            }

            //Iterate the destination collection
            foreach (T item in destination)
            {
                //if the item can't be found indicat that the two is not the same
                if (!spottedObjects.ContainsKey(item))
                    return false;

                //decrement the count for the spotted item
                spottedObjects[item]--;
            }

            //Make sure all counters are set to 0
            foreach (KeyValuePair<T, int> spottedObject in spottedObjects)
                if (spottedObject.Value != 0)
                    return false;

            // Element equality uses T's default equality; for reference types without an override,
            // only the same instances match.
            return true;
        }
    }
}
