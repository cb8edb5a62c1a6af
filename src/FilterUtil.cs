/*
 * Creates a new filter instance for an EnumFilterType and seeds its DefaultValues with empty
 * ValueFast entries. Single-value filters get one default. Interval filters get two, one per end.
 * The checkbox also gets two, used as its checked and unchecked values. A type outside the listed
 * cases yields a plain FilterBase with no defaults.
 */
using Cydemex.TalroZa.Utdata.Types;

namespace Cydemex.TalroZa.Utdata.Common
{
    static public class FilterUtil
    {
        static public FilterBase GetFilterInstanceOf(EnumFilterType ft)
        {
            switch (ft)
            {
                case EnumFilterType.TextBox:
                    FilterTextBox cltextbox = new FilterTextBox();
                    // A single-value filter gets one default value.
                    cltextbox.DefaultValues.Add(new ValueFast());
                    return cltextbox;
                case EnumFilterType.TextBoxIntervall:
                    FilterTextBoxIntervall cltextboxintervall = new FilterTextBoxIntervall();
                    cltextboxintervall.DefaultValues.Add(new ValueFast());
                    // The second default serves the to end. FilterDatePickerIntervall reads
                    // DefaultValues.ValuesList[1] in ValueTo, so it needs both entries.
                    cltextboxintervall.DefaultValues.Add(new ValueFast());
                    return cltextboxintervall;
                case EnumFilterType.ComboBox:
                    FilterComboBox clcombobox = new FilterComboBox();
                    clcombobox.DefaultValues.Add(new ValueFast());
                    return clcombobox;
                case EnumFilterType.ComboBoxIntervall:
                    FilterComboBoxIntervall clcomboboxintervall = new FilterComboBoxIntervall();
                    clcomboboxintervall.DefaultValues.Add(new ValueFast());
                    clcomboboxintervall.DefaultValues.Add(new ValueFast());
                    return clcomboboxintervall;
                case EnumFilterType.DatePicker:
                    FilterDatePicker cldatepicker = new FilterDatePicker();
                    cldatepicker.DefaultValues.Add(new ValueFast());
                    return cldatepicker;
                case EnumFilterType.DatePickerIntervall:
                    FilterDatePickerIntervall cldatepickerintervall = new FilterDatePickerIntervall();
                    cldatepickerintervall.DefaultValues.Add(new ValueFast());
                    cldatepickerintervall.DefaultValues.Add(new ValueFast());
                    return cldatepickerintervall;
                case EnumFilterType.CheckBox:
                    FilterCheckBox clcheckbox = new FilterCheckBox();
                    clcheckbox.DefaultValues.Add(new ValueFast());
                    // FilterCheckBox.Checked treats default 0 as checked and default 1 as
                    // unchecked. Its setter leaves Values untouched unless both defaults exist.
                    clcheckbox.DefaultValues.Add(new ValueFast());
                    return clcheckbox;
                case EnumFilterType.CheckBoxList:
                    FilterCheckBoxList clcheckboxlist = new FilterCheckBoxList();
                    clcheckboxlist.DefaultValues.Add(new ValueFast());
                    return clcheckboxlist;
                // Any other value, including one outside the enum, yields a FilterBase with an
                // empty DefaultValues.
                default:
                    FilterBase cl = new FilterBase();
                    return cl;
            }
        }
    }
}
