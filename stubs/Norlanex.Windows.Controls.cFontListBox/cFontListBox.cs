// Stand-in for Norlanex.Windows.Controls.cFontListBox (an outside control that can't be had):
// a ListBox of the installed font families, each drawn in its own face when owner drawn.
// Families named in NonReadableFonts (symbol fonts) are drawn in the list's own font.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Norlanex.Windows.Controls
{
    public class cFontListBox : ListBox
    {
        private string[] m_NonReadableFonts = new string[0];
        private int m_MaximumFavourites;
        private readonly Dictionary<string, Font> m_Faces = new Dictionary<string, Font>();

        public cFontListBox()
        {
            foreach (FontFamily family in FontFamily.Families)
            {
                Items.Add(family.Name);
            }
        }

        /// <summary>Families drawn in the list's own font, because their glyphs are symbols.</summary>
        public string[] NonReadableFonts
        {
            get { return m_NonReadableFonts; }
            set
            {
                m_NonReadableFonts = value ?? new string[0];
                Invalidate();
            }
        }

        /// <summary>Kept for the callers; this stand-in lists no favourites.</summary>
        public int MaximumFavourites
        {
            get { return m_MaximumFavourites; }
            set { m_MaximumFavourites = value; }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                string name = Items[e.Index].ToString();
                using (Brush brush = new SolidBrush(e.ForeColor))
                {
                    e.Graphics.DrawString(name, GetFace(name), brush, e.Bounds);
                }
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }

        private Font GetFace(string name)
        {
            if (Array.IndexOf(m_NonReadableFonts, name) >= 0)
            {
                return Font;
            }

            Font face;
            if (!m_Faces.TryGetValue(name, out face))
            {
                try
                {
                    face = new Font(name, Font.Size, FontStyle.Regular);
                }
                catch (ArgumentException)
                {
                    // A family without a regular style is drawn in the list's font.
                    face = Font;
                }
                m_Faces[name] = face;
            }
            return face;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Font face in m_Faces.Values)
                {
                    if (face != Font)
                    {
                        face.Dispose();
                    }
                }
                m_Faces.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
