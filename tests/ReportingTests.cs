/*
 * Checks the SQL texts that CommonData.getTSQL builds from its string arguments, the naming rule
 * of udSQLArgument, and the cost buckets GlobalReporting assigns to report names.
 */
using System;
using Cydemex.TalroZa.Utdata.Common;
using Cydemex.TalroZa.Utdata.Types;
using Xunit;

namespace Utdata.Common.Tests
{
    public class ReportingTests
    {
        [Fact]
        public void EveryCommandHasItsSqlText()
        {
            // Eight distinct numbers, so each assertion shows which argument landed in which
            // place.
            string[] args = new[] { "11", "12", "13", "14", "15", "16", "17", "18" };
            foreach (udTransactSQLCommands command in Enum.GetValues(typeof(udTransactSQLCommands)))
                Assert.NotEqual(string.Empty, CommonData.getTSQL(command, args).Trim());

            Assert.Contains("where lop_nr_anv = 11", CommonData.getTSQL(udTransactSQLCommands.GetUtberedningsGrupper, args));
            // The second and third arguments fill the two placeholders of this command.
            Assert.Contains("WHERE [LOP_NR_INSTALLNING] =12 AND [LOP_NR_ANV]=13", CommonData.getTSQL(udTransactSQLCommands.pUpdateUD_INSTALLNING2, args));
            // An empty second argument drops the company-name condition; a non-empty one goes into
            // the IN list exactly as given, quotes included.
            Assert.DoesNotContain("FORETAGSNAMN", CommonData.getTSQL(udTransactSQLCommands.GetFtgsByLogin, new[] { "11", string.Empty }));
            Assert.Contains("[FORETAGSNAMN] IN ('A')", CommonData.getTSQL(udTransactSQLCommands.GetFtgsByLogin, new[] { "11", "'A'" }));
            string insert = CommonData.getTSQL(udTransactSQLCommands.pInsertUD_INSTALLNING4605, args);
            Assert.Contains("[LOP_NR_DATADEFINITION],[NAMN],[LOP_NR_FORMAT],[AKTIV])", insert);
            // The insert takes the first six arguments in order.
            Assert.Contains("VALUES(11,12,13,14,15,16)", insert);
            string columns = CommonData.getTSQL(udTransactSQLCommands.GetOneSQLTable, new[] { "@t", "@c" });
            // Parameter names pass through as text, so the SQL refers to parameters the caller
            // supplies.
            Assert.Contains("@table_name = @t,", columns);
            Assert.Contains("@column_name = @c", columns);
            Assert.Contains(" t1.name IN (@t0,@t1)", CommonData.getTSQL(udTransactSQLCommands.GetSQLTablesAndColumns, new[] { "@t0,@t1" }));
        }

        [Fact]
        public void ArgumentNamesStartWithAnAt()
        {
            // An '@' is added when missing and not doubled when present; the fourth argument sets
            // PassThruSQL.
            Assert.Equal("@id", new udSQLArgument("id", default(DbParameterColumnTypes), 1).Name);
            udSQLArgument arg = new udSQLArgument("@id", default(DbParameterColumnTypes), 1, true);
            Assert.Equal("@id", arg.Name);
            Assert.True(arg.PassThruSQL);
        }

        [Fact]
        public void ReportsCostByTheirBucket()
        {
            Assert.Equal(ReportingCosts.Adresslista, GlobalReporting.CostOfReport("Personallista"));
            Assert.Equal(600, (int)GlobalReporting.CostOfReport("BemanningsrapportSchema"));
            // Names match case-sensitively; an unknown or null name falls back to
            // EstimatedCostALorExpertReport.
            Assert.Equal(ReportingCosts.EstimatedCostALorExpertReport, GlobalReporting.CostOfReport("personallista"));
            Assert.Equal(ReportingCosts.EstimatedCostALorExpertReport, GlobalReporting.CostOfReport(null));
        }
    }
}
