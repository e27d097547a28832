// Stand-in for NExcel, the .NET port of JExcelApi, which no package serves: only the Workbook,
// Sheet and Cell members the project's XLS readers call. The workbook is read through
// ExcelDataReader (Excel 97-2003 .xls as NExcel reads; ExcelDataReader also opens .xlsx).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ExcelDataReader;

namespace NExcel
{
    /// <summary>
    /// A workbook read whole into memory: its sheets in workbook order.
    /// </summary>
    public class Workbook
    {
        private readonly Sheet[] m_Sheets;

        private Workbook(Sheet[] sheets)
        {
            m_Sheets = sheets;
        }

        public Sheet[] Sheets
        {
            get { return m_Sheets; }
        }

        public static Workbook getWorkbook(FileInfo file)
        {
            List<Sheet> sheets = new List<Sheet>();
            using (FileStream stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    List<object[]> rows = new List<object[]>();
                    int columns = 0;
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++)
                            row[i] = reader.GetValue(i);
                        rows.Add(row);
                        columns = Math.Max(columns, row.Length);
                    }
                    // Trailing empty rows and columns are not part of the sheet, as in NExcel.
                    while (rows.Count > 0 && Array.TrueForAll(rows[rows.Count - 1], v => v == null))
                        rows.RemoveAt(rows.Count - 1);
                    while (columns > 0 && rows.TrueForAll(r => r.Length < columns || r[columns - 1] == null))
                        columns--;
                    sheets.Add(new Sheet(reader.Name, rows, rows.Count == 0 ? 0 : columns));
                } while (reader.NextResult());
            }
            return new Workbook(sheets.ToArray());
        }
    }

    /// <summary>
    /// One worksheet: Rows and Columns count the used range from A1.
    /// </summary>
    public class Sheet
    {
        private readonly List<object[]> m_Rows;

        internal Sheet(string name, List<object[]> rows, int columns)
        {
            Name = name;
            m_Rows = rows;
            Columns = columns;
        }

        public string Name { get; private set; }

        public int Rows
        {
            get { return m_Rows.Count; }
        }

        public int Columns { get; private set; }

        /// <summary>
        /// The cell at a column and row (both from 0); an empty cell outside the used range.
        /// </summary>
        public Cell getCell(int column, int row)
        {
            object value = null;
            if (row >= 0 && row < m_Rows.Count && column >= 0 && column < m_Rows[row].Length)
                value = m_Rows[row][column];
            return new Cell(value);
        }
    }

    /// <summary>
    /// A cell: Value is the typed value (string, double, bool or DateTime; an empty string for an
    /// empty cell), Contents the value as text.
    /// </summary>
    public class Cell
    {
        private readonly object m_Value;

        internal Cell(object value)
        {
            m_Value = value ?? string.Empty;
        }

        public object Value
        {
            get { return m_Value; }
        }

        public string Contents
        {
            get
            {
                if (m_Value is DateTime && ((DateTime)m_Value).TimeOfDay == TimeSpan.Zero)
                    return ((DateTime)m_Value).ToString("d", CultureInfo.CurrentCulture);
                return Convert.ToString(m_Value, CultureInfo.CurrentCulture);
            }
        }
    }
}
