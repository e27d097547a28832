using System.Windows.Forms;

namespace oblavia
{
    /// <summary>
    /// Stands in for the MessageBox class inside a form (a property named MessageBox hides the
    /// class): every message box it shows is owned by that form, so it stays in front of it and
    /// is centred on it, and a caption left out is the form's own title.
    /// </summary>
    public class MessageBoxProxy
    {
        private IWin32Window m_Owner;

        public MessageBoxProxy(IWin32Window owner)
        {
            m_Owner = owner;
        }

        public DialogResult Show(string text)
        {
            return MessageBox.Show(m_Owner, text, OwnerCaption);
        }

        public DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(m_Owner, text, caption, buttons);
        }

        public DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(m_Owner, text, caption, buttons, icon);
        }

        public DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }

        private string OwnerCaption
        {
            get
            {
                Control control = m_Owner as Control;
                if (control != null)
                {
                    Form form = control.FindForm();
                    if (form != null)
                    {
                        return form.Text;
                    }
                }
                return string.Empty;
            }
        }
    }
}
