using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ExcelDataReader;

namespace oblavia {
    /// <summary>
    /// Reads an Excel 2007 workbook (.xlsx) through ExcelDataReader, the same way cXLSReader reads
    /// an .xls: one table per sheet with rows, named after the sheet.
    /// </summary>
    public class XlsxDataSource : cFileDataSource {
        #region Constructors

        public XlsxDataSource()
            : base() {
            DefaultExtension = ".xlsx";
            Filter = "Excel Workbook|*.xlsx";
        }

        #endregion

        /// <summary>
        /// With columnHeaders the first row names the columns (a blank one "Column(n)", a repeated
        /// one gets its column letter appended); without, the columns are named A, B, C...
        /// Returns false when no sheet has rows.
        /// </summary>
        public override bool loadData(bool columnHeaders) {
            try {
                this.m_Data = new List<DataTable>();
                using(FileStream stream = File.Open(this.DataSource, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using(IExcelDataReader reader = ExcelReaderFactory.CreateOpenXmlReader(stream)) {
                    do {
                        DataTable dt = new DataTable(reader.Name);
                        bool first = true;
                        while(reader.Read()) {
                            object[] rowValues = new object[reader.FieldCount];
                            for(int k = 0; k < rowValues.Length; k++) {
                                rowValues[k] = reader.GetValue(k);
                            }
                            if(first) {
                                for(int k = 0; k < rowValues.Length; k++) {
                                    string colName = columnHeaders ? Convert.ToString(rowValues[k]) : cCSVReader.convertToAlphabet(k + 1);
                                    if(colName == string.Empty) {
                                        colName = "Column(" + Convert.ToString(k + 1) + ")";
                                    }
                                    if(dt.Columns.IndexOf(colName) >= 0) {
                                        colName += cCSVReader.convertToAlphabet(k + 1);
                                    }
                                    dt.Columns.Add(colName, typeof(string));
                                }
                            }
                            if(!first || !columnHeaders) {
                                dt.Rows.Add(rowValues);
                            }
                            first = false;
                        }
                        if(!first) {
                            this.m_Data.Add(dt);
                        }
                    } while(reader.NextResult());
                }

                if(this.m_Data.Count == 0) {
                    return false;
                }
                this.m_DataTableIndex = 0;
                return true;
            } catch(Exception e) {
                throw new Exception("Failed to read file: XlsxDataSource loadData", e);
            }
        }
    }
}
