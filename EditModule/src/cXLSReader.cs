/*
 * Loads every worksheet that has rows from the workbook at DataSource into its own DataTable in
 * the inherited m_Data list. The first row can optionally supply column names. On success the
 * current table index is reset to the first table. Because loadContents is declared with new,
 * callers holding an oblavia.cXLSReader reference run the base method, not this one.
 */
using NExcel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using oblavia;

namespace EditModule
{
    public class cXLSReader : oblavia.cXLSReader
    {
        /// <summary>
        /// Load all worksheets of the Excel tabular data into DataTables, storing them in the m_Data list.
        /// </summary>
        public new bool loadContents(bool columnHeaders)
        {
            bool result;
            try
            {
                // Replaces any tables from an earlier load, so each call starts from an empty
                // list.
                m_Data = new List<System.Data.DataTable>();
                workbook = NExcel.Workbook.getWorkbook(new FileInfo(this.DataSource));
                foreach (NExcel.Sheet N in workbook.Sheets)
                {
                    // Sheets without rows add no table, so positions in m_Data need not match the
                    // workbook's sheet order.
                    if (N.Rows <= 0)
                    {
                        continue;
                    }
                    DataTable DT = new DataTable(N.Name);
                    for (int r = 0; r < N.Rows; r++)
                    {
                        object[] Row = new object[N.Columns];
                        for (int c = 0; c < N.Columns; c++)
                        {
                            // Columns are created only while reading row 0, and every later row
                            // assumes that N.Columns columns already exist.
                            if (r == 0)
                            {
                                if (columnHeaders)
                                {
                                    string colName = Convert.ToString(N.getCell(c, r).Contents, CultureInfo.CurrentCulture); ;
                                    if (colName == string.Empty)
                                    {
                                        // A blank header cell gets a name built from its 1-based
                                        // column number, so column 0 is formatted with 1.
                                        colName = string.Format(CultureInfo.CurrentCulture, Localizable.ColumnHeaderFormatted, c + 1);
                                    }
                                    // A repeated header name is made distinct by appending
                                    // convertToAlphabet(c + 1) to it.
                                    if (DT.Columns.IndexOf(colName) < 0)
                                    {
                                        DT.Columns.Add(colName);
                                    }
                                    else
                                    {
                                        DT.Columns.Add(colName + cCSVReader.convertToAlphabet(c + 1));
                                    }
                                }
                                else
                                {
                                    DT.Columns.Add(cCSVReader.convertToAlphabet(c + 1));
                                }
                            }

                            Row[c] = N.getCell(c, r).Contents;
                        }
                        // With headers, row 0 has already been turned into column names and is not
                        // added as data. Without headers, every row is added.
                        if ((r != 0) || (!columnHeaders))
                        {
                            DT.Rows.Add(Row);
                        }
                    }
                    m_Data.Add(DT);
                }
                // If every sheet was empty, the method returns false and leaves m_DataTableIndex
                // unchanged.
                if (m_Data.Count == 0)
                {
                    return false;
                }
                m_DataTableIndex = 0;
                result = true;
            }
            catch (Exception Ex)
            {
                // Any failure, including opening the file, is rethrown with a localized message
                // and the original exception as its inner exception.
                throw new Exception(Localizable.cXLSDataReaderException, Ex);
            }

            return result;
        }
    }
}
