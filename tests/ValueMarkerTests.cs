/*
 * Checks how ValueBaseEx keeps flags inside a value string: "$" for allowing empty and "?" for
 * allowing null are appended as extra "|" parts. AllowEmptyValue and AllowNullValue read these
 * flags back, GetValue and GetText strip them from a ValueFast, and SetValue and
 * ReDecorateFromDefaultValue keep them when the content changes. A ValueFilter keeps its markers
 * when it is read.
 */
using Cydemex.TalroZa.Utdata.Common;
using Cydemex.TalroZa.Utdata.Types;
using Xunit;

namespace Utdata.Common.Tests
{
    public class ValueMarkerTests
    {
        [Fact]
        public void MarkersAreReadSetAndKept()
        {
            ValueFast value = new ValueFast("A|B");
            ValueBaseEx.SetCanBeEmpty(value, true);
            ValueBaseEx.SetCanBeNull(value, true);
            // Markers follow the content in the order "$" then "?", so "A|B" becomes "A|B|$|?".
            Assert.Equal("A|B|$|?", value.Value);
            Assert.True(value.AllowEmptyValue);
            Assert.True(value.AllowNullValue);
            Assert.Equal("A|B", ValueBaseEx.GetValue(value));
            // For the two stripped values "A|B", GetText gives the multiple-values text instead of
            // the content.
            Assert.Equal("<Flera värden finns>", ValueBaseEx.GetText(value));

            ValueBaseEx.SetValue(value, "C");
            Assert.Equal("C|$|?", value.Value);
            Assert.Equal("C", ValueBaseEx.GetText(value));
            // The new content "D" comes back carrying the markers currently on the value.
            Assert.Equal("D|$|?", ValueBaseEx.ReDecorateFromDefaultValue(value, "D"));

            ValueBaseEx.SetCanBeEmpty(value, false);
            // Clearing one flag removes only its own marker and leaves the other.
            Assert.Equal("C|?", value.Value);
            Assert.False(ValueBaseEx.GetCanBeEmpty(value));
            ValueBaseEx.SetCanBeNull(value, false);
            Assert.Equal("C", value.Value);

            FilterBase tb = FilterUtil.GetFilterInstanceOf(EnumFilterType.TextBox);
            Assert.False(tb.AllowNullValue);
            // Setting allow-null on the first default value makes the filter's AllowNullValue
            // true, so the filter reads this flag from its default values.
            ValueBaseEx.SetCanBeNull(tb.DefaultValues.ValuesList[0], true);
            Assert.True(tb.AllowNullValue);
        }

        [Fact]
        public void MarkersOnAnEmptyValueStandAlone()
        {
            ValueFast value = new ValueFast();
            ValueBaseEx.SetCanBeEmpty(value, true);
            // With empty content the marker stands alone, with no leading "|".
            Assert.Equal("$", value.Value);
            ValueBaseEx.SetCanBeNull(value, true);
            Assert.Equal("$|?", value.Value);
            Assert.Equal(string.Empty, ValueBaseEx.GetValue(value));
            Assert.Equal("$|?", ValueBaseEx.ReDecorateFromDefaultValue(value, string.Empty));
            ValueBaseEx.SetValue(value, string.Empty);
            // Setting empty content keeps the markers that are already there.
            Assert.Equal("$|?", value.Value);
        }

        [Fact]
        public void OnlyFastValuesLoseTheirMarkers()
        {
            ValueFilter value = new ValueFilter("A|$");
            // Unlike a ValueFast, a ValueFilter keeps "$" in both GetValue and GetText, even
            // though AllowEmptyValue still reports the flag.
            Assert.Equal("A|$", ValueBaseEx.GetValue(value));
            Assert.Equal("A|$", ValueBaseEx.GetText(value));
            Assert.True(value.AllowEmptyValue);
        }
    }
}
