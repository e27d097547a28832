/*
 * Loads a delimited file into a single DataTable named after the file, with every column typed as
 * string. With headers, the first record supplies the column names. Without headers, it only fixes
 * the column count, and the columns are lettered A, B, C and so on. convertToAlphabet and
 * convertToNumeric convert between column numbers and these letter names, and the Excel reader
 * reuses convertToAlphabet.
 */
using DBManager;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace oblavia {
    /// <summary>
    /// This object is responsible for reading delimited (typically CSV) files.
    /// Currently, this object is tied to the CsvAccessor object.
    /// </summary>
    public class cCSVReader : cFileDataSource {
        private static string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        #region Constructors

        public cCSVReader()
            : base() {
            DefaultExtension = ".csv";
            Filter = "Comma-Separated Values Files|*.csv";
        }

        #endregion

        public override bool loadData(bool columnHeaders) {
            try {
                if(File.Exists(DataSource)) {
                    this.m_Data = new List<DataTable>();
                    this.m_Data.Add(new DataTable(Path.GetFileName(DataSource)));
                    this.m_DataTableIndex = 0;
                    CsvAccessor csv = new CsvAccessor();
                    csv.FileName = DataSource;
                    // The first record is read before the loop because its field count sets the
                    // number of columns; when headers are off, this record is kept and added as
                    // data.
                    bool flag = csv.ReadNext();
                    int resultCount;
                    object[] rowValues;

                    // number of columns
                    resultCount = csv.ColumnNames.Count;
                    rowValues = new object[resultCount];
                    // Create the columns
                    if(columnHeaders) {
                        for(int i = 0; i < resultCount; i++) {
                            string col = csv[i];
                            if(col == null || col == string.Empty) {
                                // For example, a blank header in the third field becomes
                                // Column(3).
                                col = "Column(" + Convert.ToString(i + 1) + ")";
                            }
                            if(m_Data[0].Columns.IndexOf(col) < 0) {
                                m_Data[0].Columns.Add(col, typeof(string));
                            } else {      // Prevent the exception resulting from duplicate columns.
                                // A repeated name gets the letters of its one-based position
                                // appended, so a second Name in the third field becomes NameC.
                                m_Data[0].Columns.Add(col + convertToAlphabet(i + 1), typeof(string));
                            }
                        }
                        flag = csv.ReadNext();
                    } else {
                        for(int i = 1; i <= resultCount; i++) {
                            m_Data[0].Columns.Add(convertToAlphabet(i), typeof(string));
                        }
                    }

                    // Populate the rows
                    while(flag) {
                        // A record shorter than the header is added with only its own fields, and
                        // the remaining columns keep their defaults; fields beyond the column
                        // count are dropped.
                        if(csv.ColumnNames.Count > csv.CurrentRecord.GetLength(0)) {
                            resultCount = csv.CurrentRecord.GetLength(0);
                        } else {
                            resultCount = csv.ColumnNames.Count;
                        }
                        rowValues = new object[resultCount];
                        for(int i = 0; i < resultCount; i++) {
                            if(csv[i] != null) {
                                rowValues[i] = csv[i];
                            } else {
                                rowValues[i] = string.Empty;
                            }
                        }
                        m_Data[0].Rows.Add(rowValues);
                        
                        flag = csv.ReadNext();
                    }

                    this.m_DataTableIndex = 0;
                    return true;
                }
                // A missing file returns false and leaves any previously loaded tables untouched.
                return false;
            } catch(Exception e) {
                throw new Exception("Failed to read file: cCSVReader loadData", e);
            }
        }
        /// <summary>
        /// Works in base 26 with no zero digit. For 28: rem is 1 (B), then n becomes 1, rem is 0
        /// (A), giving AB. 26 gives Z and 27 gives AA. Zero or negative input returns an empty
        /// string.
        /// </summary>
        public static string convertToAlphabet(int num) {
            int n = num;
            string converted = string.Empty;

            while(n > 0) {
                int rem = (n - 1) % 26;
                converted = alphabet[rem] + converted;
                n = (n - 1) / 26;
            }
            return converted;
        }
        /// <summary>
        /// Reverses convertToAlphabet: AB gives 1 times 26 plus 2 times 1, which is 28. Characters
        /// outside the upper-case alphabet count as zero.
        /// </summary>
        public static int convertToNumeric(string alpha) {
            int result = 0;
            for(int i = 0; i < alpha.Length; i++) {
                result += Convert.ToInt32((alphabet.IndexOf(alpha[i]) + 1) * Math.Pow(26, (alpha.Length - (i + 1))));
            }

            return result;
        }
    }
}
