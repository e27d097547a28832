/*
 * Carries a first and a last record number as a pair of read/write properties with no checks;
 * nothing keeps them in order or within any record count.
 */
using System.Windows.Forms;

namespace oblavia {
    public struct ConvertAflArgs {
        private int firstRecord;
        private int lastRecord;

        public int FirstRecord {
            get {
                return this.firstRecord;
            }

            set {
                this.firstRecord = value;
            }
        }

        public int LastRecord {
            get {
                return this.lastRecord;
            }

            set {
                this.lastRecord = value;
            }
        }
    }
}
