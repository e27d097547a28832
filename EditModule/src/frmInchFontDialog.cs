/*
 * Dialog for choosing a font family, style and height in inches, with a live preview. Each change
 * of family, style or size rebuilds m_Font through FontSupport.GetFontInInches from the current
 * m_Inches. That call also updates m_VerticalOffset, which the paint handler uses to shift the
 * sample. Invalidating pbSampleBox then redraws the preview. When a style cannot be applied, a
 * status message is flashed and m_Font is kept. The caller sets DLGFont, shows the dialog, and on
 * OK reads the resulting font back through DLGFont.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using oblavia;
using System.Globalization;
using Norlanex.Windows.Controls;

namespace EditModule
{
    public partial class frmInchFontDialog : Form
    {
        /// <summary>
        /// Target height in inches, used by the family and style handlers. Only txtSize_TextChanged
        /// updates it, and only with values of at least 0.02.
        /// </summary>
        float m_Inches = 0.5f;
        Font m_Font;
        double m_MinSize;
        public double MinSize
        {
            get { return m_MinSize; }
            set { m_MinSize = value; }
        }
        double m_MaxSize;
        public double MaxSize
        {
            get { return m_MaxSize; }
            set { m_MaxSize = value; }
        }

        public Font DLGFont
        {
            get { return m_Font; } 
            // Selecting an entry in lbFonts, or changing txtSize.Text, fires the matching handler,
            // which rebuilds m_Font again from the current state.
            set {
                m_Font = value;
                if (null != value)
                {
                    int cnt = 0;
                    // Select font in lbFonts (if true)
                    foreach (object o in lbFonts.Items)
                    {
                        // Matching is by exact family name; if no entry matches, the list
                        // selection stays as it was.
                        if (o.ToString() == m_Font.FontFamily.Name)
                        {
                            lbFonts.SelectedIndex = cnt;
                            break;
                        }
                        cnt++;
                    }

                    // if text field contains the default value, convert
                    // to inches
                    if (txtSize.Text == ".5")
                    {
                        GlyphMetrics gm = oblavia.MeasureText.MeasureCharacter(
                                        CreateGraphics(),
                                        'M',
                                        value,
                                        oblavia.FontSupport.MeasureMethod);

                        // Only when the text is exactly ".5", it is replaced by the measured
                        // height of 'M' divided by 96; for example, a height of 48 gives 0.5.
                        txtSize.Text = Convert.ToString(gm.Height / 96f,CultureInfo.CurrentCulture);
                    }
                }
            }
        }
        /// <summary>
        /// Filled by reference from GetFontInInches; the paint handler subtracts it from the
        /// sample's y position.
        /// </summary>
        int m_VerticalOffset=0;

        MessageBoxProxy m_MessageBoxProxy = null;

        public frmInchFontDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            m_Inches = 0.5f;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// Makes the too-small warning appear once, until a valid size is entered again.
        /// </summary>
        private bool m_WarnSizeOnce = false;


        private void lbFonts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbFonts.SelectedIndex != -1)
            {
                try
                {
                    // Builds the new family with the current size and style. If this throws, the
                    // catch reports it as the style not being supported, and m_Font keeps its
                    // previous value.
                    m_Font = FontSupport.GetFontInInches(CreateGraphics(),
                                               new Font(lbFonts.Text, m_Font.Size, m_Font.Style),
                                                m_Inches, ref m_VerticalOffset);
                    tsslStatus.Text = string.Empty;
                    pbSampleBox.Invalidate();
                }
                catch
                {
                    BlinkStatus(string.Format(CultureInfo.CurrentCulture, Localizable.DoesNotSupportStyleFormatted,
                                                lbFonts.SelectedItem, m_Font.Style));
                }
            }
        }

        private void lbSizeInInches_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Routing the preset through txtSize means presets and typed sizes follow the same
            // path in txtSize_TextChanged.
            txtSize.Text = lbSizeInInches.SelectedItem.ToString();
        }

        private void txtSize_TextChanged(object sender, EventArgs e)
        {
            float Size;
            // Set current font size in inches
            float.TryParse(txtSize.Text, out Size);
            // TryParse yields 0 for empty or unparsable text, which fails silently. For example,
            // "0.01" shows the warning once, while "abc" shows nothing.
            if (Size >= .02f)
            {
                m_WarnSizeOnce = false; // reset the warning
                m_Inches = Size;
                // Rescales from the current m_Font, so the family and style are kept.
                m_Font = FontSupport.GetFontInInches(CreateGraphics(), m_Font, (double)Size, ref m_VerticalOffset);
                pbSampleBox.Invalidate();
            }
            else
            {
                if ((Size != 0) && (!m_WarnSizeOnce))
                {
                    MessageBox.Show(Localizable.FontSizeTooSmallMessage, Localizable.FontSizeTooSmallTitle,
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    m_WarnSizeOnce = true;
                    return;
                }
            }
        }

        private void frmInchFontDialog_Load(object sender, EventArgs e)
        {
            // The order of these items must match the indices in the switch in
            // lbStyle_SelectedIndexChanged.
            lbStyle.Items.Add("Regular");
            lbStyle.Items.Add("Italic");
            lbStyle.Items.Add("Bold");
            lbStyle.Items.Add("Bold Italic");
            lbStyle.Items.Add("Strike Out");
            lbStyle.Items.Add("Underline");
        }

        private void lbStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbStyle.SelectedIndex != -1)
            {
                FontStyle fs = FontStyle.Regular;
                switch (lbStyle.SelectedIndex)
                {
                    case 1: fs = FontStyle.Italic; break;
                    case 2: fs = FontStyle.Bold; break;
                    case 3: fs = FontStyle.Bold | FontStyle.Italic; break;
                    case 4: fs = FontStyle.Strikeout; break;
                    case 5: fs = FontStyle.Underline; break;
                    default: fs = FontStyle.Regular; break;
                }
                // Availability is checked before rebuilding, whereas a family change relies on
                // catching the exception.
                if (m_Font.FontFamily.IsStyleAvailable(fs))
                {
                    m_Font = FontSupport.GetFontInInches(CreateGraphics(),
                                            m_Font.FontFamily, fs,(double) m_Inches, ref m_VerticalOffset);
                    tsslStatus.Text = string.Empty;
                    pbSampleBox.Invalidate();
                }
                else
                {
                    BlinkStatus(string.Format(CultureInfo.CurrentCulture, Localizable.DoesNotSupportStyleFormatted,
                                                m_Font.FontFamily.Name, fs));
                }
            }
        }

        private void pbSampleBox_Paint(object sender, PaintEventArgs e)
        {
            // Draw the sample text
            e.Graphics.Clear(Color.White);
            // Leaves a 3-pixel margin and moves the text up by the offset computed for the current
            // font.
            Point pt = new Point(3, 3 -m_VerticalOffset);
            TextFormatFlags Flags = TextFormatFlags.NoPadding;
            TextRenderer.DrawText(e.Graphics, Localizable.InchFontSample, m_Font, pt, Color.Black, Color.White,Flags );
        }

        private void BlinkStatus(string message)
        {
            tsslStatus.Text = message;
            // Each call alternates the strip's background between two colours, so repeating the
            // same message still gives a visible change.
            if (ssStatus.BackColor != Color.LightBlue)
            {
                ssStatus.BackColor = Color.LightBlue;
            }
            else
            {
                ssStatus.BackColor = Color.FromArgb(236, 233, 216);
            }
        }


        /// <summary>
        /// Inside this class the simple name MessageBox resolves to this property, so
        /// MessageBox.Show goes through the lazily created proxy.
        /// </summary>
        protected MessageBoxProxy MessageBox
        {
            get
            {
                if (m_MessageBoxProxy == null)
                {
                    m_MessageBoxProxy = new MessageBoxProxy(this);
                }
                return m_MessageBoxProxy;
            }
        }

    }
}
