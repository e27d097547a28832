using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DBManager
{
    /// <summary>
    /// Reads a comma-separated file one record at a time: fields may be quoted with double quotes
    /// (a doubled quote stands for one, and a quoted field may hold commas and line breaks).
    /// ColumnNames holds the fields of the file's first record.
    /// </summary>
    public class CsvAccessor
    {
        #region Class Variables

        private string m_FileName;
        private TextReader m_Reader;
        private List<string> m_ColumnNames = new List<string>();
        private string[] m_CurrentRecord = new string[0];

        #endregion
        #region Calculated Properties

        /// <summary>
        /// Setting the file starts reading it from its beginning.
        /// </summary>
        public string FileName
        {
            get { return m_FileName; }
            set
            {
                Close();
                m_FileName = value;
                m_ColumnNames = new List<string>();
                m_CurrentRecord = new string[0];
            }
        }

        public List<string> ColumnNames
        {
            get { return m_ColumnNames; }
        }

        /// <summary>
        /// The fields of the record last read; empty after the end of the file.
        /// </summary>
        public string[] CurrentRecord
        {
            get { return m_CurrentRecord; }
        }

        /// <summary>
        /// A field of the current record, or null past its end.
        /// </summary>
        public string this[int index]
        {
            get { return index >= 0 && index < m_CurrentRecord.Length ? m_CurrentRecord[index] : null; }
        }

        #endregion
        #region Class Methods

        /// <summary>
        /// Moves to the next record; false (and the file closed) at the end of the file.
        /// </summary>
        public bool ReadNext()
        {
            bool first = m_Reader == null;
            if (first)
                m_Reader = new StreamReader(m_FileName, Encoding.UTF8, true);

            List<string> fields = ReadRecord();
            if (fields == null)
            {
                m_CurrentRecord = new string[0];
                Close();
                return false;
            }
            m_CurrentRecord = fields.ToArray();
            if (first)
                m_ColumnNames = new List<string>(fields);
            return true;
        }

        public void Close()
        {
            if (m_Reader != null)
            {
                m_Reader.Dispose();
                m_Reader = null;
            }
        }

        private List<string> ReadRecord()
        {
            int c = m_Reader.Read();
            if (c < 0)
                return null;

            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            for (; c >= 0; c = m_Reader.Read())
            {
                char ch = (char)c;
                if (quoted)
                {
                    if (ch != '"')
                        field.Append(ch);
                    else if (m_Reader.Peek() == '"')
                        field.Append((char)m_Reader.Read());
                    else
                        quoted = false;
                }
                else if (ch == '"')
                    quoted = true;
                else if (ch == ',')
                {
                    fields.Add(field.ToString());
                    field.Length = 0;
                }
                else if (ch == '\r' || ch == '\n')
                {
                    if (ch == '\r' && m_Reader.Peek() == '\n')
                        m_Reader.Read();
                    break;
                }
                else
                    field.Append(ch);
            }
            fields.Add(field.ToString());
            return fields;
        }

        #endregion
    }
}
