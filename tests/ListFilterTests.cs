/*
 * Checks list filters that draw their items from named sources. It covers how a source collection
 * keys and replaces sources, how selections set by text or value reach the shared item objects and
 * set TriggerFilterActions, and how the sortable list reorders items to follow the selection. A
 * list with a source works on the source's own item list, so selections made through the filter
 * show up on the source.
 */
using System.Collections.Generic;
using Cydemex.TalroZa.Utdata.Common;
using Cydemex.TalroZa.Utdata.Types;
using Xunit;

namespace Utdata.Common.Tests
{
    public class ListFilterTests
    {
        /// <summary>
        /// Builds fresh items on each call, so selections made in one list never reach another.
        /// </summary>
        static List<FilterListItem> Items()
        {
            return new List<FilterListItem>
            {
                new FilterListItem("A", "a", false),
                new FilterListItem("B", "b", false),
                new FilterListItem("C", "c", false)
            };
        }

        [Fact]
        public void ListFiltersTakeTheirItemsFromASource()
        {
            udFilterSource sources = new udFilterSource();
            udFilterSourceUser user = new udFilterSourceUser("Val");
            user.Items = Items();
            sources.AddSource(user);
            udFilterSourceData data = new udFilterSourceData("Val");
            data.Items = Items();
            // A second source with the same name replaces the first and is returned, leaving one
            // source.
            Assert.Same(data, sources.AddSource(data));
            Assert.Single(sources.FilterSources);
            Assert.Same(data, sources.FilterSourceByName("Val"));
            // Lookup by name is case-sensitive.
            Assert.Null(sources.FilterSourceByName("val"));
            Assert.Equal("b", data.ValueStrData("B"));
            // ValueStrData maps an item's text to its value and gives an empty string for unknown
            // text.
            Assert.Equal("", data.ValueStrData("X"));

            FilterCheckBoxList list = (FilterCheckBoxList)FilterUtil.GetFilterInstanceOf(EnumFilterType.CheckBoxList);
            list.FilterSource = sources.FilterSourceByName("Val");
            // Assigning a source makes Items the source's own list, not a copy.
            Assert.Same(data.Items, list.Items);
            // Value reports "<Värde saknas>" with nothing selected and "<Värde finns>" once an
            // item is selected.
            Assert.Equal("<Värde saknas>", list.Value);
            // "B" selects the second item, and "x", matching nothing, is skipped.
            list.SetSelectedItems(new[] { "B", "x" });
            Assert.True(list.TriggerFilterActions);
            Assert.True(data.Items[1].Selected);
            Assert.Equal("<Värde finns>", list.Value);
            list.TriggerFilterActions = false;
            // "b" selects the same second item again, so nothing changes and the flag stays false.
            list.SetSelectedItems(new[] { "b" });
            Assert.False(list.TriggerFilterActions);
            // ClearCurrentSelection returns the items it deselected.
            Assert.Equal(new[] { data.Items[1] }, list.ClearCurrentSelection());
            Assert.Equal("<Värde saknas>", list.Value);
            list.SetSelectedItems(new[] { "c" });
            list.ClearItems();
            // ClearItems deselects the source's items.
            Assert.False(data.Items[2].Selected);
            list.SetSelectedItems(new[] { "a" });
            list.TriggerFilterActions = false;
            list.SetSelectedItems(new[] { "x" });
            // The test expects a trigger when the new list matches no item while "a" was selected.
            Assert.True(list.TriggerFilterActions);

            FilterComboBox combo = new FilterComboBox();
            combo.FilterSource = user;
            combo.Items = new List<FilterListItem>();
            // With a source set, assigning Items keeps the source's list.
            Assert.Same(user.Items, combo.Items);
        }

        [Fact]
        public void AListWithoutSourceReportsItsOwnSelection()
        {
            FilterCheckBoxList list = (FilterCheckBoxList)FilterUtil.GetFilterInstanceOf(EnumFilterType.CheckBoxList);
            list.Items = new List<FilterListItem> { new FilterListItem("A", "a", false), new FilterListItem("B", "b", false) };
            list.SetSelectedItems(new[] { "b" });
            Assert.Equal("<Värde finns>", list.Value);
        }

        [Fact]
        public void AnUpdatedSelectionKeepsItsChange()
        {
            FilterCheckBoxList list = new FilterCheckBoxList();
            list.Items = Items();
            FilterCheckBoxList feeder = new FilterCheckBoxList();
            feeder.Items = Items();
            feeder.Items[0].Selected = true;
            list.TriggerFilterActions = false;

            // Copies the feeder's selection onto the matching items and, because a selection
            // changed, sets the flag.
            list.UpdateFilterValueSelections(feeder);
            Assert.True(list.Items[0].Selected);
            Assert.False(list.Items[1].Selected);
            Assert.True(list.TriggerFilterActions);
        }

        [Fact]
        public void ASortableListFollowsTheSelectionOrder()
        {
            FilterSortableMultiSelectionList list = new FilterSortableMultiSelectionList();
            list.Items = Items();
            // Selected values move to the front in the given order, each with the direction parsed
            // from its string; unselected items follow in their old order.
            list.SetSelectedItems(new[] { "c", "a" }, new[] { "desc", "asc" });
            Assert.Equal(new[] { "c", "a", "b" }, list.Items.ConvertAll(i => i.Value));
            Assert.Equal(SortDirection.desc, list.Items[0].SortDirection);
            Assert.Equal(SortDirection.asc, list.Items[1].SortDirection);
            Assert.False(list.Items[2].Selected);

            // Without directions the selected item gets asc, and the earlier selections lose their
            // selected state while keeping their order behind it.
            list.SetSelectedItems(new[] { "b" });
            Assert.Equal(new[] { "b", "c", "a" }, list.Items.ConvertAll(i => i.Value));
            Assert.Equal(SortDirection.asc, list.Items[0].SortDirection);
            Assert.False(list.Items[1].Selected);
        }
    }
}
