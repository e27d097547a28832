/*
 * Declares, inside the frmPickDataSource form, the delegate types and the conflict records the
 * form uses. AflImportConflict holds only an Exclude flag. Three private subclasses each add the
 * value at fault, the full row values and an ExcludeRemaining flag: one for a duplicated equipment
 * ID, one for a missing one, and one for an invalid date. Every member is a plain stored value
 * with no validation.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace oblavia {
    public partial class frmPickDataSource : System.Windows.Forms.Form {

        public delegate void DelegateSetTableData();

        public class AflImportConflict {
            /// <summary>
            /// The field is public as well as wrapped by Exclude, so the field and the property
            /// read and write the same flag.
            /// </summary>
            public bool m_Exclude;
            public bool Exclude {
                get {
                    return m_Exclude;
                }
                set {
                    m_Exclude = value;
                }
            }
        }

        /// <summary>
        /// This is a private nested type, so only frmPickDataSource code can see or create it. It
        /// is the only one that also carries a list of equipment ID strings, which stays null until
        /// assigned.
        /// </summary>
        private class DuplicateEquipID : AflImportConflict {
            private string m_EquipID;
            private object[] m_Values;
            private bool m_ExcludeRemaining;
            private List<string> m_EquipmentIDList;

            public string EquipID {
                get {
                    return m_EquipID;
                }
                set {
                    m_EquipID = value;
                }
            }
            public object[] Values {
                get {
                    return m_Values;
                }
                set {
                    m_Values = value;
                }
            }
            public List<string> EquipmentIDList {
                get {
                    return m_EquipmentIDList;
                }
                set {
                    m_EquipmentIDList = value;
                }
            }
            public bool ExcludeRemaining {
                get {
                    return m_ExcludeRemaining;
                }
                set {
                    m_ExcludeRemaining = value;
                }
            }            
        }

        private class MissingEquipID : AflImportConflict {
            private string m_EquipID;
            private object[] m_Values;
            private bool m_ExcludeRemaining;
            
            public string EquipID {
                get {
                    return m_EquipID;
                }
                set {
                    m_EquipID = value;
                }
            }
            public object[] Values {
                get {
                    return m_Values;
                }
                set {
                    m_Values = value;
                }
            }
            
            public bool ExcludeRemaining {
                get {
                    return m_ExcludeRemaining;
                }
                set {
                    m_ExcludeRemaining = value;
                }
            }
        }

        private class InvalidDate : AflImportConflict {
            private string m_Date;
            private object[] m_Values;
            private bool m_ExcludeRemaining;

            /// <summary>
            /// The date is held as raw text, not as a parsed DateTime.
            /// </summary>
            public string Date {
                get {
                    return m_Date;
                }
                set {
                    m_Date = value;
                }
            }
            public object[] Values {
                get {
                    return m_Values;
                }
                set {
                    m_Values = value;
                }
            }
            public bool ExcludeRemaining {
                get {
                    return m_ExcludeRemaining;
                }
                set {
                    m_ExcludeRemaining = value;
                }
            }
        }

        /// <summary>
        /// All these delegates return void. Their parameters fix what callers must pass: a Cursor,
        /// an item name, a message string, or a log line split around a name shown in its own
        /// colour.
        /// </summary>
        public delegate void DelegateSetFormCursor(Cursor newCurso);
        public delegate void DelegateAddConflictItem(string itemName);
        public delegate void DelegateAddLog(string firstHalf, string name, string secondHalf, Color nameColor);
        public delegate void DelegateShowMessageBox(string message);
    }
}
