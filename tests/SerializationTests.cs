/*
 * Round-trips filters through the library's XML serializers and checks that each filter comes back
 * with its class, UniqueID, default values and the concrete class of every value. AllFilters gives
 * one filter of each kind, spread across every value class, and AssertSameFilters is the shared
 * comparison. Further assertions cover app values, sources set after wrapping, item selections,
 * template lookup and cloning.
 */
using System.Collections.Generic;
using System.IO;
using Cydemex.TalroZa.Utdata.Common;
using Cydemex.TalroZa.Utdata.Types;
using Xunit;

namespace Utdata.Common.Tests
{
    public class SerializationTests
    {
        /// <summary>
        /// Appends the given values to the filter's DefaultValues and returns the same filter, so
        /// calls can be nested in a list initializer.
        /// </summary>
        static FilterBase Filter(FilterBase fb, string id, params ValueBase[] values)
        {
            fb.UniqueID = id;
            foreach (ValueBase vb in values)
                fb.DefaultValues.Add(vb);
            return fb;
        }

        /// <summary>
        /// The order fixes the indexes the tests use: 1 is the text box, 2 the text interval, 3 the
        /// combo, 4 the combo interval, 5 the date picker, 8 the check box list and 9 the sortable
        /// list.
        /// </summary>
        static List<FilterBase> AllFilters()
        {
            FilterCheckBoxList list = (FilterCheckBoxList)Filter(new FilterCheckBoxList(), "list", new ValueFast("L"));
            list.Items.Add(new FilterListItem("A", "a", true));
            FilterSortableMultiSelectionList sorted = (FilterSortableMultiSelectionList)Filter(new FilterSortableMultiSelectionList(), "sorted", new ValueFast());
            sorted.Items.Add(new FilterListItem("B", "b", true));
            return new List<FilterBase>
            {
                Filter(new FilterLabel(), "label"),
                Filter(new FilterTextBox(), "text", new ValueFast("t")),
                Filter(new FilterTextBoxIntervall(), "textint", new ValueFilter("f"), new ValueData("Person.Namn")),
                Filter(new FilterComboBox(), "combo", new ValueSystem(udSystemDefinedTypes.UDS_FORCALMONTH)),
                Filter(new FilterComboBoxIntervall(), "comboint", new ValueFast("1"), new ValueFunction()),
                Filter(new FilterDatePicker(), "date", new ValueFast("2024-03-15")),
                Filter(new FilterDatePickerIntervall(), "dateint", new ValueFast("Idag"), new ValueBase()),
                Filter(new FilterCheckBox(), "check", new ValueFast("J"), new ValueFast("N")),
                list,
                sorted
            };
        }

        static void AssertSameFilters(List<FilterBase> expected, List<FilterBase> actual)
        {
            Assert.Equal(expected.Count, actual.Count);
            for (int i = 0; i < expected.Count; i++)
            {
                Assert.Equal(expected[i].GetType(), actual[i].GetType());
                Assert.Equal(expected[i].UniqueID, actual[i].UniqueID);
                // ValuesListAsStrings compares values as text; the loop below also checks each
                // value's runtime class, which the text alone would not catch.
                Assert.Equal(expected[i].DefaultValues.ValuesListAsStrings, actual[i].DefaultValues.ValuesListAsStrings);
                for (int v = 0; v < expected[i].DefaultValues.ValuesList.Count; v++)
                    Assert.Equal(expected[i].DefaultValues.ValuesList[v].GetType(), actual[i].DefaultValues.ValuesList[v].GetType());
            }
        }

        [Fact]
        public void FiltersComeBackFromXml()
        {
            List<FilterBase> filters = AllFilters();
            filters[1].Values = new List<string> { "satt" };
            ((ValueSystem)filters[3].DefaultValues.ValuesList[0]).SystemDefinedType = udSystemDefinedTypes.UDS_COMPANY;
            filters[3].DefaultValues.ValuesList[0].m_AppValues = new udCurrentCompanyUserValues();
            filters[3].DefaultValues.ValuesList[0].m_AppValues.CompanyId = 42;
            CommonSerializers.SerializationWrapper wrapper = new CommonSerializers.SerializationWrapper(filters);
            // The sources are set after the wrapper is built, yet the assertions below expect them
            // back from the XML.
            filters[3].FilterSource = new udFilterSourceUser("user");
            filters[3].FilterSource.Items.Add(new FilterListItem("Ett", "1", false));
            filters[4].FilterSource = new udFilterSourceData("data");

            StringWriter xml = new StringWriter();
            CommonSerializers.Serializer.Serialize(xml, wrapper);
            List<FilterBase> back = ((CommonSerializers.SerializationWrapper)CommonSerializers.Serializer.Deserialize(new StringReader(xml.ToString()))).GetFilters();

            AssertSameFilters(filters, back);
            Assert.Equal("satt", ((FilterTextBox)back[1]).Value);
            Assert.Equal("42", back[3].DefaultValues.ValuesList[0].Value);
            // ValueData keeps the part after the dot as Field.
            Assert.Equal("Namn", ((ValueData)back[2].DefaultValues.ValuesList[1]).Field);
            Assert.Equal("1", back[3].FilterSource.ValueStrData("Ett"));
            Assert.Equal(udFilterSourceType.udfstData, back[4].FilterSource.FilterSourceType);
            Assert.True(((FilterCheckBoxList)back[8]).Items[0].Selected);
            Assert.Equal("b", ((FilterSortableMultiSelectionList)back[9]).Items[0].Value);
        }

        [Fact]
        public void TemplatesComeBackFromXmlAndFindTheirFilters()
        {
            List<FilterBase> filters = AllFilters();
            filters[1].Values = new List<string> { "satt" };
            // The template constructor with true puts the given filters back to their defaults, so
            // filters[1] reads "t" again, not "satt".
            TemplateFilter template = new TemplateFilter(filters, true);
            Assert.Equal(new List<string> { "t" }, filters[1].Values);

            StringWriter xml = new StringWriter();
            // serializerUser is shared, and Serialize runs while holding _serializerUserLock.
            lock (CommonSerializers._serializerUserLock)
                CommonSerializers.serializerUser.Serialize(xml, template);
            TemplateFilter back = (TemplateFilter)CommonSerializers.serializerUser.Deserialize(new StringReader(xml.ToString()));

            List<FilterBase> items = new List<FilterBase>();
            foreach (FilterBase fb in back.Items)
                items.Add(fb);
            AssertSameFilters(filters, items);
            // Find by name matches UniqueID case-sensitively.
            Assert.Same(items[2], back.Find("textint"));
            Assert.Null(back.Find("TEXTINT"));
            FilterDatePicker probe = new FilterDatePicker();
            probe.TextLabel = "date";
            // The probe's label "date" finds the picker whose UniqueID is "date"; a probe without
            // a label finds nothing.
            Assert.Same(items[5], back.Find(probe));
            Assert.Null(back.Find(new FilterTextBox()));
        }

        [Fact]
        public void ACloneIsEqualUntilItChanges()
        {
            FilterComboBox combo = (FilterComboBox)FilterUtil.GetFilterInstanceOf(EnumFilterType.ComboBox);
            combo.Items.Add(new FilterListItem("Ett", "1", true));
            combo.Value = "1";

            FilterComboBox copy = (FilterComboBox)combo.Clone();
            Assert.NotSame(combo, copy);
            // Clone copies the items as well, so the copy's items are new objects.
            Assert.NotSame(combo.Items[0], copy.Items[0]);
            Assert.Equal("1", copy.Value);
            Assert.Equal(typeof(FilterComboBox), copy.Type);
            // IsEqual holds right after cloning and fails once the copy's Value differs.
            Assert.True(combo.IsEqual(copy));
            copy.Value = "2";
            Assert.False(combo.IsEqual(copy));
        }
    }
}
