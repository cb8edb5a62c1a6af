/*
 * Exercises udSysConstValidation, which turns keyword texts into values built from the current
 * date or from a udCurrentCompanyUserValues object and returns other text unchanged. It also
 * checks the mapping between keyword texts and udSystemDefinedTypes members in both directions,
 * and the text that ValueSystem reports for the session and no-value members.
 */
using System;
using Cydemex.TalroZa.Utdata.Common;
using Cydemex.TalroZa.Utdata.Types;
using Xunit;

namespace Utdata.Common.Tests
{
    public class SystemConstantTests
    {
        [Fact]
        public void KeywordsResolveFromTheDateAndTheUserValues()
        {
            udCurrentCompanyUserValues app = new udCurrentCompanyUserValues();
            app.CompanyId = 42;
            app.Period = "202403";
            udSysConstValidation v = new udSysConstValidation();
            DateTime today = DateTime.Now.Date;
            DateTime firstOfMonth = new DateTime(today.Year, today.Month, 1);

            // The expected formats differ by keyword: "Idag" with an offset gives a short date,
            // while "Sista i föreg mån" and "första i år" give ISO-style yyyy-MM-dd text.
            Assert.Equal(today.AddDays(-1).ToShortDateString(), v.Validate("Idag-1", app));
            Assert.Equal(today.ToShortDateString(), v.Validate("Idag", app));
            // The last day of the previous month is the first of the current month minus one day;
            // for example, the first of March minus one day gives the last day of February.
            Assert.Equal(firstOfMonth.AddDays(-1).ToString("yyyy-MM-dd"), v.Validate("Sista i föreg mån", app));
            Assert.Equal(today.Year + "-01-01", v.Validate("första i år", app));
            Assert.Equal(today.Year.ToString(), v.Validate("I år", app));
            Assert.Equal("42", v.Validate("Företagsnummer", app));
            Assert.Equal("202403", v.Validate("Period", app));
            Guid guid;
            // The session keyword only has to yield text that parses as a Guid, so its exact value
            // is not fixed.
            Assert.True(Guid.TryParse(v.Validate("SessionsId", app), out guid));
            Assert.Equal("vanlig text", v.Validate("vanlig text", app));

            ValueSystem session = new ValueSystem(udSystemDefinedTypes.UDS_SESSIONID);
            // Two reads of Value on the same instance give the same text, so the session id is
            // fixed per instance rather than made anew on each read.
            Assert.Equal(session.Value, session.Value);
            Assert.Equal("-- Inget värde --", new ValueSystem(udSystemDefinedTypes.UDS_NOVALUE).Value);
        }

        [Fact]
        public void KeywordTextsConvertBothWays()
        {
            foreach (udSystemDefinedTypes t in Enum.GetValues(typeof(udSystemDefinedTypes)))
            {
                // Each member whose text is non-empty must parse back to that same member; members
                // with empty text, such as UDS_NOVALUE here, are skipped.
                string text = udSysConstValidation.SystemDefinedTypeToString(t, false);
                if (text != string.Empty)
                    Assert.Equal(t, udSysConstValidation.StringToSystemDefinedType(text));
            }
            Assert.Equal("Företagsnummer", udSysConstValidation.SystemDefinedTypeToString(udSystemDefinedTypes.UDS_COMPANY, false));
            // Lowercase "idag" matches no member and gives UDS_UNDEFINED.
            Assert.Equal(udSystemDefinedTypes.UDS_UNDEFINED, udSysConstValidation.StringToSystemDefinedType("idag"));
            // With true, a non-date member such as UDS_COMPANY gives empty text, while UDS_NOVALUE
            // gives the no-value text, which SystemDefinedTypeToString with false leaves empty.
            Assert.Equal(string.Empty, udSysConstValidation.SystemDateDefinedTypeToString(udSystemDefinedTypes.UDS_COMPANY, true));
            Assert.Equal("-- Inget värde --", udSysConstValidation.SystemDateDefinedTypeToString(udSystemDefinedTypes.UDS_NOVALUE, true));
            Assert.Equal(string.Empty, udSysConstValidation.SystemDefinedTypeToString(udSystemDefinedTypes.UDS_NOVALUE, false));
        }

        [Fact]
        public void AnOffsetCountsOnlyRightAfterTheKeyword()
        {
            udSysConstValidation v = new udSysConstValidation();
            DateTime today = DateTime.Now.Date;
            // Date keywords resolve even when the user-values argument is null.
            Assert.Equal(today.AddDays(2).ToShortDateString(), v.Validate("Idag+2", null));
            // A non-numeric offset is dropped, leaving today, and text in front of the keyword
            // also yields today without the -1.
            Assert.Equal(today.ToShortDateString(), v.Validate("Idag+x", null));
            Assert.Equal(today.ToShortDateString(), v.Validate("Se Idag-1", null));
        }
    }
}
