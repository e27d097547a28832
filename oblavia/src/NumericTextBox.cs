using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace oblavia
{
    /// <summary>
    /// A TextBox that takes only a number as it is typed: digits, one decimal separator of the
    /// current culture when AllowDecimal is set, and a leading minus sign when AllowNegative is
    /// set. Editing keys (Backspace, Ctrl+C/V/X ...) pass through.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        private bool m_AllowDecimal;
        private bool m_AllowNegative;

        [DefaultValue(false)]
        public bool AllowDecimal
        {
            get { return m_AllowDecimal; }
            set { m_AllowDecimal = value; }
        }

        [DefaultValue(false)]
        public bool AllowNegative
        {
            get { return m_AllowNegative; }
            set { m_AllowNegative = value; }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled)
            {
                e.Handled = !IsAccepted(e.KeyChar);
            }
        }

        private bool IsAccepted(char c)
        {
            if (char.IsControl(c) || char.IsDigit(c))
            {
                return true;
            }

            NumberFormatInfo format = CultureInfo.CurrentCulture.NumberFormat;
            // The text as it stands without the selection the key replaces.
            string rest = this.Text.Remove(this.SelectionStart, this.SelectionLength);

            if (m_AllowDecimal && c.ToString() == format.NumberDecimalSeparator)
            {
                return !rest.Contains(format.NumberDecimalSeparator);
            }
            if (m_AllowNegative && c.ToString() == format.NegativeSign)
            {
                return this.SelectionStart == 0 && !rest.StartsWith(format.NegativeSign);
            }
            return false;
        }
    }
}
