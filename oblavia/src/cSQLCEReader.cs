/*
 * Offers an .sdf file picker through the base class, but both loadData overloads return false, so
 * nothing is ever loaded.
 */
using System.Windows.Forms;

namespace oblavia {
    public class cSQLCEReader : cFileDataSource {
        public cSQLCEReader()
            : base() {
            DefaultExtension = ".sdf";
            Filter = "SQL Server Compact Edition Files|*.sdf";
        }
        public override bool loadData() {
            return false;
        }
    }
}
