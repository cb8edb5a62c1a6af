/*
 * Checks two list helpers: FilterBase_SortManager orders filters by display index and by label
 * length in either direction, and CheckForEquality compares two sequences as multisets, ignoring
 * order but counting repeats.
 */
using System.Collections.Generic;
using Cydemex.TalroZa.Utdata.Common;
using Cydemex.TalroZa.Utdata.Types;
using Xunit;

namespace Utdata.Common.Tests
{
    public class SortTests
    {
        /// <summary>
        /// Builds a text-box filter with only the two properties that the sort helpers read.
        /// </summary>
        static FilterBase Filter(int displayIndex, string label)
        {
            FilterBase fb = new FilterTextBox();
            fb.DisplayIndex = displayIndex;
            fb.TextLabel = label;
            return fb;
        }

        [Fact]
        public void FiltersSortByIndexAndByLabelLength()
        {
            FilterBase a = Filter(2, "ab");
            FilterBase b = Filter(0, "abcdef");
            FilterBase c = Filter(1, "a");
            List<FilterBase> filters = new List<FilterBase> { a, b, c };

            // Indices 2, 0 and 1 give b, c, a; label lengths 2, 6 and 1 give c, a, b ascending and
            // b, a, c descending.
            Assert.Equal(new List<FilterBase> { b, c, a }, FilterBase_SortManager.SortByDisplayIndex(filters));
            Assert.Equal(new List<FilterBase> { c, a, b }, FilterBase_SortManager.SortByTextLabelLength(filters, SortDirection.asc));
            Assert.Equal(new List<FilterBase> { b, a, c }, FilterBase_SortManager.SortByTextLabelLength(filters, SortDirection.desc));
            // After all three calls the input list is still a, b, c, so each sort returns a new
            // ordering and does not reorder the list it was given.
            Assert.Equal(new List<FilterBase> { a, b, c }, filters);
        }

        [Fact]
        public void EqualityIgnoresOrderButCountsDuplicates()
        {
            Assert.True(new[] { "a", "b", "a" }.CheckForEquality(new[] { "b", "a", "a" }));
            // Both arrays have the same length and the same distinct items, but one has two "a"
            // and the other two "b", so the result is false.
            Assert.False(new[] { "a", "a", "b" }.CheckForEquality(new[] { "a", "b", "b" }));
            Assert.False(new[] { "a" }.CheckForEquality(new[] { "a", "a" }));
            Assert.False(new[] { "a" }.CheckForEquality(new[] { "b" }));
        }
    }
}
