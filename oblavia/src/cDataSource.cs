using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace oblavia {
    /// <summary>
    /// Base abstract class that provides the core functions for picking and reading data sources.
    /// </summary>
    public abstract class cDataSource : iDataSource {
        #region Class Variables

        /// <summary>
        /// Either null or one DataTable per table read from the source. Readers replace the whole
        /// list on each load.
        /// </summary>
        protected List<DataTable> m_Data;

        /// <summary>
        /// -1 means no table or record is selected. Data returns null until a loader sets the
        /// index.
        /// </summary>
        protected int m_DataTableIndex = -1;
        protected int m_RecordIndex = -1;

        #endregion
        #region Calculated Properties

        /// <summary>
        /// Get the data derived from the source.
        /// </summary>
        public List<DataTable> DataTables {
            get {
                return this.m_Data;
            }
            set {
                this.m_Data = value;
            }
        }
        public virtual DataTable Data {
            get {
                // Returns null rather than throwing when the list is null or empty or the index is
                // out of range.
                if(this.m_Data != null && this.m_Data.Count > 0 && this.m_DataTableIndex >= 0 && this.m_DataTableIndex < m_Data.Count)
                    return m_Data[m_DataTableIndex];
                return null;
            }
            // Always writes slot 0, not the table chosen by Index. It creates the list if it is
            // null, but leaves the index unchanged.
            set {
                if(this.m_Data != null) {
                    if(m_Data.Count > 0)
                        m_Data[0] = value;
                    else
                        m_Data.Add(value);
                } else {
                    this.m_Data = new List<DataTable>();
                    m_Data.Add(value);
                }
            }
        }

        public virtual int Index {
            get {
                return this.m_DataTableIndex;
            }
            set {
                this.m_DataTableIndex = value;
            }
        }
        public int RecordIndex {
            get {
                return m_RecordIndex;
            }
            set {
                m_RecordIndex = value;
            }
        }

        /// <summary>
        /// Get the source of the data as implemented in the derived class.
        /// Typically a file path, but could be anything.
        /// </summary>
        public string DataSource { get; protected set; }

        #endregion
        #region Class Methods

        /// <summary>
        /// Open a window and let the user chose the data source.
        /// </summary>
        /// <returns>Whether or not the data source was selection or the user cancelled.</returns>
        public abstract DialogResult PickDataSource(IWin32Window owner);

        public DialogResult PickDataSource() {
            // The cast selects the IWin32Window overload, so the dialog is shown with no owner.
            return PickDataSource((IWin32Window)null);
        }
        
        /// <summary>
        /// Load the data in to data table format.
        /// </summary>
        /// <returns>If the data was loaded successfully.</returns>
        public virtual bool loadData() {
            // Base loaders report failure. Each reader overrides only the overload it supports,
            // and the other one still returns false.
            return false;
        }
        public virtual bool loadData(bool columnHeaders) {
            return false;
        }

        public virtual void read() {

        }

        #endregion
        
    }
}
