/*
 * Supplies the file-picking step shared by the file readers. Each subclass sets DefaultExtension
 * and Filter in its constructor, and PickDataSource builds an open-file dialog from them.
 */
using System.Windows.Forms;

namespace oblavia {
    /// <summary>
    /// Provides a dialog for picking a file on disk.
    /// </summary>
    public abstract class cFileDataSource : cDataSource {
        #region Calculated Properties

        protected string DefaultExtension {
            get;
            set;
        }

        protected string Filter {
            get;
            set;
        }

        #endregion
        #region Class Methods

        public override DialogResult PickDataSource(IWin32Window owner) {
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.DefaultExt = DefaultExtension;
            ofd.Filter = Filter;

            DialogResult result = ofd.ShowDialog(owner);

            // DataSource changes only on OK, so cancelling keeps any earlier path.
            if(result == DialogResult.OK) {
                DataSource = ofd.FileName;
            }

            return result;
        }
        #endregion
    }
}
