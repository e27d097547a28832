using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace oblavia {
    /// <summary>
    /// A source of tabular data the import screens read: picked by the user, then loaded into one
    /// DataTable per table of the source.
    /// </summary>
    public interface iDataSource {
        List<DataTable> DataTables { get; set; }
        DataTable Data { get; set; }
        int Index { get; set; }
        int RecordIndex { get; set; }
        string DataSource { get; }

        DialogResult PickDataSource(IWin32Window owner);
        DialogResult PickDataSource();
        bool loadData();
        bool loadData(bool columnHeaders);
        void read();
    }
}
