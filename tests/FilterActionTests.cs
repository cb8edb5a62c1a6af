/*
 * Checks when a filter reports, through ChangedOtherFilterVisibility, that it shows or hides other
 * filters. Actions come either from the items of a data source or from a default value, and only
 * faoFilter actions that show or hide count.
 */
using System.Collections.Generic;
using Cydemex.TalroZa.Utdata.Common;
using Cydemex.TalroZa.Utdata.Types;
using Xunit;

namespace Utdata.Common.Tests
{
    public class FilterActionTests
    {
        /// <summary>
        /// Builds a one-element action list, so each test can vary just the target kind and the
        /// action.
        /// </summary>
        static List<FilterActionItem> Actions(FilterActionObjects ao, GroupAction ga)
        {
            return new List<FilterActionItem> { new FilterActionItem("visa", ao, ga, "1") };
        }

        [Fact]
        public void ShowingOrHidingAFilterChangesOtherFilters()
        {
            FilterComboBox combo = (FilterComboBox)FilterUtil.GetFilterInstanceOf(EnumFilterType.ComboBox);
            udFilterSourceData data = new udFilterSourceData("data");
            FilterListItem item = new FilterListItem("Ett", "1", false);
            item.FilterActions = Actions(FilterActionObjects.faoFilter, GroupAction.gaShow);
            data.Items.Add(item);
            // The flag is read after the source is assigned, so the filter picks up item actions
            // from the source it is given.
            combo.FilterSource = data;
            Assert.True(combo.ChangedOtherFilterVisibility);

            FilterBase tb = FilterUtil.GetFilterInstanceOf(EnumFilterType.TextBox);
            tb.DefaultValues.ValuesList[0].FilterActions = Actions(FilterActionObjects.faoFilter, GroupAction.gaHide);
            Assert.True(tb.ChangedOtherFilterVisibility);
        }

        [Fact]
        public void OtherActionsAndSourcesChangeNoVisibility()
        {
            FilterBase tb = FilterUtil.GetFilterInstanceOf(EnumFilterType.TextBox);
            Assert.False(tb.ChangedOtherFilterVisibility);
            tb.DefaultValues.ValuesList[0].FilterActions = Actions(FilterActionObjects.faoGroup, GroupAction.gaShow);
            Assert.False(tb.ChangedOtherFilterVisibility);
            tb.DefaultValues.ValuesList[0].FilterActions = Actions(FilterActionObjects.faoFilter, GroupAction.gaDoNothing);
            Assert.False(tb.ChangedOtherFilterVisibility);

            udFilterSourceUser user = new udFilterSourceUser("user");
            user.Items.Add(new FilterListItem("Ett", "1", false));
            user.Items[0].FilterActions = Actions(FilterActionObjects.faoFilter, GroupAction.gaShow);
            // The test expects item actions from a user source not to count, even with the same
            // show action.
            tb.FilterSource = user;
            Assert.False(tb.ChangedOtherFilterVisibility);
        }
    }
}
