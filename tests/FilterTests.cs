/*
 * Checks the basic behaviour of filters built by FilterUtil: values stored and reported, when a
 * change sets TriggerFilterActions, which hidden filters count as variable, and the fallbacks for
 * an unset label and for cleared values. It also pins the exact class the factory returns for each
 * filter kind.
 */
using System;
using System.Collections.Generic;
using Cydemex.TalroZa.Utdata.Common;
using Cydemex.TalroZa.Utdata.Types;
using Xunit;

namespace Utdata.Common.Tests
{
    public class FilterTests
    {
        [Fact]
        public void FiltersFromFilterUtilHoldTheirValues()
        {
            FilterTextBox tb = (FilterTextBox)FilterUtil.GetFilterInstanceOf(EnumFilterType.TextBox);
            tb.TextLabel = "Från datum";
            tb.Value = "abc";
            Assert.Equal("abc", tb.Value);
            // ReturnValue holds the same value as a one-element list.
            Assert.Equal(new List<string> { "abc" }, tb.ReturnValue.Value);
            Assert.True(tb.TriggerFilterActions);
            // The label's space becomes '_' while 'å' stays, the same rule as
            // uCommonFunctions.ReplaceSpecialCharacters, which keeps letters, digits and '_'.
            Assert.Equal("Från_datum", tb.Internal_TextLabel);

            FilterTextBox hidden = new FilterTextBox();
            hidden.Visible = false;
            hidden.Values = new List<string> { "x" };
            // A hidden filter still reports its values.
            Assert.Equal(new List<string> { "x" }, hidden.ReturnValue.Value);

            FilterComboBoxIntervall cbi = (FilterComboBoxIntervall)FilterUtil.GetFilterInstanceOf(EnumFilterType.ComboBoxIntervall);
            cbi.ValueFrom = "1";
            cbi.ValueTo = "9";
            // An interval keeps its two ends as Values, in from, to order.
            Assert.Equal(new List<string> { "1", "9" }, cbi.Values);

            FilterCheckBox cb = (FilterCheckBox)FilterUtil.GetFilterInstanceOf(EnumFilterType.CheckBox);
            cb.DefaultValues.ValuesList[0].Value = "J";
            cb.DefaultValues.ValuesList[1].Value = "N";
            // With "J" first and "N" second among the defaults, the box reads as checked;
            // unchecking writes the second default, "N", into Values.
            Assert.True(cb.Checked);
            cb.Checked = false;
            Assert.False(cb.Checked);
            Assert.Equal("N", cb.Values[0]);

            FilterComboBox combo = (FilterComboBox)FilterUtil.GetFilterInstanceOf(EnumFilterType.ComboBox);
            combo.Items.Add(new FilterListItem("Ett", "1", false));
            combo.Value = "1";
            Assert.Equal("1", combo.Value);
            Assert.Single(combo.Items);

            Assert.IsType<FilterTextBoxIntervall>(FilterUtil.GetFilterInstanceOf(EnumFilterType.TextBoxIntervall));
            Assert.IsType<FilterDatePicker>(FilterUtil.GetFilterInstanceOf(EnumFilterType.DatePicker));
            Assert.IsType<FilterDatePickerIntervall>(FilterUtil.GetFilterInstanceOf(EnumFilterType.DatePickerIntervall));
            Assert.IsType<FilterCheckBoxList>(FilterUtil.GetFilterInstanceOf(EnumFilterType.CheckBoxList));
            // For fftLabel the factory builds a plain FilterBase, not a subclass.
            Assert.IsType<FilterBase>(FilterUtil.GetFilterInstanceOf(EnumFilterType.fftLabel));
        }

        [Fact]
        public void SettingTheSameValueDoesNotTrigger()
        {
            FilterTextBox tb = (FilterTextBox)FilterUtil.GetFilterInstanceOf(EnumFilterType.TextBox);
            tb.Value = string.Empty;
            // A fresh text box already holds the empty string, so writing it again is no change
            // and leaves the flag false; the list setter compares contents the same way.
            Assert.False(tb.TriggerFilterActions);
            tb.Values = new List<string> { string.Empty };
            Assert.False(tb.TriggerFilterActions);
            tb.Values = new List<string> { "x" };
            Assert.True(tb.TriggerFilterActions);
        }

        [Fact]
        public void OnlyHiddenFiltersOfTheListedTypesAreVariable()
        {
            FilterBase tb = FilterUtil.GetFilterInstanceOf(EnumFilterType.TextBox);
            Assert.False(tb.IsVariabel());
            tb.Visible = false;
            // Hiding a text box makes it variable, but a hidden check box is not.
            Assert.True(tb.IsVariabel());
            FilterBase cb = FilterUtil.GetFilterInstanceOf(EnumFilterType.CheckBox);
            cb.Visible = false;
            Assert.False(cb.IsVariabel());
        }

        [Fact]
        public void ClearedValuesAndAnEmptyLabelFallBack()
        {
            FilterBase tb = FilterUtil.GetFilterInstanceOf(EnumFilterType.TextBox);
            tb.UniqueID = "F1";
            // With no label set, TextLabel falls back to UniqueID.
            Assert.Equal("F1", tb.TextLabel);
            tb.Values = new List<string> { "a" };
            tb.ClearItems();
            // ClearItems leaves a single empty string rather than an empty list.
            Assert.Equal(new List<string> { string.Empty }, tb.Values);
        }
    }
}
