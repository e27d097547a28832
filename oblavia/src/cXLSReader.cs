/*
 * Reads an Excel 97-2003 workbook through NExcel into one DataTable per non-empty sheet, named
 * after the sheet, with every column typed as string. Columns are created while the first row is
 * scanned, named either from its cell text or with letters from cCSVReader.convertToAlphabet. That
 * first row is kept as data only when headers are off.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using NExcel;

namespace oblavia {
    public class cXLSReader : cFileDataSource {
        /// <summary>
        /// This stays set after loading, so it refers to the last workbook opened.
        /// </summary>
        protected Workbook workbook = null;

        #region Constructors

        public cXLSReader()
            : base() {
            DefaultExtension = ".xls";
            Filter = "Excel 97-2003 Workbook|*.xls";
        }

        #endregion

        public override bool loadData(bool columnHeaders) {
            try {

                this.m_Data = new List<DataTable>();
                string inputfilename = this.DataSource;
                workbook = Workbook.getWorkbook(new FileInfo(inputfilename));
                foreach(NExcel.Sheet s in workbook.Sheets) {
                    // Sheets without rows are skipped, so a table's position in the list can
                    // differ from its sheet's position in the workbook.
                    if(s.Rows > 0) {
                        DataTable dt = new DataTable(s.Name);
                        for(int j = 0; j < s.Rows; j++) {
                            object[] rowValues = new object[s.Columns];
                            for(int k = 0; k < s.Columns; k++) {
                                if(j == 0) {
                                    if(columnHeaders) {
                                        string colName = Convert.ToString(s.getCell(k, j).Value);
                                        if(colName == string.Empty) {
                                            colName = "Column(" + Convert.ToString(k + 1) + ")";
                                        }
                                        if(dt.Columns.IndexOf(colName) < 0) {
                                            dt.Columns.Add(colName, typeof(string));
                                        } else {        // Prevent the exception resulting from duplicate columns.
                                            // For example, a repeated header Name in the second
                                            // column becomes NameB.
                                            dt.Columns.Add(colName + cCSVReader.convertToAlphabet(k + 1), typeof(string));
                                        }
                                    } else {
                                        // Source does not provide column headers, 
                                        // so name the columns and automatically add the columns.
                                        dt.Columns.Add(cCSVReader.convertToAlphabet(k + 1), typeof(string));
                                    }
                                }
                                // Header cells are copied here too, but for row 0 with headers on,
                                // this array is thrown away.
                                rowValues[k] = s.getCell(k, j).Value;
                            }
                            // Add the row if it's either not the header row or column headers are absent.
                            if(j != 0 || !columnHeaders) {
                                dt.Rows.Add(rowValues);
                            }
                        }
                        this.m_Data.Add(dt);
                    }
                }

                // With no non-empty sheets, the result is false and the current table index is
                // left as it was.
                if(this.m_Data.Count == 0) {
                    return false;
                } else {
                    this.m_DataTableIndex = 0; //auto select the first one.
                    return true;
                }
            } catch(Exception e) {
                // Any failure, including an unreadable file, is rethrown wrapped.
                throw new Exception("Failed to read file: cXLSDataReader loadData", e);
            }
        }
    }
}
