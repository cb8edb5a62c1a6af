using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Cydemex.TalroZa.Utdata.Common
{
    /// <summary>
    /// Prepare raw data
    /// </summary>
    static public class udPrepareRawData
    {
        #region Private members

        /// <summary>
        /// Create extracted table based on child rows
        /// </summary>
        /// <param name="_unfolded_datasource"></param>
        /// <param name="_childrows"></param>
        /// <returns></returns>
        private static DataTable ExtractDataTable(List<DataRow> _unfolded_datasource, List<DataRow> _childrows)
        {
            // Builds an empty table with one column per child row column, each named
            // "Table_Column".
            DataTable dt = new DataTable("ExtractedDataTable");

            foreach (DataRow row in _childrows)
            {
                foreach (DataColumn col in row.Table.Columns)
                {
                    int i = dt.Columns.IndexOf(row.Table.TableName + "_" + col.ColumnName);
                    // Stops at the first column that already exists at index 1 or later; an
                    // existing column at index 0 is not caught by this check.
                    if (i > 0)
                        break;
                    dt.Columns.Add(new DataColumn(row.Table.TableName + "_" + col.ColumnName, col.DataType));
                }
            }
            return dt;
        }


        /// <summary>
        /// Multiplying rows for parents and childs for a specific data/row relation.
        /// </summary>
        /// <param name="_row2process"></param>
        /// <param name="_dt"></param>
        /// <param name="_childrows"></param>
        /// <returns></returns>
        private static DataTable UnfoldDataRow(DataRow _row2process, DataTable _dt, List<DataRow> _childrows)
        {
            bool HasChildTables = false;
            // A data set with no relations yields a single empty row, which is then filled with
            // the row's own columns.
            if ((_row2process.Table.DataSet.Relations.Count == 0) && (_dt.Rows.Count == 0))
            {
                _dt.Rows.Add(_dt.NewRow());
            }
            else
            {
                foreach (DataRelation rel in _row2process.Table.DataSet.Relations)
                {
                    // Only relations in which this row's table is the parent are followed.
                    if (rel.ParentTable.TableName == _row2process.Table.TableName)
                    {
                        var children = _row2process.GetChildRows(rel);
                        HasChildTables |= (children.Length > 0);
                        object[] parentValues = null;

                        if (_dt != null)
                        {
                            // A parent with children writes its columns: the master row into a new
                            // output row, a level below it into the row it is on.
                            if ((children.Length > 0))
                            {
                                if (_dt.Rows.Count == 0)
                                    _dt.Rows.Add(_dt.NewRow());

                                var row = _dt.Rows[_dt.Rows.Count - 1];
                                row.BeginEdit();
                                foreach (DataColumn colc in _row2process.Table.Columns)
                                {
                                    row[_row2process.Table.TableName + "_" + colc.ColumnName] = _row2process[colc.ColumnName];
                                }
                                row.EndEdit();
                                parentValues = row.ItemArray;
                            }
                        }

                        // The first child fills the current output row. Each later child starts
                        // from a copy of that row as it was before the first child, so parent
                        // values repeat once per child, e.g. a parent with 3 children gives 3 rows.
                        for (int i = 0; i < children.Length; i++)
                        {
                            DataRow childRow = children[i];
                            if (_dt == null)
                            {
                                _childrows.Add(childRow);
                            }

                            if (i == 0)
                            {
                                _dt = UnfoldDataRow(childRow, _dt, _childrows);
                                continue;
                            }

                            if (_dt != null)
                            {
                                DataRow newrow = _dt.NewRow();
                                newrow.ItemArray = parentValues;
                                _dt.Rows.Add(newrow);

                                _dt = UnfoldDataRow(childRow, _dt, _childrows);
                            }
                        }
                    }
                }
            }
            {
                // A row without child rows writes its columns into the last output row.
                if ((!HasChildTables) && (_dt != null) && (_dt.Rows.Count > 0))
                {
                    DataRow row = _dt.Rows[_dt.Rows.Count - 1];
                    row.BeginEdit();
                    foreach (DataColumn colc in _row2process.Table.Columns)
                    {
                        row[_row2process.Table.TableName + "_" + colc.ColumnName] = _row2process[colc.ColumnName];
                    }
                    row.EndEdit();
                }
                return _dt;
            }
        }

        /// <summary>
        /// Create the corret datarelation chain for dataset that are going to be processed.
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="datasourcechain"></param>
        /// <returns></returns>
        private static DataSet CreateDataTableRelationChain(DataSet ds, string datasourcechain)
        {
            // The chain is a list of table names separated by semicolons, and the last name is the
            // one being extended.
            string[] sources = datasourcechain.Split(';');
            string lastsource = sources[sources.Length - 1];
            List<DataRelation> rellist = new List<DataRelation>();
            List<DataRelation> remlist = new List<DataRelation>();
            foreach (DataRelation rel in ds.Relations)  // Fixa relationen i bättre ordning
            {
                // A relation whose child is the last table and whose parent is not yet in the
                // chain gets reversed, so the chain runs outward from the master.
                if (rel.ChildTable.TableName == lastsource && sources.Contains(rel.ParentTable.TableName) == false)
                {
                    rellist.Add(new DataRelation(rel.RelationName, rel.ChildColumns, rel.ParentColumns));
                    remlist.Add(rel);
                }
            }
            foreach (DataRelation rel in remlist)
            {
                ds.Relations.Remove(rel);
            }
            foreach (DataRelation rel in rellist)
            {
                // Re-added without constraints, and each reversed child is then followed
                // recursively.
                ds.Relations.Add(rel.RelationName, rel.ParentColumns, rel.ChildColumns, false);
                datasourcechain += ";" + rel.ChildTable.TableName;
                ds = CreateDataTableRelationChain(ds, datasourcechain);
            }

            return ds;
        }
        #endregion
        
        #region Public members

        /// <summary>
        /// Extract table based on one master rows and it's childs
        /// </summary>
        /// <returns></returns>
        public static DataTable ExtractRelationalData(DataSet _ds, string _mastersource)
        {
            DataTable dt1 = null;
            DataTable dt2 = null;
            List<DataRow> lstoffolded = new List<DataRow>();

            // Passed by ref, so an unknown master name is replaced by the first table's name,
            // which is then used below.
            dt2 = UnfoldDataSetIntoDataTable(_ds, ref _mastersource);

            /*************************************************
             * Create data relation order ;;;; very important
             *************************************************/
            CreateDataTableRelationChain(_ds, _mastersource);
            dt1 = dt2.Clone();
            // Each master row is unfolded into dt1, which has the same schema as dt2; its rows are
            // appended to dt2 and dt1 is cleared for the next master row.
            foreach (DataRow row in _ds.Tables[_mastersource].Rows)
            {
                if (dt1 == null)
                    lstoffolded.Add(row);
                else
                    lstoffolded = null;

                dt1 = UnfoldDataRow(row, dt1, lstoffolded);
                if (dt1 == null)
                {
                    dt1 = ExtractDataTable(lstoffolded, lstoffolded);
                    dt1 = UnfoldDataRow(row, dt1, lstoffolded);
                }
                if (dt2 == null)
                    dt2 = dt1.Clone();
                
                // Copy table to target
                foreach (DataRow row3 in dt1.Rows)
                {
                    DataRow rr = dt2.NewRow();
                    rr.ItemArray = row3.ItemArray;
                    dt2.Rows.Add(rr);
                }
                dt1.Clear();
            }
            return dt2;
        }

        /// <summary>
        /// Unfold datasource and transform to datatable.
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="PrimaryDataSourceName"></param>
        /// <returns></returns>
        public static DataTable UnfoldDataSetIntoDataTable(DataSet ds, ref string PrimaryDataSourceName)
        {
            const string DTUNFOLDEDSETNAME = "UnfoldedDataSet";
            DataTable dtunfolded = new DataTable(DTUNFOLDEDSETNAME);
            // Falls back to the first table when the named table is missing.
            DataTable primaryTable = ds.Tables[PrimaryDataSourceName] !=null?ds.Tables[PrimaryDataSourceName]:ds.Tables[0];
            PrimaryDataSourceName = primaryTable.TableName;
            foreach (DataColumn column in primaryTable.Columns)
            {
                // Column names are prefixed with their table name, while the duplicate check uses
                // the bare name, so this check only guards against a collision with a prefixed
                // name.
                if (dtunfolded.Columns.IndexOf(column.ColumnName) < 0)
                    dtunfolded.Columns.Add(KopiaDataKolumn(column, primaryTable.TableName));
            }

            foreach (DataTable tbl in ds.Tables)
            {
                if (tbl.TableName != PrimaryDataSourceName)
                {
                    foreach (DataColumn column in tbl.Columns)
                    {
                        if (dtunfolded.Columns.IndexOf(column.ColumnName) < 0)
                            dtunfolded.Columns.Add(KopiaDataKolumn(column, tbl.TableName));
                    }
                }
            }
            return dtunfolded;
        }

        #endregion

        /// <summary>
        /// Create a copy of datacolumn in order to define new value for TableName
        /// </summary>
        /// <param name="prevCol"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        static DataColumn KopiaDataKolumn(DataColumn prevCol, string tableName)
        {
            // Copies the type, expression and mapping under the name "Table_Column".
            return new DataColumn(string.Format("{0}_{1}", tableName, prevCol.ColumnName), prevCol.DataType, prevCol.Expression, prevCol.ColumnMapping);
        }

    }
}
