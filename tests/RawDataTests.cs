/*
 * Checks how udPrepareRawData flattens a DataSet with parent-child relations into one table. The
 * helpers build a Person table related to a Lon table through Id and PId. The tests add a Konto
 * level to show that each output row is one chain of related rows, with parent columns before
 * child columns.
 */
using System.Collections.Generic;
using System.Data;
using Cydemex.TalroZa.Utdata.Common;
using Xunit;

namespace Utdata.Common.Tests
{
    public class RawDataTests
    {
        /// <summary>
        /// Columns named Namn or Konto are strings and all others are ints, so the row arrays must
        /// match that order and type.
        /// </summary>
        static DataTable Table(DataSet ds, string name, string[] columns, params object[][] rows)
        {
            DataTable dt = ds.Tables.Add(name);
            foreach (string c in columns)
                dt.Columns.Add(c, c == "Namn" || c == "Konto" ? typeof(string) : typeof(int));
            foreach (object[] r in rows)
                dt.Rows.Add(r);
            return dt;
        }

        static DataSet PersonLon()
        {
            DataSet ds = new DataSet();
            DataTable person = Table(ds, "Person", new[] { "Id", "Namn" }, new object[] { 1, "Anna" }, new object[] { 2, "Bo" });
            DataTable lon = Table(ds, "Lon", new[] { "LId", "PId", "Belopp" }, new object[] { 10, 1, 100 }, new object[] { 11, 1, 200 }, new object[] { 12, 2, 300 });
            ds.Relations.Add("PersonLon", person.Columns["Id"], lon.Columns["PId"]);
            return ds;
        }

        /// <summary>
        /// Each row becomes its values joined by spaces; a DBNull prints as nothing, so missing
        /// child columns show as trailing spaces.
        /// </summary>
        static List<string> Rows(DataTable dt)
        {
            List<string> rows = new List<string>();
            foreach (DataRow row in dt.Rows)
                rows.Add(string.Join(" ", row.ItemArray));
            return rows;
        }

        [Fact]
        public void EachRowIsOnePathFromMasterToLeaf()
        {
            DataSet ds = PersonLon();
            DataTable konto = Table(ds, "Konto", new[] { "LId", "Konto" }, new object[] { 10, "K1" }, new object[] { 10, "K2" }, new object[] { 11, "K3" }, new object[] { 12, "K4" });
            ds.Relations.Add("LonKonto", ds.Tables["Lon"].Columns["LId"], konto.Columns["LId"]);

            // Anna's Lon row 10 has two Konto rows and so gives two output rows, while Lon rows 11
            // and 12 give one each: four in all.
            DataTable dt = udPrepareRawData.ExtractRelationalData(ds, "Person");
            Assert.Equal(new List<string>
            {
                "1 Anna 10 1 100 10 K1",
                "1 Anna 10 1 100 10 K2",
                "1 Anna 11 1 200 11 K3",
                "2 Bo 12 2 300 12 K4"
            }, Rows(dt));

            // Removes K3, the only Konto row of Lon 11; that Lon row still yields an output row,
            // with both Konto columns empty.
            konto.Rows.RemoveAt(2);
            dt = udPrepareRawData.ExtractRelationalData(ds, "Person");
            Assert.Equal("1 Anna 11 1 200  ", Rows(dt)[2]);
        }

        [Fact]
        public void TwoTablesGiveOneRowPerChild()
        {
            DataTable dt = udPrepareRawData.ExtractRelationalData(PersonLon(), "Person");
            Assert.Equal(new List<string> { "1 Anna 10 1 100", "1 Anna 11 1 200", "2 Bo 12 2 300" }, Rows(dt));

            DataSet ds = PersonLon();
            ds.Tables["Lon"].TableName = "PersonLon";
            // With the child table as master, each row starts with its own three columns, followed
            // by its parent's two.
            dt = udPrepareRawData.ExtractRelationalData(ds, "PersonLon");
            Assert.Equal(new List<string> { "10 1 100 1 Anna", "11 1 200 1 Anna", "12 2 300 2 Bo" }, Rows(dt));
        }

        [Fact]
        public void UnfoldingNamesColumnsByTableAndFallsBackToTheFirstTable()
        {
            DataSet ds = PersonLon();
            string master = "Lon";
            // Unfolded columns are named table_column with the master table first: Lon's three
            // columns take indexes 0 to 2, then Person_Id is 3 and Person_Namn is 4.
            DataTable dt = udPrepareRawData.UnfoldDataSetIntoDataTable(ds, ref master);
            Assert.Equal("Lon_LId", dt.Columns[0].ColumnName);
            Assert.Equal("Person_Namn", dt.Columns[4].ColumnName);

            master = "Saknas";
            // An unknown master name is replaced, through the ref parameter, by the first table's
            // name, and that table then leads the columns.
            dt = udPrepareRawData.UnfoldDataSetIntoDataTable(ds, ref master);
            Assert.Equal("Person", master);
            Assert.Equal("Person_Id", dt.Columns[0].ColumnName);
        }
    }
}
