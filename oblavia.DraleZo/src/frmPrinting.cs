using System.Windows.Forms;

namespace oblavia.Printing
{
    /// <summary>
    /// The printing window handed to frmSettings. frmSettings only keeps the reference; no member
    /// of it is used.
    /// </summary>
    public class frmPrinting : Form
    {
    }
}
