/*
 * Gives modules a shared, static status channel. setStatus and setRecordCount wrap their arguments
 * in ModuleArgs and raise static events that every subscriber receives. Each constructor adds
 * empty handlers, so once any instance exists the events are non-null when raised.
 */
using System.Windows.Forms;

namespace oblavia {
    public class MainControlBase {

        //Declare event types
        public static event ModuleStatusHandler SetStatus;
        public static event ModuleStatusHandler SetRecordCount;

        //declare delegate types
        public delegate void ModuleStatusHandler(ModuleArgs ma);

        public const string SCHEMA_ERROR = "The schema of the database for this module is missing required tables, or the tables are missing columns";

        public MainControlBase() {
            SetStatus += new ModuleStatusHandler(MainControlBase_SetStatus);
            SetRecordCount += new ModuleStatusHandler(MainControlBase_SetRecordCount);
        }

        void MainControlBase_SetRecordCount(ModuleArgs ma) {
            
        }

        void MainControlBase_SetStatus(ModuleArgs ma) {
            
        }

        /// <summary>
        /// Before any instance has been constructed the event can be null, and raising it would
        /// then throw.
        /// </summary>
        protected internal void setStatus(string statusString) {
            SetStatus(new ModuleArgs(statusString));
        }

        protected internal void setRecordCount(int total, int index) {
            SetRecordCount(new ModuleArgs(total, index));
        }
    }
}
