/*
 * Builds T-SQL command text for one chosen operation without running it. getTSQL switches on a
 * udTransactSQLCommands value, appends that case's statement lines to a StringBuilder, places the
 * caller's args at fixed positions and returns the text. The class holds no state, so each call
 * depends only on its two arguments. Several cases return batches of statements whose order
 * matters. Some cases only work when called in a set order relative to others, for example a
 * delete that reads a table that another case clears. Keys for UD_DATADEFINITION and
 * UD_INSTALLNING are not created by the inserts: they arrive as args[0], and separate cases
 * compute MAX+1 values for them.
 */
using System.Text;
using Cydemex.TalroZa.Utdata.Types;

namespace Cydemex.TalroZa.Utdata.Common
{
    /// <summary>
    /// Has no fields, so every call to getTSQL depends only on the command value and the args
    /// passed with it.
    /// </summary>
    public static class  CommonData
    {
        /// <summary>
        /// Each argument stands in the text as it is given: the name of a parameter that the caller
        /// binds (udSQLArgument.Name), or SQL text that it passes through.
        /// </summary>
        public static string getTSQL(udTransactSQLCommands tsc,string[] args)
        {
            // Each piece is appended with AppendLine, so it lands on its own line. SQL Server
            // treats the line breaks as whitespace, which is why most fragments need no leading or
            // trailing space.
            System.Text.StringBuilder sql = new StringBuilder();
            // Only GetSQLTablesAndColumns checks args. Any other case that reads args[n] throws
            // IndexOutOfRangeException when fewer than n+1 items are passed, and
            // NullReferenceException when args is null. Cases that read no args, such as
            // GetModules or getLonerelKol, accept null.
            switch (tsc)
            {
                #region TransactSQL SÖKNING
                // args[0] is the LOP_NR_ANV value. DISTINCT collapses repeated NAMN/LOP_NR_ANVGRP
                // pairs that arise when the same group is linked through several BA_FTG_ANV_ANVGRP
                // rows.
                case udTransactSQLCommands.GetUtberedningsGrupper:
                    sql.AppendLine("select distinct NAMN,ba_ftg_anv_anvgrp.LOP_NR_ANVGRP ");
                    sql.AppendLine("from ba_ftg_anv_anvgrp inner join ba_anvgrp ");
                    sql.AppendLine("on (ba_ftg_anv_anvgrp.lop_nr_anvgrp = ba_anvgrp.lop_nr_anvgrp)");
                    sql.AppendLine("where lop_nr_anv = " + args[0]);
                    
                    break;
                // Builds three statements in one batch, separated by semicolons. The first inserts
                // the UD_FORMAT row, the second links it to every UD_RAPPORTGRUPP row with the
                // given APPL_ID, and the third points the definition's null-LOP_NR_ANV
                // UD_INSTALLNING rows at it. The args are args[0] NAMN, args[1] XML, args[2]
                // APPL_ID, args[3] LOP_NR_DATADEFINITION and args[4] format type, an order that
                // differs from the column order.
                case udTransactSQLCommands.InsertFormatSQL:
                    sql.AppendLine("insert into ud_format (lop_nr_format,lop_nr_format_typ,namn,xml_data,datum_skapad,datum_modifierad, MODULID)");
                    // The new key is MAX+1, with ISNULL applied before the addition. With keys up
                    // to 7 the row gets 8, but on an empty table ISNULL yields 1 and the first key
                    // is 2, unlike the GetNexLopNr cases, which start at 1. MODULID is always
                    // written as 16383.
                    sql.AppendLine("select isnull((select max(lop_nr_format) from ud_format),1)+1," + args[4] + "," + args[0] + "," + args[1] + ",getdate(),getdate(), 16383");
                    sql.AppendLine(";");

                    sql.AppendLine("insert into ud_rapportgrupp_format (lop_nr_rapportgrupp,lop_nr_format)");
                    sql.AppendLine("select ");
                    sql.AppendLine("lop_nr_rapportgrupp,");
                    // The inserted row is found again by NAMN, so args[0] must match exactly one
                    // UD_FORMAT row. With two rows of that name, the scalar subquery returns
                    // several values and SQL Server fails the statement.
                    sql.AppendLine("(select lop_nr_format from ud_format where namn =" + args[0] + ") lop_nr_format");
                    sql.AppendLine("from ud_rapportgrupp where appl_id = " + args[2]);
                    sql.AppendLine(";");
                    
                    // Runs after the insert in the same batch, so the subquery sees the new row.
                    // UD_INSTALLNING rows with a non-null LOP_NR_ANV keep their current format.
                    sql.AppendLine("update ud_installning set lop_nr_format = (select lop_nr_format from ud_format where namn =" + args[0] + ")");
                    sql.AppendLine("where lop_nr_anv is null and lop_nr_datadefinition = " + args[3]);
                    
                    break;
                case udTransactSQLCommands.UpdateFormatSQL:
                    // args[0] is the format key, args[1] the XML and args[2] the format type.
                    // DATUM_MODIFIERAD comes from the server clock, not from an argument.
                    sql.AppendLine(" UPDATE [UD_FORMAT] SET [UD_FORMAT].[XML_DATA] =" + args[1] + ",[UD_FORMAT].[DATUM_MODIFIERAD]=getdate() ,[UD_FORMAT].[LOP_NR_FORMAT_TYP]=" + args[2]);
                    sql.AppendLine(" WHERE [UD_FORMAT].[LOP_NR_FORMAT] = " + args[0]);
                    break;
                // Uses the same key in args[0], but only LOP_NR_URSPRUNG (args[1]) and the
                // modification date change; XML_DATA is left as it is.
                case udTransactSQLCommands.UpdateFormatSQL38:
                    sql.AppendLine(" UPDATE [UD_FORMAT] SET [UD_FORMAT].[LOP_NR_URSPRUNG] =" + args[1] + ",[UD_FORMAT].[DATUM_MODIFIERAD]=getdate()");
                    sql.AppendLine(" WHERE [UD_FORMAT].[LOP_NR_FORMAT] = " + args[0]);
                    break;
                // args[0] is FTG_NR and args[1] is LOP_NR_ANV. The joins keep only the
                // BA_UTBGRP_FTG row matching the AKTIV_UTBGRP and AKTIV_UTBTYP of the BA_ANV_FTG
                // row, plus the BA_UTBGRP_PER row for AKTIV_PERIOD. If any of these links is
                // missing, no row comes back.
                case udTransactSQLCommands.GetBaAndFtg212:
                    sql.AppendLine("select AKTIV_UTBGRP,AKTIV_UTBTYP,AKTIV_PERIOD,FOM_DATUM,TOM_DATUM,FOM_DATUM_AVR,");
                    sql.AppendLine("TOM_DATUM_AVR,UTBET_DATUM,PERIOD_STATUS from ba_anv_ftg ");
                    sql.AppendLine("inner join ba_utbgrp_ftg on ");
                    sql.AppendLine("(ba_anv_ftg.ftg_nr=ba_utbgrp_ftg.ftg_nr and lop_nr_utbtyp=aktiv_utbtyp ");
                    sql.AppendLine("and aktiv_utbgrp = ba_utbgrp_ftg.lop_nr_utbgrp) ");
                    sql.AppendLine("inner join ba_utbgrp_per on ");
                    sql.AppendLine("(ba_utbgrp_per.lop_nr_utbgrp = ba_utbgrp_ftg.lop_nr_utbgrp ");
                    sql.AppendLine("and ba_utbgrp_ftg.ftg_nr=ba_utbgrp_per.ftg_nr and ba_utbgrp_per.period_id=aktiv_period) ");
                    sql.AppendLine("where ba_anv_ftg.ftg_nr = " + args[0] + " and ba_anv_ftg.lop_nr_anv = " + args[1]);
                    break;
                // args[0] is TABLE_NAME and args[1] is COLUMN_NAME, the reverse of their order in
                // the WHERE clause. The CASE has no ELSE, so a type outside the list, such as
                // bigint, yields NULL. The table name is not schema-qualified, so equal table
                // names in several schemas give several rows.
                case udTransactSQLCommands.GetFieldTypeSQL:
                    sql.AppendLine("select ");
                    sql.AppendLine("CASE DATA_TYPE ");
                    // Numeric types map to 0, character types to 1, datetime to 2 and image to 3.
                    // The tabs inside the literals only align the text.
                    sql.AppendLine("WHEN 'int'\t\t\tTHEN 0");
                    sql.AppendLine("WHEN 'decimal'\tTHEN 0");
                    sql.AppendLine("WHEN 'smallint'\tTHEN 0");
                    sql.AppendLine("WHEN 'numeric'\tTHEN 0");
                    sql.AppendLine("WHEN 'tinyint'\tTHEN 0");
                    sql.AppendLine("WHEN 'float'\t\tTHEN 0");
                    sql.AppendLine("WHEN 'real'\t\t\tTHEN 0");
                    sql.AppendLine("WHEN 'bit'\t\t\tTHEN 0");
                    sql.AppendLine("WHEN 'char'\t\t\tTHEN 1");
                    sql.AppendLine("WHEN 'text'\t\t\tTHEN 1");
                    sql.AppendLine("WHEN 'varchar'\tTHEN 1");
                    sql.AppendLine("WHEN 'nvarchar'\tTHEN 1");
                    sql.AppendLine("WHEN 'image'\t\tTHEN 3");
                    sql.AppendLine("WHEN 'datetime'\tTHEN 2");
                    sql.AppendLine("END ");
                    sql.AppendLine("from INFORMATION_SCHEMA.COLUMNS where column_name = " + args[1] + " AND TABLE_NAME =" + args[0]);
                    break;
                case udTransactSQLCommands.GetFieldIsNullable:
                    // Turns the YES/NO text into a number: 'NO' gives 0 and anything else gives 1.
                    // The args follow the same order as in GetFieldTypeSQL.
                    sql.AppendLine("select case when is_nullable = 'NO' then 0 else 1 end is_nullable");
                    sql.AppendLine("from INFORMATION_SCHEMA.COLUMNS where column_name = " + args[1] + " AND TABLE_NAME =" + args[0]);
                    break;
                // Counts the chains that run from data definition args[0], through its
                // UD_INSTALLNING row with null LOP_NR_ANV, its UD_FORMAT, each
                // UD_DISTRIBUTION_KALLA of that format and the UD_DISTRIBUTION row, to an existing
                // BA_ANV row. A break anywhere drops that chain, so 0 means none is complete.
                case udTransactSQLCommands.GetExpReceiverSQL:
                    sql.AppendLine("SELECT count(*) FROM ");
                    sql.AppendLine("UD_DATADEFINITION");
                    sql.AppendLine("INNER JOIN ");
                    sql.AppendLine("UD_INSTALLNING");
                    sql.AppendLine("ON (UD_INSTALLNING.LOP_NR_DATADEFINITION = UD_DATADEFINITION.LOP_NR_DATADEFINITION ");
                    sql.AppendLine("AND UD_DATADEFINITION.LOP_NR_DATADEFINITION = " + args[0] + " AND LOP_NR_ANV IS NULL )");
                    sql.AppendLine("INNER JOIN ");
                    sql.AppendLine("UD_FORMAT");
                    sql.AppendLine("ON (UD_FORMAT.LOP_NR_FORMAT = UD_INSTALLNING.LOP_NR_FORMAT )");
                    sql.AppendLine("INNER JOIN");
                    sql.AppendLine("UD_DISTRIBUTION_KALLA");
                    sql.AppendLine("ON (UD_DISTRIBUTION_KALLA.LOP_NR_FORMAT = UD_FORMAT.LOP_NR_FORMAT)");
                    sql.AppendLine("INNER JOIN UD_DISTRIBUTION");
                    sql.AppendLine("ON (UD_DISTRIBUTION_KALLA.LOP_NR_DISTRIBUTION = UD_DISTRIBUTION.LOP_NR_DIST)");
                    sql.AppendLine("INNER JOIN BA_ANV ");
                    sql.AppendLine("ON (UD_DISTRIBUTION.LOP_NR_ANV = BA_ANV.LOP_NR_ANV)");
                    break;
                // args[0] must be a complete condition placed after WHERE. The query returns one
                // row holding 1 when it is true, and no rows when it is false or unknown. SQL
                // Server rejects the batch when the text is not a valid condition.
                case udTransactSQLCommands.TesteCriteria:
                    sql.AppendLine("SELECT 1 where " + args[0]);
                    break;
                // Evaluates args[0] as a select-list expression and returns its value in a single
                // row.
                case udTransactSQLCommands.TestePeriod:
                    sql.AppendLine("SELECT " + args[0]);
                    break;
                #endregion
                #region TransactSQL DELETE
                // Builds seven DELETE statements in one batch, all scoped to the
                // UD_DISTRIBUTION_KALLA rows whose UD_INSTALLNING belongs to data definition
                // args[0], whatever its LOP_NR_ANV. UD_DISTRIBUTION_KALLA is deleted last because
                // every earlier subquery reads it; moving it up would leave the other tables' rows
                // in place. The subqueries also join UD_INSTALLNING, so this must run before
                // DeleteDataDefFromUD_INSTALLNING.
                case udTransactSQLCommands.DeleteDelTablesSQL2:
                    sql.AppendLine("DELETE UD_DISTRIBUTIONSBEGREPP_EPOST ");
                    sql.AppendLine("WHERE LOP_NR_KALLA IN ");
                    sql.AppendLine("\t(SELECT LOP_NR_KALLA FROM UD_DISTRIBUTION_KALLA ");
                    sql.AppendLine("\tINNER JOIN UD_INSTALLNING ");
                    sql.AppendLine("\tON UD_DISTRIBUTION_KALLA.LOP_NR_INSTALLNING = UD_INSTALLNING.LOP_NR_INSTALLNING ");
                    // AppendFormat adds no line break, so the closing parenthesis appended next
                    // lands on the same line. The statements need no semicolons because T-SQL
                    // accepts consecutive DELETE statements separated by whitespace.
                    sql.AppendFormat("\tWHERE UD_INSTALLNING.LOP_NR_DATADEFINITION = {0} ", args[0]);
                    sql.AppendLine(")");
                    sql.AppendLine("DELETE UD_DISTRIBUTIONSBEGREPP_DOK ");
                    sql.AppendLine("WHERE LOP_NR_KALLA IN ");
                    sql.AppendLine("\t(SELECT LOP_NR_KALLA FROM UD_DISTRIBUTION_KALLA ");
                    sql.AppendLine("\tINNER JOIN UD_INSTALLNING ");
                    sql.AppendLine("\tON UD_DISTRIBUTION_KALLA.LOP_NR_INSTALLNING = UD_INSTALLNING.LOP_NR_INSTALLNING ");
                    sql.AppendFormat("\tWHERE UD_INSTALLNING.LOP_NR_DATADEFINITION = {0} ", args[0]);
                    sql.AppendLine(")");
                    sql.AppendLine("DELETE UD_DISTRIBUTION_DISK ");
                    sql.AppendLine("WHERE LOP_NR_KALLA IN ");
                    sql.AppendLine("\t(SELECT LOP_NR_KALLA FROM UD_DISTRIBUTION_KALLA ");
                    sql.AppendLine("\tINNER JOIN UD_INSTALLNING ");
                    sql.AppendLine("\tON UD_DISTRIBUTION_KALLA.LOP_NR_INSTALLNING = UD_INSTALLNING.LOP_NR_INSTALLNING ");
                    sql.AppendFormat("\tWHERE UD_INSTALLNING.LOP_NR_DATADEFINITION = {0} ", args[0]);
                    sql.AppendLine(")");
                    sql.AppendLine("DELETE UD_DISTRIBUTION_DOK ");
                    sql.AppendLine("WHERE LOP_NR_KALLA IN ");
                    sql.AppendLine("\t(SELECT LOP_NR_KALLA FROM UD_DISTRIBUTION_KALLA ");
                    sql.AppendLine("\tINNER JOIN UD_INSTALLNING ");
                    sql.AppendLine("\tON UD_DISTRIBUTION_KALLA.LOP_NR_INSTALLNING = UD_INSTALLNING.LOP_NR_INSTALLNING ");
                    sql.AppendFormat("\tWHERE UD_INSTALLNING.LOP_NR_DATADEFINITION = {0} ", args[0]);
                    sql.AppendLine(")");

                    sql.AppendLine("DELETE UD_DISTRIBUTION_SKRIVARE ");
                    sql.AppendLine("WHERE LOP_NR_KALLA IN ");
                    sql.AppendLine("\t(SELECT LOP_NR_KALLA FROM UD_DISTRIBUTION_KALLA ");
                    sql.AppendLine("\tINNER JOIN UD_INSTALLNING ");
                    sql.AppendLine("\tON UD_DISTRIBUTION_KALLA.LOP_NR_INSTALLNING = UD_INSTALLNING.LOP_NR_INSTALLNING ");
                    sql.AppendFormat("\tWHERE UD_INSTALLNING.LOP_NR_DATADEFINITION = {0} ", args[0]);
                    sql.AppendLine(")");
                    sql.AppendLine("DELETE UD_DISTRIBUTION_EPOST ");
                    sql.AppendLine("WHERE LOP_NR_KALLA IN ");
                    sql.AppendLine("\t(SELECT LOP_NR_KALLA FROM UD_DISTRIBUTION_KALLA ");
                    sql.AppendLine("\tINNER JOIN UD_INSTALLNING ");
                    sql.AppendLine("\tON UD_DISTRIBUTION_KALLA.LOP_NR_INSTALLNING = UD_INSTALLNING.LOP_NR_INSTALLNING ");
                    sql.AppendFormat("\tWHERE UD_INSTALLNING.LOP_NR_DATADEFINITION = {0} ", args[0]);
                    sql.AppendLine(")");
                    // The subquery reads the table being deleted from. SQL Server evaluates it
                    // before removing rows, so every matching row goes.
                    sql.AppendLine("DELETE UD_DISTRIBUTION_KALLA ");
                    sql.AppendLine("WHERE LOP_NR_KALLA IN ");
                    sql.AppendLine("\t(SELECT LOP_NR_KALLA FROM UD_DISTRIBUTION_KALLA ");
                    sql.AppendLine("\tINNER JOIN UD_INSTALLNING ");
                    sql.AppendLine("\tON UD_DISTRIBUTION_KALLA.LOP_NR_INSTALLNING = UD_INSTALLNING.LOP_NR_INSTALLNING ");
                    sql.AppendFormat("\tWHERE UD_INSTALLNING.LOP_NR_DATADEFINITION = {0} ", args[0]);
                    sql.AppendLine(")");

                    break;


                #endregion

                #region TransactSQL SÖKNING
                // Counts UD_INSTALLNING rows of other data definitions whose LOP_NR_FORMAT is also
                // used by a row of definition args[0]; args[0] is spliced in twice. 0 means no
                // other definition shares a format with it.
                case udTransactSQLCommands.GetNonPublishedInstallationsSQL:
                    sql.AppendLine("SELECT COUNT(*) FROM UD_INSTALLNING WHERE UD_INSTALLNING.LOP_NR_DATADEFINITION <> " + args[0] + " AND LOP_NR_FORMAT ");
                    sql.AppendLine("IN (SELECT LOP_NR_FORMAT  FROM UD_INSTALLNING WHERE UD_INSTALLNING.LOP_NR_DATADEFINITION = " + args[0] + ")");
                    break;

                // Only rows with null LOP_NR_ANV are read, so per-LOP_NR_ANV rows of the same
                // definition are ignored. If several such rows exist, several formats come back.
                case udTransactSQLCommands.GetFormatFrom_LOP_NR_DATADEFINITION:
                    sql.AppendLine("select lop_nr_format from ud_installning where lop_nr_datadefinition = " + args[0] + " and lop_nr_anv is null");
                    break;
                // Narrows the GetFormatFrom_LOP_NR_DATADEFINITION lookup to formats whose NAMN
                // equals args[1]. The join to UD_FORMAT exists only to reach that name.
                case udTransactSQLCommands.GetOtherFormatForOwnAndPublicRapport:
                    sql.AppendLine("select ud_installning.lop_nr_format from ud_installning");
                    sql.AppendLine("inner join ud_format");
                    sql.AppendLine("on ud_format.lop_nr_format = ud_installning.lop_nr_format");
                    sql.AppendLine("where lop_nr_datadefinition = " + args[0] + " and lop_nr_anv is null and ud_format.Namn = " + args[1]);
                    break;
              
                // Removes every UD_INSTALLNING row of the definition, with or without LOP_NR_ANV.
                // UD_DISTRIBUTION_KALLA rows that refer to them are not touched here.
                case udTransactSQLCommands.DeleteDataDefFromUD_INSTALLNING:
                    sql.AppendLine("delete from ud_installning where lop_nr_datadefinition =" + args[0]);
                    break;
                // Its subquery reads UD_RAPPORTGRUPP_FORMAT, so this must run before
                // DeleteFormatFromUD_RAPPORTGRUPP_FORMAT for the same format. Run afterwards, it
                // finds nothing to delete.
                case udTransactSQLCommands.DeleteFormatFromUD_RAPPORTBIBLIOTEK:
                    sql.AppendLine("delete from ud_rapportbibliotek where lop_nr_rapportgrupp_format");
                    sql.AppendLine("in (select lop_nr_rapportgrupp_format from ud_rapportgrupp_format where lop_nr_format = " + args[0] + ")");
                    break;
                case udTransactSQLCommands.DeleteFormatFromUD_RAPPORTGRUPP_FORMAT:
                    sql.AppendLine("delete from ud_rapportgrupp_format where lop_nr_format = " + args[0]);
                    break;
                // Deletes by key alone; rows in other tables that carry this LOP_NR_FORMAT are not
                // removed here.
                case udTransactSQLCommands.DeleteUDFormatFromUD_FORMAT:
                    sql.AppendLine("delete from ud_format where lop_nr_format = " + args[0]);
                    break;
                // Deletes only the definition row; its UD_INSTALLNING rows are removed by
                // DeleteDataDefFromUD_INSTALLNING.
                case udTransactSQLCommands.DeleteDataDefFromUD_DATADEFINITION:
                    sql.AppendLine("delete from ud_datadefinition where lop_nr_datadefinition = " + args[0]);
                    break;
                

                // Returns how many UD_DISTRIBUTION_KALLA rows refer to UD_INSTALLNING key args[0];
                // 0 means none do.
                case udTransactSQLCommands.GetDistributionFromUD_INSTALLNING:
                    sql.AppendLine("SELECT COUNT(*) FROM UD_DISTRIBUTION_KALLA WHERE UD_DISTRIBUTION_KALLA.LOP_NR_INSTALLNING = " + args[0]);
                    break;
                // Counts columns, not tables: each syscolumns row of a user table or view (xtype
                // 'U' or 'V') that passes the name filters adds one. Reads no args.
                case udTransactSQLCommands.GetSQLTables:
                    sql.AppendLine("SELECT count(*) ");
                    sql.AppendLine("FROM dbo.syscolumns AS c1 ");
                    sql.AppendLine("INNER JOIN dbo.sysobjects AS t1 ");
                    sql.AppendLine("ON c1.id = t1.id and t1.xtype ");
                    sql.AppendLine("IN ('U','V') AND t1.name NOT LIKE 'VY_F%' AND t1.name NOT LIKE 'SH_' ");
                    break;
                // Lists every column of user tables and views with its type, ordered by object
                // type, table and column. The empty-string and 0 columns are fixed values returned
                // with each row.
                case udTransactSQLCommands.GetSQLTablesAndColumns:
                    sql.AppendLine("SELECT t1.[name] TNAME,'' TDESCRIPTION, ");
                    sql.AppendLine("c1.[name] FNAME, '' FDESCRIPTION, ");
                    // xtype is a fixed-width char column, so RTRIM removes the padding from values
                    // such as 'U'.
                    sql.AppendLine(" 0 TATTRIBUTE, 0 FATTRIBUTE, RTRIM(t1.xtype)XTYPE,");
                    sql.AppendLine("FDATA_TYPE=");
                    sql.AppendLine("( ");
                    sql.AppendLine("SELECT ");
                    // Uses the same mapping as GetFieldTypeSQL, except that datetime gives 1 here
                    // instead of 2. ELSE 1 makes every unlisted type, for example bigint, come
                    // back as 1 rather than NULL.
                    sql.AppendLine("CASE a1.[name] ");
                    sql.AppendLine("WHEN 'int'\t\t\tTHEN 0");
                    sql.AppendLine("WHEN 'decimal'\tTHEN 0");
                    sql.AppendLine("WHEN 'smallint'\tTHEN 0");
                    sql.AppendLine("WHEN 'numeric'\tTHEN 0");
                    sql.AppendLine("WHEN 'tinyint'\tTHEN 0");
                    sql.AppendLine("WHEN 'float'\t\tTHEN 0");
                    sql.AppendLine("WHEN 'real'\t\t\tTHEN 0");
                    sql.AppendLine("WHEN 'bit'\t\t\tTHEN 0");
                    sql.AppendLine("WHEN 'char'\t\t\tTHEN 1");
                    sql.AppendLine("WHEN 'text'\t\t\tTHEN 1");
                    sql.AppendLine("WHEN 'varchar'\tTHEN 1");
                    sql.AppendLine("WHEN 'nvarchar'\tTHEN 1");
                    sql.AppendLine("WHEN 'image'\t\tTHEN 3");
                    sql.AppendLine("WHEN 'datetime'\tTHEN 1");
                    sql.AppendLine("ELSE 1");
                    sql.AppendLine("END ");
                    sql.AppendLine("FROM dbo.systypes AS a1 ");
                    sql.AppendLine("WHERE a1.xusertype = c1.xusertype ");
                    sql.AppendLine(")");
                    // FDATA_TYPE2 returns the raw systypes name next to the mapped number, looked
                    // up by the same xusertype match.
                    sql.AppendLine(",FDATA_TYPE2=( SELECT a1.[name] FROM dbo.systypes AS a1 WHERE a1.xusertype = c1.xusertype) ");
                    sql.AppendLine("FROM dbo.syscolumns AS c1 ");
                    sql.AppendLine("INNER JOIN dbo.sysobjects AS t1 ");
                    sql.AppendLine("ON c1.id = t1.id and RTRIM(t1.xtype) ");
                    // Tables whose names start with 'sys' or 'VY_F' are left out. The text has no
                    // WHERE yet, so the optional filter below must open with WHERE rather than
                    // AND.
                    sql.AppendLine("IN ('U','V') AND t1.name NOT LIKE 'VY_F%' AND t1.name NOT LIKE 'sys%' ");
                    
                    // The table filter is optional: it is added only when args is non-null and
                    // non-empty and args[0] still has text after TrimEnd. A null args[0] throws
                    // NullReferenceException at TrimEnd.
                    if (args != null)
                    {
                        if (args.Length > 0)
                        {
                            if(args[0].TrimEnd()!="")
                            {
                                sql.AppendLine(" WHERE ");

                                // args[0] goes inside IN (...), so it has to be a comma-separated
                                // list such as 'A','B'; a single value works as a one-item list.
                                sql.AppendLine(" t1.name IN (" + args[0].TrimEnd() + ")");
                            }
                        }
                    }

                    // ORDER BY comes after the optional WHERE, so the text stays valid in both
                    // branches.
                    sql.AppendLine(" order by t1.xtype, t1.name, c1.name");
                    break;

                // Calls sp_columns with a named table (args[0]) and column (args[1]). The comma at
                // the end of the first line joins the two parameters across the line break.
                case udTransactSQLCommands.GetOneSQLTable:
                    sql.AppendLine("EXEC sp_columns @table_name = " + args[0] + ",");
                    sql.AppendLine("@column_name = " + args[1]);
                    break;
                // Reads no args and returns every data definition with its null-LOP_NR_ANV
                // UD_INSTALLNING row and that row's UD_FORMAT. APPL_ID is the literal 10000, and
                // the format XML is aliased xml_dataR to keep it apart from the definition's
                // XML_DATA.
                case udTransactSQLCommands.getStandardDataDefinition:
                    sql.AppendLine("select 10000 appl_id, ud_datadefinition.namn,ud_datadefinition.xml_data,");
                    sql.AppendLine(" ud_installning.xml_urval,ud_datadefinition.lop_nr_datadefinition,ud_format.xml_data xml_dataR,");
                    sql.AppendLine(" ud_format.namn,ud_format.lop_nr_format");
                    sql.AppendLine(" from ud_datadefinition inner join ud_installning");
                    sql.AppendLine(" on (ud_datadefinition.lop_nr_datadefinition = ud_installning.lop_nr_datadefinition and ud_installning.lop_nr_anv is null)");
                    sql.AppendLine(" inner join ud_format on (ud_installning.lop_nr_format=ud_format.lop_nr_format)");                                                            
                    
                    break;
                // Returns the same eight columns, in the same order, as getStandardDataDefinition.
                // It is limited to formats attached through UD_RAPPORTGRUPP_FORMAT to a
                // UD_RAPPORTGRUPP with FTG_NR args[0] and APPL_ID 10000. Here both XML columns
                // keep the name xml_data, and a format linked to several such groups repeats its
                // row.
                case udTransactSQLCommands.GetOneComposit:
                    sql.AppendLine("select ud_rapportgrupp.appl_id,ud_datadefinition.namn,ud_datadefinition.xml_data,");
                    sql.AppendLine("ud_installning.xml_urval,ud_datadefinition.lop_nr_datadefinition,ud_format.xml_data,");
                    sql.AppendLine("ud_format.namn,ud_format.lop_nr_format");
                    sql.AppendLine("from ");
                    sql.AppendLine("ud_datadefinition");
                    sql.AppendLine("inner join ud_installning");
                    sql.AppendLine("on (ud_datadefinition.lop_nr_datadefinition = ud_installning.lop_nr_datadefinition and ud_installning.lop_nr_anv is null)");
                    sql.AppendLine("inner join ud_rapportgrupp_format");
                    sql.AppendLine("on (ud_installning.lop_nr_format = ud_rapportgrupp_format.lop_nr_format)");
                    sql.AppendLine("inner join ud_format on (ud_rapportgrupp_format.lop_nr_format=ud_format.lop_nr_format)");
                    sql.AppendLine("inner join ud_rapportgrupp");
                    sql.AppendLine("on  (ud_rapportgrupp_format.lop_nr_rapportgrupp = ud_rapportgrupp.lop_nr_rapportgrupp and ud_rapportgrupp.ftg_nr =" + args[0] + " and ud_rapportgrupp.appl_id=10000)");
                    sql.AppendLine("order by ud_datadefinition.namn\t\t\t");
                    break;


                // Skips BA_APPL rows whose text is empty or a single dash. Reads no args.
                case udTransactSQLCommands.GetModules:
                    sql.AppendLine("SELECT APPL_TXT, APPL_ID FROM BA_APPL WHERE APPL_TXT <> '' AND APPL_TXT <> '-' ORDER BY APPL_ID");
                    break;
                // args[0] is LOP_NR_ANV and args[1] an optional list for IN (...) on FORETAGSNAMN;
                // an empty args[1] drops that filter. DISTINCT leaves one FTG_NR per company, even
                // when it is reached through several groups.
                case udTransactSQLCommands.GetFtgsByLogin:
                    sql.AppendLine("SELECT DISTINCT [BA_FTG_ANV_ANVGRP].[FTG_NR] FROM [BA_FTG_ANV_ANVGRP] INNER JOIN [BA_ANVGRP] ");
                    sql.AppendLine("ON ([BA_FTG_ANV_ANVGRP].[LOP_NR_ANVGRP]=[BA_ANVGRP].[LOP_NR_ANVGRP]) ");
                    sql.AppendLine("INNER JOIN [BA_PERSONPROFIL] ON ([BA_PERSONPROFIL].LOP_NR_PERSONPROFIL = [BA_ANVGRP].LOP_NR_PERSONPROFIL )");
                    sql.AppendLine("INNER JOIN [BA_FTG] ON ([BA_FTG].[FTG_NR] = [BA_FTG_ANV_ANVGRP].[FTG_NR])");
                    sql.AppendLine("WHERE [BA_FTG_ANV_ANVGRP].[LOP_NR_ANV]=" + args[0] + " AND TYP IN ('N','S','E')");
                    
                    if (args[1] != string.Empty)
                    {
                        sql.AppendLine(" AND [BA_FTG].[FORETAGSNAMN] IN (" + args[1] + ")");
                    }

					break;
                // Works like GetFtgsByLogin, but is also restricted to group args[2] and returns
                // the group number beside FTG_NR. args needs three items even when args[1] is
                // empty.
                case udTransactSQLCommands.GetFtgsByLogin2:
                    sql.AppendLine("SELECT DISTINCT [BA_FTG_ANV_ANVGRP].[FTG_NR],[BA_ANVGRP].[LOP_NR_ANVGRP] FROM [BA_FTG_ANV_ANVGRP] INNER JOIN [BA_ANVGRP] ");
                    sql.AppendLine("ON ([BA_FTG_ANV_ANVGRP].[LOP_NR_ANVGRP]=[BA_ANVGRP].[LOP_NR_ANVGRP]) ");
                    sql.AppendLine("INNER JOIN [BA_PERSONPROFIL] ON ([BA_PERSONPROFIL].LOP_NR_PERSONPROFIL = [BA_ANVGRP].LOP_NR_PERSONPROFIL )");
                    sql.AppendLine("INNER JOIN [BA_FTG] ON ([BA_FTG].[FTG_NR] = [BA_FTG_ANV_ANVGRP].[FTG_NR])");
                    sql.AppendLine("WHERE [BA_FTG_ANV_ANVGRP].[LOP_NR_ANV]=" + args[0] + " AND TYP IN ('N','S','E') ");
                    sql.AppendLine("AND [BA_FTG_ANV_ANVGRP].LOP_NR_ANVGRP =" + args[2]);
                    if (args[1] != string.Empty)
                    {
                        sql.AppendLine(" AND [BA_FTG].[FORETAGSNAMN] IN (" + args[1] + ")");
                    }
                    sql.AppendLine("ORDER BY [BA_FTG_ANV_ANVGRP].[FTG_NR],[BA_ANVGRP].[LOP_NR_ANVGRP]");
                    break;
                // A stored procedure call without EXEC is allowed only as the first statement of a
                // batch, which holds here because the text contains nothing else. ToString on a
                // string returns it unchanged, and throws when args[0] is null.
                case udTransactSQLCommands.GetSQLForeignKeys:
                    sql.AppendLine("sp_fkeys " + args[0].ToString());
                    break;
                case udTransactSQLCommands.GetSQLTablesByName:
                    sql.AppendLine("sp_tables " + args[0].ToString());
                    break; 
                case udTransactSQLCommands.GetSQLPrimaryKeys:
                    sql.AppendLine("sp_pkeys " + args[0].ToString());
                    break; 
                case udTransactSQLCommands.GetSQLColumns:
                    sql.AppendLine("sp_columns " + args[0].ToString());
                    break; 

                #endregion

                #region TransactSQL UD_DATADEFINITION
                // All eight values come from args in column order, dates included, so the caller
                // supplies the key and DATUM_SKAPAD. Nothing here reads the current server time.
                case udTransactSQLCommands.InsertUD_DATADEFINITION:
                    sql.AppendLine("INSERT INTO [UD_DATADEFINITION]([LOP_NR_DATADEFINITION], [NAMN], [BESKRIVNING], [XML_DATA],[DATUM_SKAPAD],[DATUM_MODIFIERAD],[XML_DEFINITION_INFO],[LOP_NR_URSPRUNG])");
                    sql.AppendLine(" VALUES(" + args[0] + "," + args[1] + "," + args[2] + "," + args[3] + "," + args[4] + "," + args[5] + "," + args[6] + "," + args[7] + ")");
                    break;
                // Returns XML_DATA of one definition. The next case reads XML_DEFINITION_INFO for
                // the same key.
                case udTransactSQLCommands.GetStandardSQLRapportDefinitions:
                    sql.AppendLine("SELECT [xml_data] FROM [UD_DATADEFINITION] WHERE [LOP_NR_DATADEFINITION] =" + args[0]);
                    break;
                case udTransactSQLCommands.GetStandardSQLRapportDefinitionsInfo:
                    sql.AppendLine("SELECT [XML_DEFINITION_INFO] FROM [UD_DATADEFINITION] WHERE [LOP_NR_DATADEFINITION] =" + args[0]);
                    break;
                // Reads no args and lists all definitions sorted by NAMN.
                case udTransactSQLCommands.GetAllUD_RapportDefinitions:
                    sql.AppendLine("select ud_datadefinition.lop_nr_datadefinition,ud_datadefinition.namn,ud_datadefinition.beskrivning,ud_datadefinition.DATUM_SKAPAD,ud_datadefinition.DATUM_MODIFIERAD from ");
                    sql.AppendLine("ud_datadefinition");
                    sql.AppendLine("order by ud_datadefinition.namn");			
					break;
                // Computes the next key as MAX+1, with ISNULL around the sum: an empty table gives
                // 1, and keys up to 41 give 42. Two callers that read it before either one inserts
                // get the same number.
                case udTransactSQLCommands.GetNexLopNr_UD_DATADEFINITION:
                    sql.AppendLine("SELECT ISNULL(MAX([LOP_NR_DATADEFINITION])+1,1) FROM [UD_DATADEFINITION]");
                    break;
                // args[0] is the key and is used only in WHERE. args[1] to args[6] fill the six
                // SET columns in order, so DATUM_SKAPAD never changes here.
                case udTransactSQLCommands.UpdateUD_DATADEFINITION:
                    sql.AppendLine("UPDATE [UD_DATADEFINITION] SET [NAMN]=" + args[1] + ", [BESKRIVNING]=" + args[2] + ", [XML_DATA]=" + args[3] + ", [DATUM_MODIFIERAD]=" + args[4] + ", [XML_DEFINITION_INFO]=" + args[5] + ",[LOP_NR_URSPRUNG]=" + args[6]);
                    sql.AppendLine(" WHERE [LOP_NR_DATADEFINITION] =" + args[0]);
                    break;
                #endregion

                #region TransactSQL UD_INSTALLNING
                // Looks up the UD_INSTALLNING key for definition args[0] among rows with null
                // LOP_NR_ANV. If no such row exists, the result is empty.
                case udTransactSQLCommands.pGetUD_INSTALLNING:
                    sql.AppendLine("SELECT [UD_INSTALLNING].[LOP_NR_INSTALLNING] FROM [UD_INSTALLNING]");
                    sql.AppendLine(" WHERE [UD_INSTALLNING].[LOP_NR_DATADEFINITION]=" + args[0] + " AND LOP_NR_ANV IS NULL");
                    break;
                // Returns XML_URVAL of one UD_INSTALLNING row, selected by key args[0].
                case udTransactSQLCommands.pGetTXML_CRITERION4785:
                    sql.AppendLine("SELECT [UD_INSTALLNING].[XML_URVAL] FROM [UD_INSTALLNING]");
                    sql.AppendLine(" WHERE [UD_INSTALLNING].[LOP_NR_INSTALLNING]=" + args[0]);
                    break;
                // Applies the same MAX+1 rule as GetNexLopNr_UD_DATADEFINITION, on UD_INSTALLNING.
                // pGetNexLopNr_UD_INSTALLNING4605 builds identical text.
                case udTransactSQLCommands.pGetNexLopNr_UD_INSTALLNING:
                    sql.AppendLine("SELECT ISNULL(MAX([LOP_NR_INSTALLNING])+1,1) FROM [UD_INSTALLNING]");
                    break;
                // Takes seven args in column order, followed by the server date for DATUM_SKAPAD;
                // args[6] fills LOP_NR_ANV.
                case udTransactSQLCommands.pInsertUD_INSTALLNING:
                    sql.AppendLine("INSERT INTO [UD_INSTALLNING]([LOP_NR_INSTALLNING], [XML_URVAL], [LOP_NR_DATADEFINITION],[NAMN],[LOP_NR_FORMAT],[AKTIV], [LOP_NR_ANV], [DATUM_SKAPAD]) ");
                    sql.AppendLine(" VALUES(" + args[0] + "," + args[1] + "," + args[2] + "," + args[3] + "," + args[4] + "," + args[5] + "," + args[6] + ", GetDate())");
                    break;
                // Takes six args. LOP_NR_ANV is not in the column list, so it gets the column
                // default.
                case udTransactSQLCommands.pInsertUD_INSTALLNING5325:
                    sql.AppendLine("INSERT INTO [UD_INSTALLNING]([LOP_NR_INSTALLNING], [XML_URVAL], [LOP_NR_DATADEFINITION],[NAMN],[LOP_NR_FORMAT],[AKTIV],  [DATUM_SKAPAD]) ");
                    sql.AppendLine(" VALUES(" + args[0] + "," + args[1] + "," + args[2] + "," + args[3] + "," + args[4] + "," + args[5] +  ", GetDate())");
                    break;
                // args[0] is the key, args[1] the new XML_URVAL and args[2] the DATUM_MODIFIERAD
                // value.
                case udTransactSQLCommands.pUpdateUD_INSTALLNING:
                    sql.AppendLine("UPDATE [UD_INSTALLNING] SET [XML_URVAL]=" + args[1] + ", [DATUM_MODIFIERAD]=" + args[2]);
                    sql.AppendLine(" WHERE [LOP_NR_INSTALLNING] =" + args[0]);
                    break;
                // args[0] is NAMN, args[1] the key, args[2] LOP_NR_ANV and args[4] AKTIV. args[3]
                // is not read, but the array still needs at least five items. A row changes only
                // when both key and LOP_NR_ANV match.
                case udTransactSQLCommands.pUpdateUD_INSTALLNING2:
                    sql.AppendLine("UPDATE [UD_INSTALLNING] SET [NAMN]=" + args[0] + ", [AKTIV]=" + args[4]);
                    sql.AppendLine(" WHERE [LOP_NR_INSTALLNING] =" + args[1] + " AND [LOP_NR_ANV]=" + args[2]);
                    break;

                // Lists UD_INSTALLNING rows of definition args[0] that belong to the highest
                // LOP_NR_ANV with SIGNATUR args[1], plus an empty placeholder column. DISTINCT
                // keeps one row per key even when several UD_DISTRIBUTION_KALLA rows join to it.
                case udTransactSQLCommands.pGetUD_INSTALLNING3:
                    sql.AppendLine("SELECT DISTINCT [UD_INSTALLNING].[LOP_NR_INSTALLNING],[UD_INSTALLNING].[NAMN],");
                    // CASE x WHEN ISNULL(x,0) gives 0 when x is non-null, since x equals itself.
                    // When x is null it falls to ELSE 1, because NULL compared with 0 is not true.
                    // The WHERE already requires a non-null LOP_NR_ANV, so STATUS comes out 0.
                    sql.AppendLine(" '', CASE UD_INSTALLNING.LOP_NR_ANV WHEN ISNULL(UD_INSTALLNING.LOP_NR_ANV,0) THEN 0 ELSE 1 END STATUS,");
                    // Uses the same pattern on the outer-joined column: a row with a matching
                    // UD_DISTRIBUTION_KALLA row gets 'J', and a row without one gets 'N'.
                    sql.AppendLine(" CASE UD_DISTRIBUTION_KALLA.LOP_NR_INSTALLNING WHEN ISNULL(UD_DISTRIBUTION_KALLA.LOP_NR_INSTALLNING,0) THEN 'J' else 'N' END DIST  ");
                    sql.AppendLine("FROM [UD_INSTALLNING] ");
					sql.AppendLine(" INNER JOIN [UD_DATADEFINITION] ON ([UD_DATADEFINITION].[LOP_NR_DATADEFINITION] = [UD_INSTALLNING].[LOP_NR_DATADEFINITION])");
                    sql.AppendLine(" LEFT OUTER JOIN UD_DISTRIBUTION_KALLA ON (UD_DISTRIBUTION_KALLA.LOP_NR_INSTALLNING =UD_INSTALLNING.LOP_NR_INSTALLNING)");
                    sql.AppendLine(" WHERE [UD_DATADEFINITION].[LOP_NR_DATADEFINITION] = " + args[0] + " AND [UD_INSTALLNING].[LOP_NR_ANV] IN");
                    sql.AppendLine(" (SELECT MAX(LOP_NR_ANV) FROM [BA_ANV] WHERE [BA_ANV].[SIGNATUR] = " + args[1] + ")");
                    break;
                // MAX returns one row holding NULL when no BA_ANV row has SIGNATUR args[0], and
                // the highest LOP_NR_ANV when several do.
                case udTransactSQLCommands.pGetBA_ANV:
                    sql.AppendLine("SELECT MAX(LOP_NR_ANV) FROM [BA_ANV] WHERE [BA_ANV].[SIGNATUR] = " + args[0]);
                    break;
                case udTransactSQLCommands.pGetNexLopNr_UD_INSTALLNING4605:
                    sql.AppendLine("SELECT ISNULL(MAX([LOP_NR_INSTALLNING])+1,1) FROM [UD_INSTALLNING]");
                    break;
                // Takes six args in column order, with LOP_NR_ANV in second place. DATUM_SKAPAD is
                // not in the column list.
                case udTransactSQLCommands.pInsertUD_INSTALLNING4605:
                    sql.AppendLine("INSERT INTO [UD_INSTALLNING]([LOP_NR_INSTALLNING], [LOP_NR_ANV], [LOP_NR_DATADEFINITION],[NAMN],[LOP_NR_FORMAT],[AKTIV]) ");
                    sql.AppendLine(" VALUES(" + args[0] + "," + args[1] + "," + args[2] + "," + args[3] + "," + args[4] + "," + args[5] + ")");
                    break;
                // Marks rows instead of deleting them: every row of definition args[0] and
                // LOP_NR_ANV args[1] gets AKTIV = -1. pGetMAXLOP_NR_INSTALLNING then skips these
                // rows because it requires AKTIV = 1.
                case udTransactSQLCommands.pDelUD_INSTALLNING4605:
                    sql.AppendLine("UPDATE UD_INSTALLNING SET UD_INSTALLNING.AKTIV = -1 WHERE UD_INSTALLNING.LOP_NR_INSTALLNING IN");
					sql.AppendLine(" (SELECT UD_INSTALLNING.LOP_NR_INSTALLNING FROM UD_INSTALLNING WHERE UD_INSTALLNING.LOP_NR_DATADEFINITION =" + args[0] + ")");
					sql.AppendLine(" AND UD_INSTALLNING.LOP_NR_ANV=" + args[1]);
					break;
                // args[0] is LOP_NR_ANV and args[1] the key. Sets AKTIV back to 1 for that one
                // row, which makes it visible again to pGetMAXLOP_NR_INSTALLNING.
                case udTransactSQLCommands.pActivateUD_INSTALLNING4865:
                    sql.AppendLine("UPDATE [UD_INSTALLNING] SET [UD_INSTALLNING].[AKTIV] = 1 WHERE [UD_INSTALLNING].[LOP_NR_ANV]=" + args[0] + " AND");
                    sql.AppendLine(" [UD_INSTALLNING].[LOP_NR_INSTALLNING] =" + args[1]);
                    break;
                // Matches the same way as the previous case (args[0] LOP_NR_ANV, args[1] key), but
                // removes the row instead of changing AKTIV.
                case udTransactSQLCommands.pDeleteColumnUD_INSTALLNING4865:
                    sql.AppendLine("DELETE FROM [UD_INSTALLNING] WHERE [UD_INSTALLNING].[LOP_NR_ANV]=" + args[0] + " AND");
                    sql.AppendLine(" [UD_INSTALLNING].[LOP_NR_INSTALLNING] =" + args[1]);
                    break;
                // Returns the keys of rows with a non-null LOP_NR_ANV for definition args[0]. An
                // empty result means there are none.
                case udTransactSQLCommands.pGetExistsNonPubl:
                    sql.AppendLine("SELECT LOP_NR_INSTALLNING FROM UD_INSTALLNING WHERE NOT LOP_NR_ANV IS NULL AND ");
                    sql.AppendLine("LOP_NR_DATADEFINITION = " + args[0]);
                    break;
                // Reads no args.
                case udTransactSQLCommands.getLonerelKol:
                    sql.AppendLine("select lonerel_kol from ba_lonerel");
                    break;

                // Removes everything that depends on the UD_INSTALLNING rows of definition args[0]
                // with a non-null LOP_NR_ANV, then those rows themselves. Rows with null
                // LOP_NR_ANV and their distributions stay. Child tables come first, then
                // UD_DISTRIBUTION_KALLA, then UD_INSTALLNING, because each earlier statement finds
                // its rows through the tables deleted later.
                case udTransactSQLCommands.DeleteAllInstallnings:
					sql.AppendLine("delete from UD_DISTRIBUTIONSBEGREPP_DOK where lop_nr_kalla in");
					sql.AppendLine("(select lop_nr_kalla from ud_distribution_kalla where lop_nr_installning in ");
					// The inner join needs a UD_DATADEFINITION row for args[0]. Without one, the
					// child deletes match nothing, while the final statement, which has no join,
					// still removes the UD_INSTALLNING rows.
					sql.AppendLine("(select ud_installning.lop_nr_installning from ud_installning inner join ud_datadefinition");
					sql.AppendLine("on (ud_installning.lop_nr_datadefinition=ud_datadefinition.lop_nr_datadefinition");
					sql.AppendLine("and NOT ud_installning.lop_nr_anv IS NULL) where ud_installning.lop_nr_datadefinition = " + args[0] + "));");

					sql.AppendLine("delete from UD_DISTRIBUTIONSBEGREPP_EPOST where lop_nr_kalla in");
					sql.AppendLine("(select lop_nr_kalla from ud_distribution_kalla where lop_nr_installning in ");
					sql.AppendLine("(select ud_installning.lop_nr_installning from ud_installning inner join ud_datadefinition");
					sql.AppendLine("on (ud_installning.lop_nr_datadefinition=ud_datadefinition.lop_nr_datadefinition");
					sql.AppendLine("and NOT ud_installning.lop_nr_anv IS NULL) where ud_installning.lop_nr_datadefinition = " + args[0] + "));");

					sql.AppendLine("delete from ud_distribution_dok where lop_nr_kalla in");
					sql.AppendLine("(select lop_nr_kalla from ud_distribution_kalla where lop_nr_installning in ");
					sql.AppendLine("(select ud_installning.lop_nr_installning from ud_installning inner join ud_datadefinition");
					sql.AppendLine("on (ud_installning.lop_nr_datadefinition=ud_datadefinition.lop_nr_datadefinition");
					sql.AppendLine("and NOT ud_installning.lop_nr_anv IS NULL) where ud_installning.lop_nr_datadefinition = " + args[0] + "));");

					sql.AppendLine("delete from ud_distribution_skrivare where lop_nr_kalla in");
					sql.AppendLine("(select lop_nr_kalla from ud_distribution_kalla where lop_nr_installning in ");
					sql.AppendLine("(select ud_installning.lop_nr_installning from ud_installning inner join ud_datadefinition");
					sql.AppendLine("on (ud_installning.lop_nr_datadefinition=ud_datadefinition.lop_nr_datadefinition");
					sql.AppendLine("and NOT ud_installning.lop_nr_anv IS NULL) where ud_installning.lop_nr_datadefinition = " + args[0] + "));");

					sql.AppendLine("delete from ud_distribution_disk where lop_nr_kalla in");
					sql.AppendLine("(select lop_nr_kalla from ud_distribution_kalla where lop_nr_installning in ");
					sql.AppendLine("(select ud_installning.lop_nr_installning from ud_installning inner join ud_datadefinition");
					sql.AppendLine("on (ud_installning.lop_nr_datadefinition=ud_datadefinition.lop_nr_datadefinition");
					sql.AppendLine("and NOT ud_installning.lop_nr_anv IS NULL) where ud_installning.lop_nr_datadefinition = " + args[0] + "));");

					sql.AppendLine("delete from ud_distribution_epost where lop_nr_kalla in");
					sql.AppendLine("(select lop_nr_kalla from ud_distribution_kalla where lop_nr_installning in ");
					sql.AppendLine("(select ud_installning.lop_nr_installning from ud_installning inner join ud_datadefinition");
					sql.AppendLine("on (ud_installning.lop_nr_datadefinition=ud_datadefinition.lop_nr_datadefinition");
					sql.AppendLine("and NOT ud_installning.lop_nr_anv IS NULL) where ud_installning.lop_nr_datadefinition = " + args[0] + "));");

					sql.AppendLine("delete from ud_distribution_kalla where lop_nr_installning in ");
					sql.AppendLine("(select ud_installning.lop_nr_installning from ud_installning inner join ud_datadefinition");
					sql.AppendLine("on (ud_installning.lop_nr_datadefinition=ud_datadefinition.lop_nr_datadefinition");
					sql.AppendLine("and NOT ud_installning.lop_nr_anv IS NULL) where ud_installning.lop_nr_datadefinition = " + args[0] + ");");

					// Depends only on LOP_NR_ANV being non-null and on args[0], not on the tables
					// cleared above.
					sql.AppendLine("DELETE FROM UD_INSTALLNING where NOT LOP_NR_ANV IS NULL AND LOP_NR_DATADEFINITION=" + args[0]);
					break;

                // Deletes a row only when key args[0] and definition args[1] both match.
                case udTransactSQLCommands.pDelete2TablesInUD_INSTALLNING:
                    sql.AppendLine("DELETE FROM [UD_INSTALLNING] WHERE [UD_INSTALLNING].[LOP_NR_INSTALLNING] = " + args[0]);
                    sql.AppendLine(" AND [UD_INSTALLNING].[LOP_NR_DATADEFINITION] = " + args[1]);
                    break;
                // Returns the highest active key for definition args[0] and LOP_NR_ANV args[1].
                // ISNULL turns the no-match NULL into -1, so the result is -1 when no row has
                // AKTIV = 1.
                case udTransactSQLCommands.pGetMAXLOP_NR_INSTALLNING:
                    sql.AppendLine("SELECT ISNULL(MAX([UD_INSTALLNING].[LOP_NR_INSTALLNING]),-1) FROM [UD_INSTALLNING] ");
                    sql.AppendLine(" WHERE [UD_INSTALLNING].[LOP_NR_INSTALLNING] IN ");
                    sql.AppendLine(" (SELECT [UD_INSTALLNING].[LOP_NR_INSTALLNING] FROM [UD_INSTALLNING] ");
                    sql.AppendLine(" WHERE [UD_INSTALLNING].[LOP_NR_DATADEFINITION] =" + args[0] + ") ");
                    sql.AppendLine(" AND [UD_INSTALLNING].[LOP_NR_ANV]=" + args[1] + " AND [UD_INSTALLNING].[AKTIV] = 1");
                    break;
                #endregion

                #region TransactSQL UD_FORMAT

                // Lists formats reached through the definition's UD_INSTALLNING rows with null
                // LOP_NR_ANV, sorted by NAMN. The XML is not included; GetFormat4275 reads it by
                // key.
                case udTransactSQLCommands.GetFormat:
                    sql.AppendLine(" SELECT [UD_FORMAT].[LOP_NR_FORMAT],[UD_FORMAT].[LOP_NR_FORMAT_TYP],");
                    sql.AppendLine(" [UD_FORMAT].[NAMN],[UD_FORMAT].[DATUM_SKAPAD],[UD_FORMAT].[DATUM_MODIFIERAD]");
                    sql.AppendLine(" FROM [UD_FORMAT] INNER JOIN [UD_INSTALLNING] ON (UD_FORMAT.LOP_NR_FORMAT=UD_INSTALLNING.LOP_NR_FORMAT AND LOP_NR_ANV IS NULL)");
                    sql.AppendLine(" WHERE [UD_INSTALLNING].[LOP_NR_DATADEFINITION] = " + args[0] + " ORDER BY [UD_FORMAT].[NAMN]");
                    break;
                // Returns XML_DATA for format key args[0].
                case udTransactSQLCommands.GetFormat4275:
                    sql.AppendLine(" SELECT [UD_FORMAT].[XML_DATA] FROM [UD_FORMAT]");
                    sql.AppendLine(" WHERE [UD_FORMAT].[LOP_NR_FORMAT] = " + args[0]);
                    break;

                // Moves UD_DISTRIBUTION_KALLA rows from UD_INSTALLNING key args[1] to key args[0],
                // so the new key comes first in args.
                case udTransactSQLCommands.UpdateInstallningUD_DISTRIBUTION_KALLA:
                    sql.AppendLine("update ud_distribution_kalla set LOP_NR_INSTALLNING=" + args[0] + " where LOP_NR_INSTALLNING=" + args[1]);
                    break;

                #endregion

                // An enum value without a case yields a single line break, not an empty string,
                // because AppendLine("") still appends the newline.
                default:
                    sql.AppendLine("");
                    break;
            }         
            // The result always ends with a line break, since every case finishes with AppendLine.
            return  sql.ToString();   
        }
    }
}
