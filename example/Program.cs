/*
 * Runs the filter library end to end on the console. It builds a text box, a date interval and a
 * combo box through FilterUtil's factory, sets and checks their values, and resolves two system
 * keywords against one company's values. It then writes the three filters to an XML string and
 * reads them back. The same filter objects flow from setup into the SerializationWrapper, so
 * whatever each one holds when it is saved is what the read-back loop prints.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Cydemex.TalroZa.Utdata.Common;
using Cydemex.TalroZa.Utdata.Types;

namespace Utdata.Common.Example
{
    /// <summary>
    /// Makes a few filters, sets and checks their values, resolves a keyword, saves the filters
    /// as XML and reads them back.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            // The factory returns a FilterBase, so the cast is needed to reach the concrete type's
            // Value property; a type that does not match the cast throws InvalidCastException.
            FilterTextBox name = (FilterTextBox)FilterUtil.GetFilterInstanceOf(EnumFilterType.TextBox);
            name.UniqueID = "Namn";
            name.Value = "Anna";
            Console.WriteLine("Text box {0}: {1}", name.UniqueID, name.Value);

            FilterDatePickerIntervall period = (FilterDatePickerIntervall)FilterUtil.GetFilterInstanceOf(EnumFilterType.DatePickerIntervall);
            period.UniqueID = "Period";
            period.ValueFrom = "2024-01-01";
            period.ValueTo = "Idag";
            Console.WriteLine("Date interval {0} - {1}: valid {2}", period.ValueFrom, period.ValueTo, period.IsValid());
            period.ValueTo = "i morgon";
            // IsValidAsText lists the rejected inputs, and the tests expect it to be empty when
            // both ends are accepted.
            Console.WriteLine("Date interval {0} - {1}: valid {2}, rejected '{3}'", period.ValueFrom, period.ValueTo, period.IsValid(), period.IsValidAsText());
            // Replaces the rejected text before the filters are saved.
            period.ValueTo = "Sista i mån";

            FilterComboBox company = (FilterComboBox)FilterUtil.GetFilterInstanceOf(EnumFilterType.ComboBox);
            company.UniqueID = "Företag";
            // FilterListItem takes the shown text, then the value, then whether it starts
            // selected; the combo's Value below names an item by its value, not by its text.
            company.Items.Add(new FilterListItem("Första bolaget", "1", false));
            company.Items.Add(new FilterListItem("Andra bolaget", "2", false));
            company.Value = "2";
            Console.WriteLine("Combo box {0}: {1} of {2} items", company.UniqueID, company.Value, company.Items.Count);

            udCurrentCompanyUserValues appValues = new udCurrentCompanyUserValues();
            appValues.CompanyId = 2;
            udSysConstValidation keywords = new udSysConstValidation();
            // Validate receives appValues, which holds the CompanyId set just above.
            Console.WriteLine("Keyword 'Företagsnummer' resolves to {0}", keywords.Validate("Företagsnummer", appValues));
            Console.WriteLine("Keyword 'Idag-1' resolves to {0}", keywords.Validate("Idag-1", appValues));

            StringWriter xml = new StringWriter();
            // The serializer writes a SerializationWrapper rather than the bare list; reading back
            // casts the result to the wrapper and asks it for the filters.
            CommonSerializers.Serializer.Serialize(xml, new CommonSerializers.SerializationWrapper(new List<FilterBase> { name, period, company }));
            Console.WriteLine("Saved {0} characters of XML", xml.ToString().Length);

            CommonSerializers.SerializationWrapper back = (CommonSerializers.SerializationWrapper)CommonSerializers.Serializer.Deserialize(new StringReader(xml.ToString()));
            foreach (FilterBase fb in back.GetFilters())
                Console.WriteLine("Read back {0} {1}: {2}", fb.GetType().Name, fb.UniqueID, string.Join(" - ", fb.Values));
        }
    }
}
