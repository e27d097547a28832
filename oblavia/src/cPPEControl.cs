/*
 * Pairs a Control with a name string through two read/write properties. The parameterless
 * constructor leaves both null, and nothing here ties the name to the control's own Name.
 */
using System.Windows.Forms;

namespace oblavia {
    public class cPPEControl {
        #region constructors
        public cPPEControl() {
        }
        public cPPEControl(Control ppecontrol, string name) {
            m_PPEName = name;
            m_TextControl = ppecontrol;
        }
        #endregion
        protected Control m_TextControl;
        public Control PPEControl {
            get {
                return m_TextControl;
            }
            set {
                m_TextControl = value;
            }
        }
        protected string m_PPEName;
        public string PPEName {
            get {
                return m_PPEName;
            }
            set {
                m_PPEName = value;
            }
        }
    }
}
