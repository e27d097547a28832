/*
 * Lets a user view, edit and print one warning label, and the on-screen controls also serve as the
 * print layout. setRecord copies an ArcFlashLabel into the controls through setLabelData, getLabel
 * builds a fresh label back from them, and setMode moves between read-only Display and the
 * editable New and Edit states. Print and PrintPreview pick currentLabel or a getLabel snapshot
 * and rebuild pDoc for the label's paper size through SetupPrintDocument. The drawing helpers then
 * read control positions, which ShiftLabel must first set for the label being drawn. Captions come
 * from MainController.StringTable, and the PPE list view and ppeItemList are parallel lists that
 * addPPECheckBoxes rebuilds together.
 */
using oblavia.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace oblavia
{
    /// <summary>
    /// Editor and print renderer for one label. The same controls are shown on screen and used as
    /// the print layout.
    /// </summary>
    public class frmAfl : System.Windows.Forms.Form
    {
        /// <summary>
        /// Heading font as it was before the first switch to a language other than English, and
        /// null until then. setLanguageText always builds the smaller heading font from this cached
        /// copy, so switching between languages several times does not keep shrinking the heading.
        /// </summary>
        private Font defaultHeadingFont;
        private System.ComponentModel.IContainer components;

        protected internal const string EQUIPMENT_NAME_ERR = "Equipment name must be an alpha-numeric string of at least 3 characters";
        /// <summary>
        /// Tooltip text that listViewPPE_MouseMove shows while the PPE list is coloured red. Red
        /// means the required items would run past the lsBottom divider when printed.
        /// </summary>
        protected internal const string PPE_OVERFLOW_ERR = "Too Many PPE Selected";
        /// <summary>
        /// Decides where printing takes its label and how the PPE list reacts. In Display mode the
        /// print entry points use currentLabel and the list reverts every check. In New and Edit
        /// they rebuild a label from the fields through getLabel, and checks update ppeItemList.
        /// </summary>
        protected internal DisplayMode currentMode;
        /// <summary>
        /// Print copies pDoc's paper size, orientation and margins into this dialog's default page
        /// settings before showing it, so the dialog opens on the label page.
        /// </summary>
        protected internal PrintDialog pDlg;
        /// <summary>
        /// SetupPrintDocument disposes this document and assigns a new one on each call. Print then
        /// points pDlg at the new document.
        /// </summary>
        protected internal PrintDocument pDoc;
        protected internal PrintPreviewDialog ppDlg;
        protected internal PageSetupDialog psDlg;
        /// <summary>
        /// The label being shown. setRecord replaces it. The header menu handlers and the category
        /// handler write DangerLevel and ShowCategory straight into it, so it must be non-null
        /// before any of those handlers can fire.
        /// </summary>
        protected internal ArcFlashLabel currentLabel;
        /// <summary>
        /// The label chosen by the print entry points. It is currentLabel in Display mode and a
        /// getLabel snapshot otherwise. Print(ArcFlashLabel) overwrites it with its argument.
        /// </summary>
        protected internal ArcFlashLabel printLabel;
        protected internal ArcFlashLabel newLabel;
        /// <summary>
        /// Source of strings, PPE names, projects and languages, and the target of save and import
        /// calls. Almost every handler dereferences it, so it must be assigned before the form is
        /// refreshed or any of its controls are used.
        /// </summary>
        protected internal ImcAfl MainController;

        protected internal ArrayList editControls = new ArrayList();
        protected internal ArrayList dispControls = new ArrayList();
        /// <summary>
        /// Set true by the document's BeginPrint handler and false by its EndPrint handler.
        /// </summary>
        protected bool m_IsPrinting;
        protected bool m_IsPreview;
        /// <summary>
        /// Holds the remaining copies for printers printed one copy per job.
        /// </summary>
        private int m_SpecialCopies = -1;
        /// <summary>
        /// Runs parallel to listViewPPE.Items: entry i holds the name, translated text and Required
        /// flag of list item i. addPPECheckBoxes fills both in the same order. setPPEItems,
        /// clearLabel, setLanguageText and listViewPPE_ItemCheck index the two lists by the same
        /// position, so one must not be changed without the other.
        /// </summary>
        protected internal List<PpeItem> ppeItemList = new List<PpeItem>();
        #region Winform Controls
        /// <summary>
        /// Signal word in the header. The three header menu handlers set its text and colours,
        /// scaleDanger sizes and centres it, and setLanguageText retranslates it.
        /// </summary>
        protected System.Windows.Forms.Label lblDanger;
        protected System.Windows.Forms.ToolStrip toolStrip1;
        protected System.Windows.Forms.ToolStripButton btnImportData;
        protected System.Windows.Forms.ToolTip toolTip1;
        #region Copy from DAFl
        protected System.Windows.Forms.TextBox txtBoundary;
        protected System.Windows.Forms.Label lblWorkingDistance;
        protected System.Windows.Forms.TextBox txtVac;
        protected System.Windows.Forms.Label lblLimAppBoundary;
        protected System.Windows.Forms.Label lblFlashHazCat;
        protected System.Windows.Forms.Label lblVacShock;
        protected System.Windows.Forms.Label lblIncidentEnergy;
        protected System.Windows.Forms.Label lblFlashProtection;
        protected System.Windows.Forms.Label lblFlashProtBoundary;
        protected System.Windows.Forms.Label lblShockProtection;
        protected System.Windows.Forms.Label lblHeading;
        protected System.Windows.Forms.Label lblResAppBoundary;
        protected System.Windows.Forms.TextBox txtCategory;
        protected System.Windows.Forms.TextBox txtRating;
        protected System.Windows.Forms.TextBox txtRestricted;
        protected System.Windows.Forms.TextBox txtLimited;
        protected System.Windows.Forms.TextBox txtEquipmentid;
        protected System.Windows.Forms.TextBox txtCondition;
        protected System.Windows.Forms.Label lblPPEChecks;
        protected System.Windows.Forms.Label lblEquipmentID;
        /// <summary>
        /// Label panel. Its child controls give every printed position, setFonts changes only its
        /// direct children, and scaleDanger and DrawHeadingSymbol centre the header across its
        /// width.
        /// </summary>
        protected System.Windows.Forms.Panel pAfl;
        #endregion
        protected System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        protected System.Windows.Forms.ToolStripLabel lblProject;
        protected System.Windows.Forms.ToolStripComboBox cboProjects;
        protected System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        protected System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        protected System.Windows.Forms.ToolStripLabel lblAssignPrj;
        protected System.Windows.Forms.ToolStripComboBox cboPrj;
        /// <summary>
        /// Symbol beside the signal word. When printing, its bounds are reused with only X
        /// recomputed, so the printed symbol keeps the on-screen size and vertical position.
        /// </summary>
        protected PictureBoxEx pbSymbol;
        protected System.Windows.Forms.ToolStripComboBox cbLanguage;
        protected System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonLanguage;
        protected System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        protected System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonOptions;
        protected System.Windows.Forms.ToolStripMenuItem gridToolStripMenuItem;
        /// <summary>
        /// Divider whose top edge is the lower limit for the printed PPE list. setPPEItems and
        /// CheckPPEItemsPrintLength compare the measured list height against it.
        /// </summary>
        protected System.Windows.Forms.Label lsBottom;
        /// <summary>
        /// Vertical divider between the two columns. RepositionLine right-aligns every value box
        /// against its X, and DrawCommonLabel draws the grid line down its centre.
        /// </summary>
        protected System.Windows.Forms.Label lsMiddle;
        protected System.Windows.Forms.Label lsTop;
        /// <summary>
        /// Header panel holding lblDanger. The three menu handlers set its background, and
        /// DrawCommonLabel fills its bounds when printing in full colour.
        /// </summary>
        protected System.Windows.Forms.Panel pHeader;
        private System.Windows.Forms.ToolStripButton tsbPPE;
        /// <summary>
        /// AC/DC choice. Index 0 is DC and index 1 is AC. setLanguageText fills both items, and
        /// getLabel copies the index straight into IsAC.
        /// </summary>
        protected System.Windows.Forms.ComboBox cmbVacShock;
        protected System.Windows.Forms.TextBox txtWorkingDistance;
        protected System.Windows.Forms.Label lblIncidentEnergyUnit;
        protected System.Windows.Forms.Label lblDateOfAssessment;
        protected System.Windows.Forms.DateTimePicker dtpDate;
        /// <summary>
        /// These four black strips form the outer border. DrawCommonLabel draws a line along the
        /// centre of each when the Border option is checked, and scaleDanger uses lblLeft.Right as
        /// an offset.
        /// </summary>
        protected System.Windows.Forms.Label lblRight;
        protected System.Windows.Forms.Label lblBottom;
        protected System.Windows.Forms.Label lblLeft;
        protected System.Windows.Forms.Label lblTop;
        protected System.Windows.Forms.ToolStripMenuItem borderToolStripMenuItem;
        /// <summary>
        /// Header level menu. enableEdit turns it on, and disableEdit turns it off outside easy
        /// mode and on in easy mode.
        /// </summary>
        protected System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonDangerLevel;
        protected System.Windows.Forms.ToolStripMenuItem dangerToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem cautionToolStripMenuItem;
        protected System.Windows.Forms.ToolStripMenuItem warningToolStripMenuItem;
        /// <summary>
        /// Category shown as text in Display mode. getLabel reads MinArcRatingPPE from this label,
        /// so cbPPECategory_SelectedIndexChanged copies every combo selection into it.
        /// </summary>
        protected System.Windows.Forms.Label lblPPECategory;
        /// <summary>
        /// Category choice used while editing in category mode. Changing its selection rebuilds the
        /// PPE list through cbPPECategory_SelectedIndexChanged.
        /// </summary>
        protected System.Windows.Forms.ComboBox cmbPPECategory;
        private ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// Forms a two-way choice with toolStripButtonShowCategory. Each option's handler unchecks
        /// the other, and getLabel stores ShowCategory as 1 only when the category option is
        /// checked.
        /// </summary>
        protected ToolStripMenuItem toolStripButtonIncidentEnergy;
        protected ToolStripMenuItem toolStripButtonShowCategory;
        /// <summary>
        /// PPE check list. Its items run parallel to ppeItemList, its background colour signals
        /// print overflow, and its font and column width set the printed PPE layout.
        /// </summary>
        protected MyListView listViewPPE;
        private ColumnHeader LvRequiredColumn;
        /// <summary>
        /// Kept in step with dtpDate's visibility by btnShowDate_Click. DrawCommonLabel prints the
        /// date only while the picker is visible.
        /// </summary>
        protected ToolStripMenuItem tsmiShowDate;
        #endregion

        /// <summary>
        /// The label currently shown in the workspace
        /// </summary>
        public ArcFlashLabel CurrentLabel
        {
            get
            {
                return currentLabel;
            }
        }

        public DisplayMode CurrentMode
        {
            get
            {
                return currentMode;
            }
        }

        /// <summary>
        /// Size of the printed label area, in hundredths of an inch
        /// </summary>
        public virtual Size LabelSize
        {
            get { return pAfl.Size; }
        }

        /// <summary>
        /// Equipment name of the current label
        /// </summary>
        public string EquipmentID
        {
            // Throws a NullReferenceException if no label has been set yet, because currentLabel
            // is read without a check.
            get { return currentLabel.EquipmentID; }
        }


        /// <summary>
        /// Builds the designer controls, loads the default symbol and fills the category combo.
        /// MainController is not assigned here, so anything that reads strings, such as
        /// setLanguageText, must wait until it is set.
        /// </summary>
        public frmAfl()
        {
            InitializeComponent();
            #region Set Default Danger Image from Resource
            // The symbol is decoded from resource bytes held in the Resources class. The memory
            // stream is left open and handed to the image.
            pbSymbol.Image = (SvgImage)Image.FromStream(new MemoryStream(Resources.Danger_white_Symbol));
            #endregion
            #region set categories Selection
            // Item order makes SelectedIndex equal the numeric category. Index 0 is "*" and
            // indexes 1 to 4 hold "1" to "4". setLabelData and txtRating_TextChanged depend on
            // this.
            this.cmbPPECategory.Items.Add("*");
            for (int i = 1; i < 5; i++)
            {
                this.cmbPPECategory.Items.Add(i.ToString());
            }
            #endregion
        }

        protected void frmAfl_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Base check always fails, so closing with Yes cancels unless a derived form overrides
        /// this.
        /// </summary>
        protected internal virtual bool testData()
        {
            return false;
        }

        #region Managing Projects and Languages
        /// <summary>
        /// Rebuilds both project combos from prjs. cboProjects is the search filter and gets "Show
        /// All" at index 0, while cboPrj is the project assigned to the record and gets only the
        /// names with its text cleared.
        /// </summary>
        protected internal void setProjectNames(string[] prjs)
        {
            // Saved before the items are cleared, because clearing drops the selection.
            object selected = cboProjects.SelectedItem;
            cboProjects.Items.Clear();
            cboPrj.Text = string.Empty;
            cboPrj.Items.Clear();
            cboProjects.Items.Add("Show All");
            // The same names go into both combos. Because of "Show All", index i in cboPrj matches
            // index i + 1 in cboProjects.
            cboPrj.Items.AddRange(prjs);
            cboProjects.Items.AddRange(prjs);
            // Keeps the previous filter if it still exists, otherwise falls back to "Show All".
            // Changing the index runs the project search.
            if ((selected == null) || (cboProjects.Items.IndexOf(selected) < 0))
                cboProjects.SelectedIndex = 0;
            else
                cboProjects.SelectedIndex = cboProjects.Items.IndexOf(selected);
        }

        /// <summary>
        /// Fills the language combo and selects the controller's default language when it is
        /// listed, otherwise the first entry. After the list is rebuilt the selection is at -1, so
        /// either choice changes the index and fires cbLanguage_SelectedIndexChanged, which loads
        /// the strings and applies them.
        /// </summary>
        protected internal void setLanguages(string[] langs)
        {
            cbLanguage.Items.Clear();
            // Order follows langs as given, and deleteToolStripMenuItem_Click later falls back to
            // whatever entry sits at index 0.
            cbLanguage.Items.AddRange(langs);
            // langs must not be empty. Setting SelectedIndex 0 on an empty list throws.
            if ((cbLanguage.Items.IndexOf(MainController.DefaultLanguage) >= 0))
                cbLanguage.SelectedIndex = cbLanguage.Items.IndexOf(MainController.DefaultLanguage);
            else
                cbLanguage.SelectedIndex = 0;
        }
        #endregion

        #region Printing Routines

        #region Working
        /// <summary>
        /// Switches the form between Display, Edit and New. Each case records the mode and enables
        /// or disables the edit controls. New also empties every field. Under Mono each case also
        /// sets the list view's DisplayCancel flag.
        /// </summary>
        protected internal void setMode(DisplayMode dm)
        {
            try
            {
                switch (dm)
                {
                    case DisplayMode.Display:
                        if (currentMode == DisplayMode.New || currentMode == DisplayMode.Edit)
                        {
                            // When leaving New or Edit, the project filter follows the label's
                            // project unless it is at "Show All". A label without a project resets
                            // the filter.
                            if (cboProjects.SelectedItem.ToString() != currentLabel.Project && cboProjects.SelectedIndex != 0)
                            {
                                if (currentLabel.Project != string.Empty)
                                {
                                    if (cboProjects.FindString(currentLabel.Project) >= 0)
                                        cboProjects.SelectedIndex = cboProjects.FindString(currentLabel.Project);
                                }
                                else
                                    cboProjects.SelectedIndex = 0;
                            }
                        }
                        disableEdit();
                        currentMode = DisplayMode.Display;
                        if (MonoSupport.IsRunningOnMono)
                            listViewPPE.DisplayCancel = true;
                        break;

                    case DisplayMode.Edit:
                        // The mode is stored before enableEdit runs, because enableEdit checks for
                        // Edit to keep the record's AC/DC choice rather than resetting it to DC.
                        currentMode = DisplayMode.Edit;

                        if (MonoSupport.IsRunningOnMono)
                            listViewPPE.DisplayCancel = false;

                        enableEdit();
                        txtCategory.Focus();
                        break;

                    case DisplayMode.New:
                        // The mode is set before enableEdit and clearLabel so both see New.
                        currentMode = DisplayMode.New;

                        if (MonoSupport.IsRunningOnMono)
                            listViewPPE.DisplayCancel = false;

                        enableEdit();
                        clearLabel();
                        txtCategory.Focus();
                        break;
                }
            }
            catch
            {
            }
            // Refresh runs even if a step above threw, since errors are swallowed.
            Refresh();
        }
        #endregion

        #region printing
        /// <summary>
        /// Draws text at control c's position with a black brush, ignoring the control's own
        /// alignment except for top-centred labels. The text is the string passed in, not c.Text,
        /// so callers can print label values at a control's place.
        /// </summary>
        protected internal virtual void printControl(Graphics g, Control c, string text)
        {
            // Stays null, so every DrawString call below uses default string formatting.
            StringFormat rtFormat = null;
            SizeF textSize = g.MeasureString(text, c.Font);
            // Text up to 30 px wider than the control is still drawn on one line. Only beyond that
            // is it wrapped.
            if (textSize.Width > c.Width + 30)
            {
                // textSize comes from the unwrapped text, so its height is one line height and
                // line n is drawn n lines down.
                int lineNumber = 0;
                // Wraps on spaces only. A single word wider than the control is drawn unbroken on
                // its own line.
                string[] txtCol = text.Split(' ');
                if (txtCol != null && txtCol.GetLength(0) > 0)
                {
                    // Greedy wrap: each word is appended while the line still fits within 30 px
                    // past the control width. For example, with a 200 px control a 225 px
                    // tentative line is kept, and at 235 px the line so far is drawn and the word
                    // starts a new line.
                    string line = txtCol[0];
                    for (int i = 1; i < txtCol.GetLength(0); i++)
                    {
                        // Each candidate line is measured whole, so the fit test includes the
                        // spacing between words.
                        SizeF tentative = g.MeasureString(line + " " + txtCol[i], c.Font);
                        if (tentative.Width <= c.Width + 30)
                        {
                            line = line + " " + txtCol[i];
                        }
                        else
                        {
                            // The type test compares exact types, so a subclass of Label or
                            // TextBox falls through to the last branch and gets only the top
                            // margin offset.
                            if (c.GetType() == typeof(Label) && (c as Label).TextAlign == ContentAlignment.TopCenter){
                                // Top-centred labels are centred by hand, because no StringFormat
                                // alignment is used here.
                                g.DrawString(line, c.Font, Brushes.Black,
                                (c.Location.X + (c.Width - g.MeasureString(line,c.Font).Width) / 2),
                                c.Location.Y + ((float)lineNumber * textSize.Height + 1), rtFormat);
                            }
                            else if (c.GetType() == typeof(TextBox))
                            {
                                g.DrawString(line, c.Font, Brushes.Black, c.Location.X,
                                c.Location.Y + ((float)lineNumber * textSize.Height + (c.Margin.Top + 1)), rtFormat);
                            }
                            else
                            {
                                g.DrawString(line, c.Font, Brushes.Black, c.Location.X,
                                c.Location.Y + ((float)lineNumber * textSize.Height + c.Margin.Top), rtFormat);
                            }
                            lineNumber++;
                            line = txtCol[i];
                        }
                    }
                    // The loop draws a line only when the next word fails to fit, so the words
                    // still held in line are drawn here.
                    if (line != string.Empty)
                    {
                        if (c.GetType() == typeof(Label) && (c as Label).TextAlign == ContentAlignment.TopCenter)
                        {
                            g.DrawString(line, c.Font, Brushes.Black,
                            (c.Location.X + (c.Width - g.MeasureString(line, c.Font).Width) / 2),
                            c.Location.Y + ((float)lineNumber * textSize.Height + 1), rtFormat);
                        }
                        else if (c.GetType() == typeof(TextBox))
                        {
                            g.DrawString(line, c.Font, Brushes.Black, c.Location.X,
                            c.Location.Y + ((float)lineNumber * textSize.Height + c.Margin.Top), rtFormat);
                        }
                        else
                            g.DrawString(line, c.Font, Brushes.Black, c.Location.X,
                            c.Location.Y + ((float)lineNumber * textSize.Height), rtFormat);
                    }
                }
            }
            else
            {
                // Text box contents 25 to 30 px too wide get the same extra 1 px offset used for
                // wrapped text box lines.
                if (textSize.Width > c.Width + 25 && (c.GetType() == typeof(TextBox)))
                {
                    g.DrawString(text, c.Font, Brushes.Black, c.Location.X, c.Location.Y + c.Margin.Top + 1, rtFormat);
                }
                else
                {
                    g.DrawString(text, c.Font, Brushes.Black, c.Location.X, c.Location.Y + c.Margin.Top, rtFormat);
                }
            }
        }

        /// <summary>
        /// Maps the horizontal part of a ContentAlignment to Alignment and the vertical part to
        /// LineAlignment: Left, Center and Right become Near, Center and Far, and Top, Middle and
        /// Bottom do the same. Each call returns a new StringFormat owned by the caller.
        /// </summary>
        protected internal virtual StringFormat convertContentAlignmentToStringFormat(ContentAlignment contentAlign)
        {
            StringFormat sf = new StringFormat();
            // Alignments not listed here leave the default near and near.
            switch (contentAlign)
            {
                case ContentAlignment.TopCenter:
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopLeft:
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    sf.Alignment = StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleCenter:
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleLeft:
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleRight:
                    sf.Alignment = StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomCenter:
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomLeft:
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomRight:
                    sf.Alignment = StringAlignment.Far;
                    sf.LineAlignment = StringAlignment.Far;
                    break;
                default:
                    break;
            }
            return sf;
        }

        /// <summary>
        /// Prints each control with a value from the label's indexer. Any exception for one
        /// control, including a null control or a failed lookup, is swallowed and the loop goes on
        /// to the next control.
        /// </summary>
        protected internal void printControls(Graphics g, object[] controls, ArcFlashLabel lbl)
        {
            foreach (object obj in controls)
            {
                string text = "";
                try
                {
                    printControl(g, obj as Control, lbl[text].ToString());
                }
                catch { }
            }
        }

        /// <summary>
        /// Draws the required PPE items as a stacked list under lblPPEChecks. Each item is a filled
        /// square one list-font height on a side, followed by its translated name wrapped to the
        /// first column's width, so the printed list follows the on-screen list sizes.
        /// </summary>
        protected internal virtual void printCheckboxes(Graphics g, ArcFlashLabel label)
        {
            Point p = lblPPEChecks.Location;
            // A non-zero ShowCategory means the category caption line is printed at lblPPEChecks,
            // so the list starts below it.
            if (label.ShowCategory != 0)
            {
                // With the category line shown, the list starts 26 px lower and 4 px further
                // right.
                p.Y += 26;
                p.X += 4;
            }
            // Printed order follows the controller's PPE list, not the list view. Only items
            // present in the label and marked Required are drawn.
            List<string> items = MainController.GetPPEItems();
            foreach (string item in items)
            {
                if (label.PPEItems.Contains(item) && (label.PPEItems[item] as PpeItem).Required)
                {
                    // The filled square stands in for a checked box, and only required items reach
                    // this point.
                    g.FillRectangle(Brushes.Black, new RectangleF(p.X, p.Y, listViewPPE.Font.Height, listViewPPE.Font.Height));

                    // Every PPE name needs an entry in StringTable, or ToString throws here.
                    float measurement = g.MeasureString(MainController.StringTable[item].ToString(), listViewPPE.Font).Width;
                    // Rows needed for the wrapped name. The available width is the column width
                    // minus the square and a 2 px gap. A remainder over 2 px adds a row. With a
                    // 500 px name and 258 px available: 1 row plus the remainder of 242, giving 2
                    // rows.
                    int rows = (int)(measurement / (listViewPPE.Columns[0].Width - (listViewPPE.Font.Height + 2)));
                    if (measurement - (listViewPPE.Columns[0].Width - (listViewPPE.Font.Height + 2)) * rows > 2)
                        rows++;
                    // The name's box starts the square's width plus 2 px to the right of p and is
                    // as tall as the computed rows, so the text wraps inside it.
                    RectangleF stringBounds = new RectangleF(p.X + (listViewPPE.Font.Height + 2), p.Y, listViewPPE.Columns[0].Width, listViewPPE.Font.Height * rows);

                    g.DrawText(MainController.StringTable[item].ToString(), listViewPPE.Font, Brushes.Black, stringBounds);
                    // The next item starts 4 px below the last row of this one. MeasureCheckBoxes
                    // uses the same step to predict the total height.
                    p.Y += listViewPPE.Font.Height * rows + 4;
                }
            }
        }


        protected internal virtual void ShiftLabel(ArcFlashLabel label)
        {
            // Lays out the left column top to bottom starting under the section title. Each row
            // advances by one control height. The incident energy and working distance rows exist
            // only when ShowCategory is 0, and later rows move up otherwise.
            Point currentPoint = lblFlashProtection.Location;
            currentPoint.Y += txtCategory.Height;
            lblFlashHazCat.Location = currentPoint;
            // Only the Y of the category box follows the row and its X is kept. The unit label and
            // the rating box below take their X from it.
            Point p = txtCategory.Location;
            p.Y = currentPoint.Y;
            txtCategory.Location = p;
            currentPoint.Y += txtCategory.Height;

            if (label.ShowCategory == 0)
            {
                lblIncidentEnergy.Location = currentPoint;
                // The unit label shares the row and lines up with the category box's X, so the
                // unit sits in the value column while the rating sits left of it.
                p = currentPoint;
                p.X = txtCategory.Location.X;
                lblIncidentEnergyUnit.Location = p;
                p = currentPoint;
                // The rating box sits 4 px left of the category box and is centred vertically on
                // its label.
                p.X = txtCategory.Location.X - txtRating.Width-4;
                p.Y -= (txtRating.Height-lblIncidentEnergy.Height)/2;
                txtRating.Location = p;
                currentPoint.Y += txtRating.Height;
                RepositionLine(currentPoint, lblWorkingDistance, txtWorkingDistance);
                currentPoint.Y += txtWorkingDistance.Height;
            }
            // The boundary row comes right after the category row when ShowCategory is set,
            // because currentPoint did not move for the two skipped rows.
            RepositionLine(currentPoint, this.lblFlashProtBoundary, this.txtBoundary);

            currentPoint.Y += txtBoundary.Height;
            // The voltage box and the read-only shock text share one spot. enableEdit shows the
            // box and disableEdit shows the text, so only one is visible at a time.
            this.txtVac.Location = currentPoint;
            lblVacShock.Location = currentPoint;
            // The AC/DC combo keeps its X beside the voltage box and moves only down to this row.
            p = cmbVacShock.Location;
            p.Y = currentPoint.Y;
            cmbVacShock.Location = p;
            currentPoint.Y += txtVac.Height;
            // The condition box takes the row under the voltage line, and its height sets where
            // the shock heading goes.
            this.txtCondition.Location = currentPoint;
            currentPoint.Y += txtCondition.Height;
            p = currentPoint;
            p.X -= 2;
            this.lblShockProtection.Location = p;
            currentPoint.Y += this.lblShockProtection.Height;
            // The limited and restricted boundary rows go last and are right-aligned against
            // lsMiddle like the other value boxes.
            RepositionLine(currentPoint, this.lblLimAppBoundary, this.txtLimited);
            currentPoint.Y += this.txtLimited.Height;
            RepositionLine(currentPoint, this.lblResAppBoundary, this.txtRestricted);
        }

        /// <summary>
        /// Puts a row label at Pos and, when both controls are given, places the value box against
        /// the column divider. With lbl null nothing moves, even if txt is given, and Pos itself is
        /// not changed for the caller.
        /// </summary>
        protected internal virtual void RepositionLine(Point Pos, Control lbl = null, Control txt = null)
        {
            Point newPos = Pos;
            if (lbl != null)
            {
                lbl.Location = Pos;
                if (txt != null)
                {
                    // Right-aligns the value box 2 px left of the middle divider. With lsMiddle at
                    // X 298 and a 68 px box, X is 228. Vertical centring: an 18 px box beside a 14
                    // px label moves up 2 px.
                    newPos.X = this.lsMiddle.Location.X - txt.Width-2;
                    //Try to center the txt on lbl
                    newPos.Y -= (txt.Height - lbl.Height) / 2;
                    txt.Location = newPos;
                }
            }
        }

        /// <summary>
        /// Predicts in pixels how tall printCheckboxes' output will be for labelppe. setPPEItems
        /// and CheckPPEItemsPrintLength add this to lblPPEChecks.Top and compare the sum with
        /// lsBottom to colour the list.
        /// </summary>
        protected virtual float MeasureCheckBoxes(Graphics g, Hashtable labelppe)
        {
            // 16 px base height plus one block per required item, each sized like the blocks
            // printCheckboxes draws.
            int result = 16;
            // Walks ppeItemList, so both the set and the order of items follow the list view
            // rather than the controller's PPE list that printCheckboxes walks.
            foreach (PpeItem item in ppeItemList)
            {
                // Every name in ppeItemList must be a key in labelppe, or this throws. getLabel
                // ensures that through getPPEItems.
                if ((labelppe[item.Name] as PpeItem).Required)
                {
                    // The measured width is scaled by this factor and wrapped against the whole
                    // list width, not the column width.
                    float measurement = g.MeasureString(item.Text, listViewPPE.Font).Width * 1.0416667f;
                    // For example, with the list 288 px wide and a font 13 px high, 273 px is
                    // available. A scaled width of 600 gives 2 whole rows with 54 px left over,
                    // which is more than 2, so it becomes 3 rows.
                    int rows = (int)(measurement / (listViewPPE.Width - (listViewPPE.Font.Height + 2)));
                    if (measurement - (listViewPPE.Width - (listViewPPE.Font.Height + 2)) * rows > 2)
                        rows++;
                    // With the numbers above, that item adds 13 * 3 + 4 = 43 px to the result.
                    result += listViewPPE.Font.Height * rows + 4;
                }
            }
            return result;
        }

        ///<summary>
        ///Method to print string in controls next to each other in horizontal
        ///It will take the capability of multiple lines print into consideration
        /// </summary>
        protected virtual float PrintStringsSameRow(Graphics grfx, PointF startLocation, Font firstFont, string firstString,
                                                    Font secondFont, string secondString, StringFormat sf)
        {
            float x = startLocation.X;
            float y = startLocation.Y;
            // y2 keeps the first string at the start point while y moves the second string down to
            // share its baseline. With a 12 pt first font, an 8.25 pt second font and an ascent
            // ratio of 0.9, y grows by 3.75 * 0.9 / 72 * 96 = 4.5 px.
            float y2 = startLocation.Y;

            // Adjust the special case that the fontsizes are different
            // First, get Ascent value
            float ratio = (float)firstFont.FontFamily.GetCellAscent(firstFont.Style) /
                          (float)firstFont.FontFamily.GetEmHeight(firstFont.Style);
            // Second, (fontsize1 - fontsize2)/72*96
            // The 96 is a presumption of DisplayResolution(d.HorizontalResolution)
            

            y += (firstFont.Size - secondFont.Size) * ratio / 72 * 96;

            // Set the horizontal distance
            float[] tabStops;
            float firstOne = 0;
            // sf needs at least one tab stop set, or tabStops[0] below throws. The first stop is
            // the horizontal offset of the second string.
            tabStops = sf.GetTabStops(out firstOne);

            // Print
            grfx.DrawString(firstString, firstFont, Brushes.Black, x, y2, sf);
            // The second string starts at x plus the first tab stop, whatever the first string's
            // width. The returned right edge lets a caller keep drawing on the same row, as
            // PrintFlashProtectionGroup does for the unit text.
            grfx.DrawString(secondString, secondFont, Brushes.Black, x + tabStops[0], y, sf);

            // Measure the length of the string
            // it takes consideration of \n and \r so we won't need to add additional gap
            SizeF measure = grfx.MeasureString(secondString, secondFont, new PointF(x + tabStops[0], y), sf);

            // Return the next string's x coordinates which should be the end of the last string
            return x + tabStops[0] + measure.Width;
        }


        //for the ppe table
        protected virtual void PrintStringsSameRowMultiRow(Graphics grfx, PointF startLocation,
                                                   Font firstFont, string firstString, int widthFirst,
                                                   Font secondFont, string secondString, int widthSecond,
                                                   StringFormat sf)
        {
            // Draws two strings as one row over two columns. Both are placed in rectangles as wide
            // as the two columns together and tall enough for the rows needed. The second
            // rectangle is shifted right by the first tab stop and down by s.
            float s = 0;
            SizeF firstStrSize = grfx.MeasureString(firstString, firstFont);
            SizeF secondStrSize = grfx.MeasureString(secondString, secondFont);

            // The second string drops by 60% of the height difference.
            if (firstStrSize.Height != 0 && secondStrSize.Height != 0)
                s = (firstStrSize.Height - secondStrSize.Height) * 0.6f;
            //  rectangle coordinates:
            int rows = (int)((firstStrSize.Width + secondStrSize.Width) / (widthFirst + widthSecond));
            // Row count for the combined width. For example, strings 300 and 100 px wide over
            // columns 150 and 100 px give 400 / 250 = 1 row, and the 150 px remainder adds a
            // second row.
            if (firstStrSize.Width + secondStrSize.Width - (widthFirst + widthSecond) * rows > 2)
                rows++;
            float[] tabStops;
            float firstOne = 0;
            // sf must already hold at least one tab stop, as the Control overload sets, or
            // tabStops[0] below throws.
            tabStops = sf.GetTabStops(out firstOne);

            // Print

            RectangleF firstRect = new RectangleF(startLocation, new Size(widthFirst + widthSecond, (int)firstStrSize.Height * rows));
            // Both rectangles take their height from the first string's line height times the
            // rows, so a taller second font can be clipped.
            grfx.DrawText(firstString, firstFont, Brushes.Black, firstRect, sf);

            // Shifted right by the tab stop so the second text starts past the first, and down by
            // s so the smaller second text sits lower on the row.
            RectangleF secondRect = new RectangleF(new PointF(startLocation.X + tabStops[0], startLocation.Y + s), new Size(widthFirst + widthSecond, (int)firstStrSize.Height * rows));

            grfx.DrawText(secondString, secondFont, Brushes.Black, secondRect, sf);
        }

        /// <summary>
        /// Builds a one-stop StringFormat from ctrl1, then draws text1 and text2 at ctrl1's
        /// location, using the two controls' widths as the column widths.
        /// </summary>
        protected virtual void PrintStringsSameRowMultiRow(Graphics grfx, Control ctrl1, Control ctrl2, string text1, string text2)
        {
            StringFormat sf = new StringFormat();
            float[] tabStops = new float[1];

            // When ctrl1 has text, the tab sits at the measured width of text1, otherwise at
            // ctrl1's width.
            if (ctrl1.Text != string.Empty)
                tabStops[0] = grfx.MeasureString(text1, ctrl1.Font).Width;
            else
                tabStops[0] = ctrl1.Width;
            sf.SetTabStops(0, tabStops);
            PrintStringsSameRowMultiRow(grfx, ctrl1.Location, ctrl1.Font, text1, ctrl1.Width, ctrl2.Font, text2, ctrl2.Width, sf);
        }

        /// <summary>
        /// Prints a caption and its value on one row, starting at ctrl1's location. The tab stop is
        /// measured from ctrl1's on-screen text, while text1 is what gets drawn, so the second
        /// column lines up with the caption as it appears on screen.
        /// </summary>
        protected virtual void PrintStringsSameRow(Graphics grfx, Control ctrl1, Control ctrl2, string text1, string text2)
        {
            StringFormat sf = new StringFormat();
            float[] tabStops = new float[1];

            // The tab stop is 10 px past the label text, or past the control width when the label
            // is empty.
            if (ctrl1.Text != string.Empty)
                tabStops[0] = grfx.MeasureString(ctrl1.Text, ctrl1.Font).Width+10;
            else
                tabStops[0] = ctrl1.Width + 10;

            sf.SetTabStops(0, tabStops);
            // ctrl2 provides only the font for the value. Its position is not used.
            PrintStringsSameRow(grfx, ctrl1.Location, ctrl1.Font, text1, ctrl2.Font, text2, sf);
        }

        /// <summary>
        /// Prints the arc-flash rows, caption then value, using the row positions ShiftLabel set
        /// and the values from label rather than from the text boxes. The category and boundary
        /// rows always print. The working distance and rating rows print only when ShowCategory is
        /// 0.
        /// </summary>
        protected virtual void PrintFlashProtectionGroup(ArcFlashLabel label, Graphics grfx)
        {
            StringFormat sf = new StringFormat();
            float[] tabStops = new float[1];
            // The widest caption sets one tab stop for every row. The incident energy caption is
            // measured even when its row is hidden.
            SizeF temp = grfx.MeasureString(lblFlashHazCat.Text, lblFlashHazCat.Font);
            float maxWidth = temp.Width;
            temp = grfx.MeasureString(lblIncidentEnergy.Text, lblIncidentEnergy.Font);
            if (maxWidth < temp.Width)
                maxWidth = temp.Width;
            temp = grfx.MeasureString(lblFlashProtBoundary.Text, lblFlashProtBoundary.Font);
            if (maxWidth < temp.Width)
                maxWidth = temp.Width;
            temp = grfx.MeasureString(lblWorkingDistance.Text, lblWorkingDistance.Font);
            if (label.ShowCategory == 0 && maxWidth < temp.Width)
                maxWidth = temp.Width;
            // One tab stop for all the rows makes the values line up in a single column, 10 px
            // past the widest label.
            tabStops[0] = maxWidth + 10;
            sf.SetTabStops(0, tabStops);


            // The category and boundary rows share the stop at maxWidth + 10, so their values
            // start in the same column.
            PrintStringsSameRow(grfx, lblFlashHazCat.Location, lblFlashHazCat.Font, lblFlashHazCat.Text, txtCategory.Font, label.Category, sf);
            PrintStringsSameRow(grfx, lblFlashProtBoundary.Location, lblFlashProtBoundary.Font, lblFlashProtBoundary.Text, txtBoundary.Font, label.Boundary, sf);
            if (label.ShowCategory == 0)
            {
                PrintStringsSameRow(grfx, lblWorkingDistance.Location, lblWorkingDistance.Font, lblWorkingDistance.Text, this.txtWorkingDistance.Font, label.WorkingDistance, sf);
                // Right-aligns the rating so it ends 5 px past the widest label. With maxWidth 150
                // and a rating 20 px wide, the tab is 135, the rating ends at 155 and the unit
                // starts at 160.
                tabStops[0] = maxWidth - grfx.MeasureString(label.Rating, this.txtRating.Font).Width + 5;
                sf.SetTabStops(0, tabStops);
                // The same StringFormat is reused after its stop was changed for the rating, which
                // is why the rating row is drawn last.
                float right = PrintStringsSameRow(grfx, lblIncidentEnergy.Location, lblIncidentEnergy.Font, lblIncidentEnergy.Text, this.txtRating.Font, label.Rating, sf);
                grfx.DrawString(lblIncidentEnergyUnit.Text, lblIncidentEnergyUnit.Font, Brushes.Black, right + 5, lblIncidentEnergy.Top);
            }
        }

        /// <summary>
        /// Prints the limited and restricted approach rows with one shared tab stop 10 px past the
        /// wider caption, so both values start in the same column.
        /// </summary>
        protected virtual void PrintLRPGroup(ArcFlashLabel label, Graphics grfx)
        {
            StringFormat sf = new StringFormat();
            float[] tabStops = new float[1];
            SizeF temp = grfx.MeasureString(lblLimAppBoundary.Text, lblLimAppBoundary.Font);
            float maxWidth = temp.Width;
            temp = grfx.MeasureString(lblResAppBoundary.Text, lblResAppBoundary.Font);
            if (maxWidth < temp.Width)
                maxWidth = temp.Width;
            tabStops[0] = maxWidth + 10;
            sf.SetTabStops(0, tabStops);


            PrintStringsSameRow(grfx, lblLimAppBoundary.Location, lblLimAppBoundary.Font, lblLimAppBoundary.Text, this.txtLimited.Font, label.LimitedApproachBoundary, sf);
            PrintStringsSameRow(grfx, lblResAppBoundary.Location, lblResAppBoundary.Font, lblResAppBoundary.Text, this.txtRestricted.Font, label.RestrictedApproachBoundary, sf);
        }

        /// <summary>
        /// ArrayList form of printControls with the same per-control swallowing of exceptions.
        /// </summary>
        protected internal void printControls(Graphics g, ArrayList controls, ArcFlashLabel lbl)
        {
            for (int i = 0; i < controls.Count; i++)
            {
                string text = "";
                try
                {
                    printControl(g, controls[i] as Control, lbl[text].ToString());
                }
                catch { }
            }
        }

        #endregion
        #region Print Function
        /// <summary>
        /// Returns pbSymbol's bounds with X moved so the symbol, a 10 px gap and lblDanger's
        /// current text are centred together across pAfl. The text width comes from a glyph path
        /// built at the label font's pixel height, not from the on-screen label width.
        /// </summary>
        protected virtual RectangleF DrawHeadingSymbol(Graphics g)
        {
            RectangleF symbolBounds = pbSymbol.Bounds;
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddString(lblDanger.Text, lblDanger.Font.FontFamily,
                                (int)lblDanger.Font.Style, lblDanger.Font.Height,
                                Point.Empty, StringFormat.GenericTypographic);
                RectangleF textBounds = path.GetBounds();
                // Centres the symbol plus the text and a 10 px gap within the label width.
                symbolBounds.X = (pAfl.Width - (textBounds.Width+symbolBounds.Width+10))/2;
            }
            // In full colour the image shown on screen is drawn. Otherwise a fixed black symbol
            // resource is drawn.
            if (Settings.Default.PrintFullColor)
            {
                SvgImageGraphicsExtensions.DrawImage(g, pbSymbol.Image, symbolBounds);
            }
            else
            {//non full color mode is draw svg as black, same as danger
                SvgImageGraphicsExtensions.DrawImage(g, new SvgImage(Resources.Warning_black_svg), symbolBounds);
            }
            return symbolBounds;
        }

        /// <summary>
        /// Prints the header for a label: chooses the signal word from the level, fits it to
        /// maxTextWidth by the symbol's height, centres symbol and word across pAfl, and draws the
        /// word as a filled path in white for danger and black for the other levels.
        /// </summary>
        protected void DrawSignalWordAndSymbol(Graphics g, int maxTextWidth,ArcFlashLabel label)
        {
            string toPrint;
            int dangerLevel;
            // Outside easy mode the level comes from the label, so a label can be printed with a
            // level other than the one shown on screen.
            if (!MainController.AflDataManager.IsEasy)
                dangerLevel = label.DangerLevel;
            else
            {
                // In easy mode the level comes from the header menu, not from the label.
                if (cautionToolStripMenuItem.Checked)
                    dangerLevel = 2;
                else if (warningToolStripMenuItem.Checked)
                    dangerLevel = 1;
                else
                    dangerLevel = 0;
            }
            // Restores the on-screen header if a level outside 0 to 2 had hidden it, since
            // printing a word implies the header is in use.
            if (!lblDanger.Visible)
            {
                lblDanger.Visible = true;
                pbSymbol.Visible = true;
            }
            // Any level other than 1 or 2, including 3, prints the danger word.
            if (dangerLevel == 2)
                toPrint = MainController.StringTable["caution"].ToString();
            else if (dangerLevel == 1)
                toPrint = MainController.StringTable["warning"].ToString();
            else
                toPrint = MainController.StringTable["danger"].ToString();

            // The fitting box is maxTextWidth wide and the symbol's height tall, before the
            // graphics transform is applied.
            SizeF sizeF = new SizeF(maxTextWidth, pbSymbol.Height);
            RectangleF rcF = new RectangleF(PointF.Empty, sizeF);

            // The box is run through the graphics transform and its bounds read back, so under a
            // scaled transform sizeF holds the scaled size.
            using (Region r = new Region(rcF))
            {
                r.Transform(g.Transform);
                rcF = r.GetBounds(g);
                sizeF = rcF.Size;
            }
            // The box is transformed like the graphics, so the fit is judged in the same units the
            // path will be measured in.
            int fontSize = FitTextToSize(toPrint, lblDanger.Font, sizeF, g.Transform);

            using (GraphicsPath path = new GraphicsPath(FillMode.Winding))
            {
                path.AddString(toPrint, lblDanger.Font.FontFamily,
                                (int)lblDanger.Font.Style, fontSize,
                                Point.Empty, StringFormat.GenericTypographic);
                RectangleF pathBounds = path.GetBounds();

                //center the pic and text
                RectangleF symbolBounds = pbSymbol.Bounds;
                // The symbol moves so that symbol, a 3 px gap and the text are centred together.
                // The symbol keeps its on-screen Y.
                symbolBounds.X = (pAfl.Width - (pathBounds.Width + symbolBounds.Width+3)) / 2;
                // Only level 0 gets the white symbol and white text. Other levels use black.
                if (dangerLevel == 0)
                    SvgImageGraphicsExtensions.DrawImage(g, new SvgImage(Resources.Danger_white_svg), symbolBounds);
                else
                    SvgImageGraphicsExtensions.DrawImage(g, new SvgImage(Resources.Warning_black_svg), symbolBounds);

                using (SolidBrush brush = new SolidBrush(dangerLevel == 0 ? Color.White : Color.Black))
                {
                    GraphicsState orginal = g.Save();
                    // Places the text 3 px right of the symbol and moves it so the bottom of the
                    // text path lines up with the symbol's bottom edge.
                    g.TranslateTransform((symbolBounds.Right + 3) * g.GetTranslateFactor(),
                                         (pbSymbol.Bottom - pathBounds.Y - pathBounds.Height) * g.GetTranslateFactor());
                    g.FillPath(brush, path);
                    // Restoring the saved state undoes the translation, so later drawing is not
                    // shifted.
                    g.Restore(orginal);
                }
            }
        }

        //Calculate the font-size that we should use if we want to fit the text with specific size
        protected int FitTextToSize(string text, Font font, SizeF sizeF, Matrix matrix)
        {
            // Searches for a font size by growing it from 1. Each pass builds the text path at the
            // current size, reads its bounds through matrix and resets the path. For example, with
            // sizes 40 and 41 giving heights of 95 and 101 px against a 100 px limit, the pass at
            // 41 stops the loop and 41 is returned, the first size that reaches the limit.
            int result = 1;
            RectangleF pathBounds = RectangleF.Empty;
            using (GraphicsPath path = new GraphicsPath(FillMode.Winding))
            {
                // Grows the size 1 unit at a time until the path reaches the limit in either
                // dimension, so cost grows with the target size. If sizeF has a zero or negative
                // dimension, nothing is measured and 0 is returned.
                while (pathBounds.Height < sizeF.Height && pathBounds.Width < sizeF.Width)
                {
                    path.AddString(text, font.FontFamily,
                                   (int)font.Style, result,
                                   Rectangle.Empty, StringFormat.GenericTypographic);
                    pathBounds = path.GetBounds(matrix);
                    path.Reset();
                    result++;
                }
                // Undoes the last increment so the result is the size that was measured last.
                result--;
            }
            return result;
        }

        /// <summary>
        /// Prints the controls' own texts side by side with no gap between them.
        /// </summary>
        protected void PrintStringsSameRow(Graphics g, params Control[] controls)
        {
            PrintStringsSameRow(g, 0, controls);
        }

        protected void PrintStringsSameRow(Graphics g, float padding, params Control[] controls)
        {
            // Y and height come from the first control. Each control gets a box its own width, and
            // the next box starts after it plus padding.
            RectangleF currentBound = controls[0].Bounds;
            foreach (Control ctrl in controls)
            {
                currentBound.Width = ctrl.Width;
                StringFormat sf;
                if (ctrl is Label)
                {
                    sf = ConvertToStringFormat((ctrl as Label).TextAlign);
                }
                else
                {
                    sf = new StringFormat();
                }
                // Each control's own Text is drawn, so this prints what the screen shows rather
                // than values from a label.
                g.DrawString(ctrl.Text, ctrl.Font, Brushes.Black, currentBound, sf);
                currentBound.X += ctrl.Width + padding;
            }
        }

        protected void PrintTextPartsSameRowGrowRtl(Graphics g, PointF start, float padding, params TextPart[] parts)
        {
            foreach (TextPart part in parts)
            {
                // start is the right edge. Each part is drawn to the left of the previous one, so
                // the first part is rightmost.
                SizeF size = g.MeasureString(part.String, part.Font);
                start.X -= size.Width;
                // start has already moved left by the part's width, so the part is drawn at its
                // left edge and ends where the previous part began, minus padding.
                g.DrawText(part.String, part.Font, Brushes.Black, start);
                start.X -= padding;
            }
        }

        #region Other Draw Helper Function
        /// <summary>
        /// Same mapping as convertContentAlignmentToStringFormat. PrintStringsSameRow uses it so
        /// printed labels keep their on-screen alignment.
        /// </summary>
        private StringFormat ConvertToStringFormat(ContentAlignment ca)
        {
            StringFormat result = new StringFormat();
            switch (ca)
            {
                case ContentAlignment.BottomCenter:
                    result.Alignment = StringAlignment.Center;
                    result.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomLeft:
                    result.Alignment = StringAlignment.Near;
                    result.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomRight:
                    result.Alignment = StringAlignment.Far;
                    result.LineAlignment = StringAlignment.Far;
                    break;
                case ContentAlignment.MiddleCenter:
                    result.Alignment = StringAlignment.Center;
                    result.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleLeft:
                    result.Alignment = StringAlignment.Near;
                    result.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleRight:
                    result.Alignment = StringAlignment.Far;
                    result.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopCenter:
                    result.Alignment = StringAlignment.Center;
                    result.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopLeft:
                    result.Alignment = StringAlignment.Near;
                    result.LineAlignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopRight:
                    result.Alignment = StringAlignment.Far;
                    result.LineAlignment = StringAlignment.Near;
                    break;
                default:
                    break;
            }
            return result;
        }
        #endregion
        #endregion

        /// <summary>
        /// Switches the font family of every direct child of pAfl, keeping size and style.
        /// lblDanger sits inside pHeader and has its own font set, so it keeps its family, and
        /// scaleDanger then refits it.
        /// </summary>
        public void setFonts(string fontName)
        {
            foreach (Control c in pAfl.Controls)
            {
                try
                {
                    // If the italic fallback in the catch also throws, the exception leaves
                    // setFonts and the remaining controls are not changed.
                    c.Font = new Font(fontName, c.Font.Size, c.Font.Style);
                }
                catch
                {
                    // The Font constructor throws when the family lacks the requested style, so
                    // italic is tried instead.
                    c.Font = new Font(fontName, c.Font.Size, FontStyle.Italic);
                }
            }
            // The new font changes the signal word's size, so it is fitted again.
            scaleDanger();
        }

        /// <summary>
        /// Prints through the printer dialog. It picks the label as PrintPreview does, rebuilds the
        /// document for the label size and copies page settings into the dialog. After OK it checks
        /// paper settings and sends the job through Print(ArcFlashLabel). Display mode with no
        /// equipment ID and no bus name throws before any dialog appears.
        /// </summary>
        public void Print()
        {
            if (currentMode == DisplayMode.Display)
            {
                // Display mode needs a label with an equipment ID or a bus name. In the other
                // modes the label is built from the edit fields.
                if ((currentLabel.EquipmentID == string.Empty) && (currentLabel.BusName == string.Empty))
                    throw (new Exception("Print Failed: No Label Found"));
                printLabel = currentLabel;
            }
            else
            {
                // Outside Display mode the fields are snapshotted here for the document's size and
                // name, and again after the dialog for the job itself.
                printLabel = this.getLabel();
            }
            // SetupPrintDocument replaces pDoc, so the dialog is pointed at the new document and
            // given its page settings.
            SetupPrintDocument(pDoc.PrinterSettings.PrinterName, printLabel);
            // The dialog is pointed at the document SetupPrintDocument has just created.
            pDlg.Document = pDoc;
            // A new PaperSize is built from the document's name, width and height and copied field
            // by field.
            pDlg.PrinterSettings.DefaultPageSettings.PaperSize = new PaperSize(pDoc.DefaultPageSettings.PaperSize.PaperName, pDoc.DefaultPageSettings.PaperSize.Width, pDoc.DefaultPageSettings.PaperSize.Height);
            pDlg.PrinterSettings.DefaultPageSettings.Landscape = pDoc.DefaultPageSettings.Landscape;
            pDlg.PrinterSettings.DefaultPageSettings.Margins.Left = pDoc.DefaultPageSettings.Margins.Left;
            pDlg.PrinterSettings.DefaultPageSettings.Margins.Top = pDoc.DefaultPageSettings.Margins.Top;
            pDlg.PrinterSettings.DefaultPageSettings.Margins.Right = pDoc.DefaultPageSettings.Margins.Right;
            pDlg.PrinterSettings.DefaultPageSettings.Margins.Bottom = pDoc.DefaultPageSettings.Margins.Bottom;

            // The printer's first paper size is recorded before the dialog so a change of printer
            // or paper list can be detected afterwards. It stays at 0 by 0 if the printer lists
            // none.
            PaperSize ps = new PaperSize("blank", 0, 0);
            if (pDoc.PrinterSettings.PaperSizes.Count > 0)
            {
                ps = pDoc.PrinterSettings.PaperSizes[0];
            }

            // Read before the dialog opens and compared after it closes.
            string oldPrinter = pDoc.PrinterSettings.PrinterName;

            // Only OK prints. Cancel leaves the rebuilt document in place for later calls.
            if (pDlg.ShowDialog() == DialogResult.OK)
            {
                // After a printer change, the new printer's default paper replaces the custom
                // label size.
                if (pDoc.PrinterSettings.PrinterName != oldPrinter)
                {
                    pDoc.DefaultPageSettings.PaperSize = pDoc.PrinterSettings.DefaultPageSettings.PaperSize;
                }
                if (ps.Width == pDoc.PrinterSettings.PaperSizes[0].Width && ps.Height == pDoc.PrinterSettings.PaperSizes[0].Height)
                {
                    pDoc.DefaultPageSettings.PaperSize = pDoc.PrinterSettings.DefaultPageSettings.PaperSize;
                }
                if (currentMode == DisplayMode.Display)
                {
                    if ((currentLabel.EquipmentID == string.Empty) && (currentLabel.BusName == string.Empty))
                        throw (new Exception("Print Failed: No Label Found"));
                    this.Print(currentLabel);
                }
                else
                {
                    // getLabel is called again here, so the job uses the fields as they are after
                    // the dialog closes.
                    this.Print(this.getLabel());
                }
            }

            if (MonoSupport.IsRunningOnMono)
            {
                // Under Mono, clears the result stored on the print dialog's internal form. The
                // private fields are looked up by name, and the step is skipped if either one is
                // not found.
                FieldInfo dlgResult = typeof(Form).GetField("dialog_result", BindingFlags.NonPublic | BindingFlags.Instance);
                FieldInfo pdlgForm = typeof(PrintDialog).GetField("form", BindingFlags.NonPublic | BindingFlags.Instance);
                if (dlgResult != null && pdlgForm != null)
                {
                    dlgResult.SetValue(pdlgForm.GetValue(pDlg), DialogResult.None);
                }
            }
        }

        public void Print(ArcFlashLabel lbl)
        {
            // Sets printLabel, names the job and sends pDoc as it is. SetupPrintDocument is not
            // called, so paper size and margins come from whatever the document last held.
            printLabel = lbl;
            if (printLabel.Project != string.Empty)
            {
                // The job name combines the assembly name, the project and the equipment ID, with
                // a backslash between project and equipment.
                pDoc.DocumentName = string.Format("DraleZo - {0} - {1}\\{2}", Assembly.GetAssembly(GetType()).GetName().Name, printLabel.Project, printLabel.EquipmentID);
            }
            else if (printLabel.EquipmentID != string.Empty)
            {
                pDoc.DocumentName = string.Format("DraleZo - {0} - {1}", Assembly.GetAssembly(GetType()).GetName().Name, printLabel.EquipmentID);
            }
            else
            {
                pDoc.DocumentName = "DraleZo - " + Assembly.GetAssembly(GetType()).GetName().Name;
            }
            if (ToroSupport.IsToroPrinter(pDoc.PrinterSettings.PrinterName) ||
                DL4000Support.Is4000Printer(pDoc.PrinterSettings.PrinterName))
            {
                // Special printers get one single-copy job per requested copy. With Copies = 3 the
                // do-while runs Print three times. Copies of 0 or less still prints once.
                m_SpecialCopies = pDoc.PrinterSettings.Copies;
                pDoc.PrinterSettings.Copies = 1;
                do
                {
                    MonoSupport.Print(pDoc);
                } while (--m_SpecialCopies > 0);
            }
            else
            {
                MonoSupport.Print(pDoc);
            }
            
            
        }

        public void QuickPrint()
        {
            // Falls back to the system default printer. SetupPrintDocument is not called, so paper
            // and margins stay as the last Print or PrintPreview left them.
            if (!pDoc.PrinterSettings.IsValid)
                pDoc.PrinterSettings.PrinterName = new PrintDocument().PrinterSettings.PrinterName;
            // Same label choice and empty-label check as Print and PrintPreview.
            if (currentMode == DisplayMode.Display)
            {

                if ((currentLabel.EquipmentID == string.Empty) && (currentLabel.BusName == string.Empty))
                    throw (new Exception("Print Failed: No Label Found"));
                printLabel = currentLabel;
            }
            else
            {
                printLabel = this.getLabel();
            }
            if (printLabel.Project != string.Empty)
            {
                pDoc.DocumentName = string.Format("DraleZo - {0} - {1}\\{2}", Assembly.GetAssembly(GetType()).GetName().Name, printLabel.Project, printLabel.EquipmentID);
            }
            else if (printLabel.EquipmentID != string.Empty)
            {
                pDoc.DocumentName = string.Format("DraleZo - {0} - {1}", Assembly.GetAssembly(GetType()).GetName().Name, printLabel.EquipmentID);

            }
            else
            {
                pDoc.DocumentName = "DraleZo - "
                + System.Reflection.Assembly.GetAssembly(GetType()).GetName().Name;
            }
            // we need set it back to 1
            pDoc.DefaultPageSettings.PrinterSettings.Copies = 1;
            pDoc.PrinterSettings.Copies = 1;
            // Copies was forced to 1 just above, so this loop prints exactly once.
            if (ToroSupport.IsToroPrinter(pDoc.PrinterSettings.PrinterName) ||
                DL4000Support.Is4000Printer(pDoc.PrinterSettings.PrinterName))
            {
                m_SpecialCopies = pDoc.PrinterSettings.Copies;
                pDoc.PrinterSettings.Copies = 1;
                do
                {
                    MonoSupport.Print(pDoc);
                } while (--m_SpecialCopies > 0);
            }
            else
            {
                MonoSupport.Print(pDoc);
            }           
        }

        /// <summary>
        /// Shows the label in a new preview form sized to the page plus an 80 px border. The form
        /// is reduced to the parent's size when the page does not fit. Display mode with no
        /// equipment ID and no bus name throws before anything is built.
        /// </summary>
        public void PrintPreview()
        {
            if (CurrentMode == DisplayMode.Display)
            {
                if ((currentLabel.EquipmentID == string.Empty) && (currentLabel.BusName == string.Empty))
                    throw (new Exception("Print Failed: No Label Found"));
                printLabel = currentLabel;
            }
            else
            {
                printLabel = this.getLabel();
            }

            if (!pDoc.PrinterSettings.IsValid)
                pDoc.PrinterSettings.PrinterName = new PrintDocument().PrinterSettings.PrinterName;
            // A new preview form is made for each call and shown modally at the end.
            frmPrintPreview newPreviewForm = new frmPrintPreview();
            SetupPrintDocument(pDoc.PrinterSettings.PrinterName, printLabel);
            // SetupPrintDocument sets Landscape only outside Mono, so under Mono this branch
            // depends on the printer's default orientation.
            if (pDoc.DefaultPageSettings.Landscape)
            {
                newPreviewForm.Width = pDoc.DefaultPageSettings.Bounds.Width + 80;
                newPreviewForm.Height = pDoc.DefaultPageSettings.Bounds.Height + 80;

                // Parent must be set. The preview opens at zoom 1 only when the page plus an 80 px
                // border fits inside it, otherwise the form is capped to the parent.
                if (pDoc.DefaultPageSettings.Bounds.Width + 80 < Parent.Width && pDoc.DefaultPageSettings.Bounds.Height + 80 < Parent.Height)
                    newPreviewForm.PrintPreviewControl.Zoom = 1;
                else
                {
                    if (pDoc.DefaultPageSettings.Bounds.Width + 80 > Parent.Width)
                        newPreviewForm.Width = Parent.Width;
                    if (pDoc.DefaultPageSettings.Bounds.Height + 80 > Parent.Height)
                        newPreviewForm.Height = Parent.Height;
                }
            }
            else
            {
                // The portrait branch gives the form the page height as its width and the page
                // width as its height, plus 80 px each.
                newPreviewForm.Width = pDoc.DefaultPageSettings.Bounds.Height + 80;
                newPreviewForm.Height = pDoc.DefaultPageSettings.Bounds.Width + 80;
                if (pDoc.DefaultPageSettings.Bounds.Height + 80 < Parent.Height && pDoc.DefaultPageSettings.Bounds.Width + 80 < Parent.Width)
                    newPreviewForm.PrintPreviewControl.Zoom = 1;
                else
                {
                    if (pDoc.DefaultPageSettings.Bounds.Width + 80 > Parent.Width)
                        newPreviewForm.Height = Parent.Width;

                    // Portrait pages keep the page's width to height ratio at the chosen preview
                    // height.
                    newPreviewForm.Width = Convert.ToInt32(((float)pDoc.DefaultPageSettings.Bounds.Width / (float)pDoc.DefaultPageSettings.Bounds.Height) * newPreviewForm.Height);
                }
            }
            // The preview renders the document SetupPrintDocument has just built.
            newPreviewForm.Document = pDoc;
            newPreviewForm.ShowDialog();
        }

        protected virtual void SetupPrintDocument(string printerName, ArcFlashLabel lbl)
        {
            if (pDoc != null)
            {
                // The old document is disposed and replaced, so the event handlers below are
                // attached exactly once. Any dialog holding the old document has to be given the
                // new one again, as Print does with pDlg.
                pDoc.Dispose();
                pDoc = null;
            }
            // A fresh document starts with the printer's own defaults, which the lines below
            // overwrite.
            pDoc = new PrintDocument();
            pDoc.PrinterSettings.PrinterName = printerName;
            // An unknown or missing printer name falls back to the system default printer.
            if (!pDoc.PrinterSettings.IsValid)
                pDoc.PrinterSettings.PrinterName = new PrintDocument().PrinterSettings.PrinterName;
            pDoc.BeginPrint += new PrintEventHandler(pDoc_BeginPrint);
            pDoc.EndPrint += new PrintEventHandler(pDoc_EndPrint);
            pDoc.QueryPageSettings += new QueryPageSettingsEventHandler(pDoc_QueryPageSettings);
           
            // Default job name with the equipment ID. Print(ArcFlashLabel) and QuickPrint replace
            // it with their own naming.
            pDoc.DocumentName = "DraleZo - " + Assembly.GetAssembly(GetType()).GetName().Name + " - " + lbl.EquipmentID;

            // Landscape is not set under Mono, while the paper size below is set on both
            // platforms.
            if (!MonoSupport.IsRunningOnMono)
            {
                pDoc.DefaultPageSettings.Landscape = true;
            }
            // Width and height are passed swapped to match the landscape setting above. PaperSize
            // values are in hundredths of an inch.
            pDoc.DefaultPageSettings.PaperSize = new PaperSize("CUSTOM", lbl.Height, lbl.Width);

            // Copies starts at 1, and the print dialog may change it before Print(ArcFlashLabel)
            // reads it.
            pDoc.PrinterSettings.Copies = 1;
            // Zero margins let the drawing use the whole custom page.
            pDoc.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);       
        }
        #region Print events
        /// <summary>
        /// Marks the job as running. pDoc_EndPrint clears it.
        /// </summary>
        public void pDoc_BeginPrint(object sender, PrintEventArgs e)
        {
            m_IsPrinting = true;
        }

        /// <summary>
        /// Clears the printing flag at the end of each job, and under Mono waits for the configured
        /// delay before returning.
        /// </summary>
        public void pDoc_EndPrint(object sender, PrintEventArgs e)
        {
            m_IsPrinting = false;
            if (MonoSupport.IsRunningOnMono)
            {//Trick to force a delay between pages in mono, gtk printing has issues just printing
                //the same page, so the delay allows it to catch up
                Thread.Sleep(MonoSupport.PrintDelay);
            }
        }

        private void pDoc_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
            // Collation is switched off for every page.
            e.PageSettings.PrinterSettings.Collate = false;
        }
        #endregion
        #endregion

        #region Workspace Methods

        /// <summary>
        /// Display a record in the workspace
        /// </summary>
        /// <param name="a">Label that defines the record to be displayed</param>
        public void setRecord(ArcFlashLabel a)
        {
            // A non-null record becomes currentLabel before setLabelData runs, because
            // setLabelData and the handlers it triggers read currentLabel.
            if (a != null)
            {
                currentLabel = a;
                try
                {
                    // Errors while filling the form are swallowed, so the form can be left partly
                    // filled.
                    setLabelData();
                }
                catch
                {
                }
            }
            else
            {
                // A null record shows a blank label derived from the current one.
                currentLabel = ArcFlashLabel.getBlank(currentLabel);
                // The fields are emptied after the blank label is set, so the handlers clearLabel
                // triggers write into the blank label.
                clearLabel();
            }
        }

        /// <summary>
        /// Toggles the date picker and its caption together. DrawCommonLabel prints the date only
        /// while the picker is visible, so this also decides whether the date is printed.
        /// </summary>
        protected void btnShowDate_Click(object sender, EventArgs e)
        {
            dtpDate.Visible = !dtpDate.Visible;
            lblDateOfAssessment.Visible = !lblDateOfAssessment.Visible;
            if (dtpDate.Visible)
            {
                // The menu item also toggles itself on click, so its check is set from the
                // picker's visibility to keep the two in step.
                tsmiShowDate.Checked = true;
            }
            else
            {
                tsmiShowDate.Checked = false;
            }
        }

        /// <summary>
        /// Unlocks the fields for New and Edit. It swaps the read-only shock text for the voltage
        /// box, condition box and AC/DC combo, locks the project filter and import button, and in
        /// category mode swaps the category label for the combo.
        /// </summary>
        protected void enableEdit()
        {
            this.txtEquipmentid.Enabled = true;
            txtCategory.Enabled = true;
            this.txtRating.Enabled = true;
            this.txtWorkingDistance.Enabled = true;
            this.txtBoundary.Enabled = true;
            this.txtVac.Enabled = true;
            this.txtCondition.Enabled = true;
            this.txtLimited.Enabled = true;
            this.txtRestricted.Enabled = true;
            if (MonoSupport.IsRunningOnMono) {
                listViewPPE.Enabled = true;
                listViewPPE.BackColor = SystemColors.Window;
            }
            this.cboPrj.Enabled = true;
            // The filter is locked while editing. setMode's Display case moves it to the record's
            // project on the way out.
            this.cboProjects.Enabled = false;
            this.btnImportData.Enabled = false;
            this.lblVacShock.Visible = false;
            this.txtVac.Visible = true;
            this.txtCondition.Visible = true;
            // The AC/DC combo must already hold its two items from setLanguageText. Otherwise
            // setting its index just below throws.
            this.cmbVacShock.Visible = true;
            // an edited record keeps its AC/DC choice (index 1 is AC); a new one starts at DC
            this.cmbVacShock.SelectedIndex = (currentMode == DisplayMode.Edit && Convert.ToBoolean(currentLabel.IsAC)) ? 1 : 0;
            // Both display options can be switched only while editing, and disableEdit turns them
            // off again.
            this.toolStripButtonIncidentEnergy.Enabled = true;
            this.toolStripButtonShowCategory.Enabled = true;
            if (this.toolStripButtonShowCategory.Checked)
            {
                this.lblPPECategory.Visible = false;
                this.cmbPPECategory.Visible = true;
                // IndexOf returns -1 for text not in the list, which leaves the combo unselected.
                this.cmbPPECategory.SelectedIndex = this.cmbPPECategory.Items.IndexOf(this.lblPPECategory.Text);
            }
            // The date and the header level become editable. disableEdit decides the header level
            // again according to easy mode.
            this.dtpDate.Enabled = true;
            this.toolStripDropDownButtonDangerLevel.Enabled = true;

        }

        /// <summary>
        /// Reverses enableEdit. It locks the fields and shows lblVacShock, the combined shock
        /// sentence, in place of the three shock inputs. In category mode it shows the category as
        /// a label. It does not rebuild lblVacShock's text.
        /// </summary>
        protected void disableEdit()
        {
            this.txtEquipmentid.Enabled = false;
            this.txtCategory.Enabled = false;
            this.txtRating.Enabled = false;
            this.txtWorkingDistance.Enabled = false;
            this.txtBoundary.Enabled = false;
            this.txtVac.Enabled = false;
            this.txtCondition.Enabled = false;
            this.txtLimited.Enabled = false;
            this.txtRestricted.Enabled = false;
            this.cboPrj.Enabled = false;
            this.cboProjects.Enabled = true;
            this.btnImportData.Enabled = true;
            // lblVacShock keeps the text from the last setLabelData or setLanguageText call, so
            // edits to voltage or condition show here only after one of those runs.
            this.lblVacShock.Visible = true;
            txtVac.Visible = false;
            this.txtCondition.Visible = false;
            this.cmbVacShock.Visible = false;
            this.toolStripButtonIncidentEnergy.Enabled = false;
            this.toolStripButtonShowCategory.Enabled = false;

            if (this.toolStripButtonShowCategory.Checked)
            {
                this.lblPPECategory.Visible = true;
                this.cmbPPECategory.Visible = false;
            }
            if (MonoSupport.IsRunningOnMono)
            {
                listViewPPE.Enabled = false;
                listViewPPE.BackColor = Color.DarkGray;
            }

            // The date picker is locked in every Display case, easy mode or not.
            this.dtpDate.Enabled = false;
            // Easy mode keeps the header level editable and blocks PPE, import, language and
            // project tools. These settings override the ones made above.
            if (!MainController.AflDataManager.IsEasy)
            {
                this.toolStripDropDownButtonDangerLevel.Enabled = false;
                this.tsbPPE.Enabled = true;
                this.btnImportData.Enabled = true;
                this.toolStripDropDownButtonLanguage.Enabled = true;
                this.cboProjects.Enabled = true;
            }
            else
            {
                this.toolStripDropDownButtonDangerLevel.Enabled = true;
                this.tsbPPE.Enabled = false;
                this.btnImportData.Enabled = false;
                this.toolStripDropDownButtonLanguage.Enabled = false;
                this.cboProjects.Enabled = false;
            }
        }

        /// <summary>
        /// Empties the fields for a new or blank label. It unchecks every PPE item in both parallel
        /// lists, resets the date, and selects the danger header and incident energy display,
        /// firing their handlers.
        /// </summary>
        protected void clearLabel()
        {
            this.txtEquipmentid.Clear();
            this.txtCategory.Clear();
            this.txtRating.Clear();
            this.txtWorkingDistance.Clear();
            this.txtBoundary.Clear();
            this.txtVac.Clear();
            this.txtCondition.Clear();
            this.txtLimited.Clear();
            this.txtRestricted.Clear();
            // Relies on listViewPPE.Items and ppeItemList having the same length and order.
            for (int i = 0; i < this.listViewPPE.Items.Count; i++)
            {
                this.listViewPPE.Items[i].Checked = false;
                this.ppeItemList[i].Required = false;
            }
            if (MonoSupport.IsRunningOnMono && currentMode == DisplayMode.Display)
            {
                listViewPPE.BackColor = Color.DarkGray;
            }
            else
            {
                listViewPPE.BackColor = SystemColors.Window;
            }
            // The date includes the current time of day, which the picker's short format does not
            // show.
            dtpDate.Value = DateTime.Now;
            // Unchecking these fires their handlers. If danger is also unchecked at that moment,
            // the header is blanked and the level is set to 3 until danger is checked below.
            this.cautionToolStripMenuItem.Checked = false;
            this.warningToolStripMenuItem.Checked = false;
            // When danger was not checked before, this fires its handler, which restyles the
            // header, writes DangerLevel 0 into currentLabel and refits the word. If it was
            // already checked, no event fires.
            this.dangerToolStripMenuItem.Checked = true;
            // When this changes, its handler unchecks the category option and shows the incident
            // energy rows. The category handler then sets ShowCategory to 0 and calls ShiftLabel.
            this.toolStripButtonIncidentEnergy.Checked = true;
        }

        protected void setLabelData()
        {
            // Copies currentLabel into the controls in a fixed order: fields, display option and
            // layout, category selection (which rebuilds the PPE list), shock sentence, PPE
            // checks, project, language, date and header level. The AC/DC combo must already be
            // filled by setLanguageText.
            int index=0;
            this.txtEquipmentid.Text = currentLabel.EquipmentID;
            this.txtCategory.Text = currentLabel.Category;
            this.txtRating.Text = currentLabel.Rating;
            this.txtWorkingDistance.Text = currentLabel.WorkingDistance;
            this.txtBoundary.Text = currentLabel.Boundary;
            this.txtVac.Text = currentLabel.VAC;
            this.txtCondition.Text = currentLabel.Condition;
            // the AC/DC box follows the record (index 1 is AC), as getLabel reads it back
            this.cmbVacShock.SelectedIndex = Convert.ToBoolean(currentLabel.IsAC) ? 1 : 0;
            this.txtLimited.Text = currentLabel.LimitedApproachBoundary;
            this.txtRestricted.Text = currentLabel.RestrictedApproachBoundary;
            // getLabel reads MinArcRatingPPE back from this label's text, so the clamping below
            // also changes the value that a later save stores.
            lblPPECategory.Text = currentLabel.MinArcRatingPPE;
            if (currentLabel.ShowCategory != 0)
            {
                // Numeric categories are clamped to 0 to 4, and any other text becomes "*".
                if (int.TryParse(lblPPECategory.Text, out index))
                {
                    if (index > 4)
                        lblPPECategory.Text = "4";
                    else if (index < 0)
                        lblPPECategory.Text = "0";
                }
                else if (!string.Equals(lblPPECategory.Text, "*"))
                {
                    lblPPECategory.Text = "*";
                }
            }
            // Setting these items fires their CheckedChanged handlers, which set
            // currentLabel.ShowCategory and move the controls.
            if(currentLabel.ShowCategory != 0)
            {
                this.toolStripButtonShowCategory.Checked = true;
            }
            else
            {
                this.toolStripButtonIncidentEnergy.Checked = true;
            }

            ShiftLabel(currentLabel);
            if (currentLabel.ShowCategory != 0)
            {
                // Any number was clamped to 0 to 4 above, so the index is always a valid combo
                // position here.
                if (int.TryParse(lblPPECategory.Text, out index))
                {
                    // The parsed category is used directly as the combo index, so "0" selects "*".
                    // Changing the selection fires cbPPECategory_SelectedIndexChanged, which
                    // rebuilds the PPE list and reapplies language text.
                    cmbPPECategory.SelectedIndex = index;
                }
                else if (string.Equals(lblPPECategory.Text, "*"))
                {
                    cmbPPECategory.SelectedIndex = 0;
                }
            }
            string temp = string.Empty;
            // The same sentence is built in setLanguageText and DrawCommonLabel, so a change to
            // the wording rule must be made in all three.
            if (Convert.ToBoolean(currentLabel.IsAC))
            {
                temp = MainController.StringTable["vacshockhazardwhen"].ToString();
                // The translated text either contains "[value]", which the voltage replaces, or
                // gets the voltage put in front. The condition is always appended after a space.
                if (temp.Contains("[value]"))
                {
                    temp = temp.Replace("[value]", txtVac.Text);
                    lblVacShock.Text = temp;
                }
                else
                {
                    lblVacShock.Text = txtVac.Text + " "+temp;
                }
                lblVacShock.Text += " " + txtCondition.Text;
            }
            else
            {
                temp = MainController.StringTable["vdcshockhazardwhen"].ToString();
                if (temp.Contains("[value]"))
                {
                    temp = temp.Replace("[value]", txtVac.Text);
                    lblVacShock.Text = temp;
                }
                else
                {
                    lblVacShock.Text = txtVac.Text + " "+ temp;
                }
                lblVacShock.Text += " "+txtCondition.Text;
            }
            // Must run after the category selection above. That selection rebuilds ppeItemList and
            // the list items, and would discard the check states set here.
            this.setPPEItems(currentLabel.PPEItems);
            // A project not yet in the list, even an empty one, is added so it can be selected.
            if (cboPrj.Items.IndexOf(currentLabel.Project) >= 0)
                cboPrj.SelectedIndex = cboPrj.Items.IndexOf(currentLabel.Project);
            else
            {
                // The unknown project is added only to cboPrj. The filter list cboProjects is not
                // changed.
                cboPrj.Items.Add(currentLabel.Project);
                cboPrj.SelectedItem = currentLabel.Project;
            }
            // When the label's language differs from the current selection, the selection handler
            // reloads the strings and reapplies every caption.
            if (currentLabel.Language != string.Empty)
                cbLanguage.SelectedItem = currentLabel.Language;
            // The picker takes the stored date as is. A date outside the picker's range throws,
            // and setRecord swallows the exception.
            dtpDate.Value = currentLabel.DateOfAssessment;
            
            if (!MainController.AflDataManager.IsEasy)
            {
                // Checking an item fires its handler, which unchecks the others, restyles the
                // header and writes the level back into currentLabel. An item that is already
                // checked raises no event.
                if (currentLabel.DangerLevel == 1)
                    warningToolStripMenuItem.Checked = true;
                else if (currentLabel.DangerLevel == 2)
                    cautionToolStripMenuItem.Checked = true;
                else if (currentLabel.DangerLevel == 0)
                    dangerToolStripMenuItem.Checked = true;
                else
                {
                    if (dangerToolStripMenuItem.Checked)
                        dangerToolStripMenuItem.Checked = false;
                    if (cautionToolStripMenuItem.Checked)
                        cautionToolStripMenuItem.Checked = false;
                    if (warningToolStripMenuItem.Checked)
                        warningToolStripMenuItem.Checked = false;
                    // Any level other than 0 to 2 hides the header and turns its background white.
                    // This only happens outside easy mode.
                    lblDanger.Visible = false;
                    pHeader.BackColor
                        = lblDanger.BackColor
                        = pbSymbol.BackColor = Color.White;
                    pbSymbol.Visible = false;
                }
            }
        }

        /// <summary>
        /// Copies Required flags from ht onto ppeItemList and the check boxes, matching by name. It
        /// adds to ht any name it lacks, then colours the list for print overflow. ht is changed in
        /// place, so the caller's label gains entries.
        /// </summary>
        protected void setPPEItems(Hashtable ht)
        {
            int index;
            // ppeItemList[i] and listViewPPE.Items[i] must describe the same entry.
            // addPPECheckBoxes adds both in the same order.
            for (index = 0; index < ppeItemList.Count; index++)
            {
                if (ht[ppeItemList[index].Name] != null)
                {
                    // Required is set before Checked because setting Checked fires
                    // listViewPPE_ItemCheck, which in Display mode forces the box to ppeItemList's
                    // value.
                    ppeItemList[index].Required = (ht[ppeItemList[index].Name] as PpeItem).Required;
                    listViewPPE.Items[index].Checked = (ht[ppeItemList[index].Name] as PpeItem).Required;
                }
                else
                {
                    // The caller's label gains the entry; the value added is the PpeItem object
                    // from ppeItemList, not a copy.
                    ht.Add(ppeItemList[index].Name, ppeItemList[index]);
                    listViewPPE.Items[index].Checked = false;
                }
            }
            // Measuring uses the form's own graphics, so all sizes are screen pixels.
            Graphics g = CreateGraphics();
            // Overflow turns the list red. This check has no 2 px margin, unlike
            // CheckPPEItemsPrintLength.
            if (MeasureCheckBoxes(g, this.getLabel().PPEItems) + lblPPEChecks.Top >= lsBottom.Top)
            {
                listViewPPE.BackColor = Color.Red;
            }
            else if (MonoSupport.IsRunningOnMono && currentMode == DisplayMode.Display)
            {
                listViewPPE.BackColor = Color.DarkGray;
            }
            else
            {
                listViewPPE.BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// Builds a new label from the controls, starting from ArcFlashLabel.getBlank(currentLabel)
        /// and overwriting every field the form shows. It does not change currentLabel, so it can
        /// be called freely as a snapshot for printing and measuring.
        /// </summary>
        public virtual ArcFlashLabel getLabel()
        {
            ArcFlashLabel label = ArcFlashLabel.getBlank(currentLabel);
            label.EquipmentID = this.txtEquipmentid.Text;
            label.Category = this.txtCategory.Text;
            label.Rating = this.txtRating.Text;
            label.WorkingDistance = this.txtWorkingDistance.Text;
            label.Boundary = this.txtBoundary.Text;
            label.VAC = this.txtVac.Text;
            // Combo index doubles as the AC flag: 0 means DC and 1 means AC.
            label.IsAC = cmbVacShock.SelectedIndex;
            label.Condition = this.txtCondition.Text;
            label.LimitedApproachBoundary = this.txtLimited.Text;
            label.RestrictedApproachBoundary = this.txtRestricted.Text;
            // The category comes from lblPPECategory, not from the combo, so the two must be kept
            // in step.
            label.MinArcRatingPPE = this.lblPPECategory.Text;
            // The project is the text of the assignment combo cboPrj, not the filter selection,
            // and may be a name typed by the user.
            label.Project = this.cboPrj.Text;
            // The new label's PPE table gets a copy of each list entry that it does not already
            // hold.
            this.getPPEItems(label.PPEItems);
            // The language is the combo text, so it is empty when no language is selected.
            label.Language = this.cbLanguage.Text;
            label.DateOfAssessment = dtpDate.Value;
            // When no header item is checked, DangerLevel 3 means no signal word.
            if (cautionToolStripMenuItem.Checked)
                label.DangerLevel = 2;
            else if (warningToolStripMenuItem.Checked)
                label.DangerLevel = 1;
            else if (dangerToolStripMenuItem.Checked)
                label.DangerLevel = 0;
            else
                label.DangerLevel = 3;
            // Only the category option decides this. The incident energy option is assumed to be
            // its opposite.
            label.ShowCategory = this.toolStripButtonShowCategory.Checked ? 1 : 0;
            return label;
        }

        #endregion

        /// <summary>
        /// Rebuilds listViewPPE and ppeItemList together with every item unchecked. First come the
        /// items for the current category in that category's group, then the category-0 items in
        /// the last group. With no category, every controller item goes into the last group.
        /// </summary>
        protected virtual void addPPECheckBoxes()
        {
            //allow IDE add ColumnHeader
            if (DesignMode)
                return;
            // ListView.Clear also removes the columns, which is why the single column is
            // re-created below when missing.
            listViewPPE.Clear();
            // ppeItemList is cleared together with the view to keep the two lists parallel.
            ppeItemList.Clear();
            if (listViewPPE.Columns.Count == 0)
            {
                listViewPPE.Columns.Add("Arc Flash Category: ");
                // The first column is only sized when it is created here.
                listViewPPE.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
            List<string> items = null;
            // The category comes from the combo or, in incident energy mode, from the rating text.
            int category = GetCategory();
            // The column header carries the category number, though the designer hides headers
            // with HeaderStyle None.
            listViewPPE.Columns[0].Text = "Arc Flash Category: " + category.ToString();
            // If the category-0 list is null, nothing is added and the PPE list stays empty.
            List<string> otherItems = MainController.GetPPEItemsByCategory(0);
            if (otherItems != null)
            {
                if (category != 0)
                {
                    // Groups 0 to 3 hold categories 1 to 4 and the last group holds the rest. This
                    // relies on the group order built in InitializeComponent.
                    listViewPPE.Groups[listViewPPE.Groups.Count - 1].Header = "Others";
                    // Items of the chosen category come first in both lists, so their positions
                    // are 0 to n - 1 in the view and in ppeItemList.
                    items = MainController.GetPPEItemsByCategory(category);
                    if (items != null)
                    {
                        foreach (string item in items)
                        {
                            ListViewItem lvitem = new ListViewItem(item);
                            // category is 1 to 4 here, as GetCategory returns only 0 to 4.
                            lvitem.Group = listViewPPE.Groups[category - 1];
                            listViewPPE.Items.Add(lvitem);
                            ppeItemList.Add(new PpeItem(item));
                        }
                    }
                }
                else
                {
                    // With no category, every PPE item goes into the last group under the header
                    // "PPE list".
                    listViewPPE.Groups[listViewPPE.Groups.Count - 1].Header = "PPE list";
                    otherItems = MainController.GetPPEItems();
                }
                // Items here go into the last group. The same name can appear twice if it is in
                // both the category list and the category-0 list.
                foreach (string item in otherItems)
                {
                    ListViewItem lvitem = new ListViewItem(item);
                    lvitem.Group = listViewPPE.Groups[listViewPPE.Groups.Count - 1];
                    listViewPPE.Items.Add(lvitem);
                    ppeItemList.Add(new PpeItem(item));
                }
            }
        }

        public void RefreshForm()
        {
            // Selecting a language already loads strings before the PPE list is rebuilt. They are
            // loaded and applied again so the new list entries get translated text.
            setLanguages(MainController.Languages);
            // Selecting the filter can start a project search through
            // cboProjects_SelectedIndexChanged.
            setProjectNames(MainController.Projects);
            addPPECheckBoxes();
            MainController.LoadLanguage(cbLanguage.SelectedItem.ToString());
            setLanguageText();
        }

        /// <summary>
        /// Returns the category from 0 to 4. In category mode it reads the combo, and otherwise it
        /// derives the value from the rating text.
        /// </summary>
        protected virtual int GetCategory()
        {
            int result = 0;
            double arcrating = 0.0;
            if (toolStripButtonShowCategory.Checked)
            {
                // "*" or no selection does not parse and gives category 0.
                if (!int.TryParse((string)cmbPPECategory.SelectedItem,out result))
                {
                    result = 0;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(txtRating.Text) && double.TryParse(txtRating.Text,out arcrating))
                {
                    // Rating thresholds: below 8 gives 1, below 25 gives 2, below 40 gives 3,
                    // otherwise 4. For example 8 gives 2 and 40 gives 4. Empty or non-numeric text
                    // leaves 0. Keep in step with txtRating_TextChanged.
                    if (arcrating < 8)
                        result = 1;
                    else if (arcrating < 25)
                        result = 2;
                    else if (arcrating < 40)
                        result = 3;
                    else
                        result = 4;
                }
            }
            return result;
        }

        /// <summary>
        /// Reapplies every caption from the current StringTable. It also resizes the equipment box,
        /// rebuilds the AC/DC combo and the shock sentence, and rechecks PPE overflow. A language
        /// must be selected in cbLanguage, because its SelectedItem is read without a null check.
        /// </summary>
        protected virtual void setLanguageText()
        {
            // With no header item checked, lblDanger keeps its previous text.
            if (warningToolStripMenuItem.Checked)
                lblDanger.Text = MainController.StringTable["warning"].ToString();
            else if (cautionToolStripMenuItem.Checked)
                lblDanger.Text = MainController.StringTable["caution"].ToString();
            else if (dangerToolStripMenuItem.Checked)
                lblDanger.Text = MainController.StringTable["danger"].ToString();
            // Captions are set before the equipment box is sized, because the sizing reads the new
            // widths of the two labels.
            lblEquipmentID.Text = MainController.StringTable["equipmentid"].ToString();
            lblDateOfAssessment.Text = MainController.StringTable["date_of_assessment"].ToString();
            // Stretches the equipment box from 2 px past its label up to the date label.
            txtEquipmentid.Left = lblEquipmentID.Left + lblEquipmentID.Width + 2;
            txtEquipmentid.Width = lblDateOfAssessment.Left - txtEquipmentid.Left;
            lblFlashHazCat.Text = MainController.StringTable["flashhazardcategory"].ToString();
            lblFlashProtBoundary.Text = MainController.StringTable["flashprotectionboundary"].ToString();
            lblFlashProtection.Text = MainController.StringTable["flashprotection"].ToString();
            // The heading is two translated strings joined by a newline, so it prints on two
            // lines.
            lblHeading.Text = MainController.StringTable["arcflashshockhazard"].ToString() + "\n" + MainController.StringTable["appropriatepperequired"].ToString();
            // The comparison is with the exact item text "English". Any other name, including a
            // differently written one, gets the smaller heading.
            if (cbLanguage.SelectedItem.ToString() != "English")
            {
                // The original heading font is cached once so switching back to English restores
                // it. Other languages use it 2 pt smaller.
                if (this.defaultHeadingFont == null)
                    this.defaultHeadingFont = lblHeading.Font;
                lblHeading.Font = new Font(this.defaultHeadingFont.FontFamily, this.defaultHeadingFont.Size - 2, this.defaultHeadingFont.Style);
            }
            else
            {
                if (this.defaultHeadingFont != null)
                    lblHeading.Font = this.defaultHeadingFont;
            }
            lblLimAppBoundary.Text = MainController.StringTable["limitedapproachboundary"].ToString();
            lblIncidentEnergy.Text = MainController.StringTable["incident_energy"].ToString();
            lblIncidentEnergyUnit.Text = MainController.StringTable["incident_energy_at"].ToString();
            // The PPE caption is also what DrawCommonLabel prints before the category value.
            this.lblPPEChecks.Text = MainController.StringTable["ppe"].ToString();
            for (int index = 0; index < this.ppeItemList.Count; index++)
            {
                // Convert.ToString gives an empty string for a missing key, while the ToString
                // calls elsewhere in this method throw.
                ppeItemList[index].Text = listViewPPE.Items[index].Text = Convert.ToString(MainController.StringTable[ppeItemList[index].Name]);
            }
            // Forces the list to repaint with the new item texts.
            listViewPPE.Invalidate();
            lblWorkingDistance.Text = MainController.StringTable["prohibitedapproachboundary"].ToString();
            lblResAppBoundary.Text = MainController.StringTable["restrictedapproachboundary"].ToString();
            lblShockProtection.Text = MainController.StringTable["shockprotection"].ToString();
            // The selection is saved and restored because clearing the items resets it. A saved -1
            // stays unselected.
            int selectIndex = this.cmbVacShock.SelectedIndex;
            this.cmbVacShock.Items.Clear();
            // Item order matters: index 0 is DC and index 1 is AC. getLabel stores SelectedIndex
            // directly as IsAC.
            this.cmbVacShock.Items.Add(MainController.StringTable["vdcshockhazardwhen"].ToString());
            this.cmbVacShock.Items.Add(MainController.StringTable["vacshockhazardwhen"].ToString());
            cmbVacShock.SelectedIndex = selectIndex;
            string temp = string.Empty;
            // With no label yet, the AC text is shown.
            if (currentLabel == null || Convert.ToBoolean(currentLabel.IsAC))
            {
                temp = MainController.StringTable["vacshockhazardwhen"].ToString();
                if (temp.Contains("[value]"))
                {
                    temp = temp.Replace("[value]", txtVac.Text);
                    lblVacShock.Text = temp;
                }
                else
                {
                    lblVacShock.Text = txtVac.Text + " " + temp;
                }
                lblVacShock.Text += " " + txtCondition.Text;
            }
            else
            {
                temp = MainController.StringTable["vdcshockhazardwhen"].ToString();
                if (temp.Contains("[value]"))
                {
                    temp = temp.Replace("[value]", txtVac.Text);
                    lblVacShock.Text = temp;
                }
                else
                {
                    lblVacShock.Text = txtVac.Text + " " + temp;
                }
                lblVacShock.Text += " " + txtCondition.Text;
            }
            // Caption and item text changes alter the measured heights, so the overflow colour is
            // computed again.
            CheckPPEItemsPrintLength();
        }

        protected void getPPEItems(Hashtable ht)
        {
            foreach (PpeItem item in ppeItemList)
            {
                // Existing entries are left untouched. Only names not yet in the table get a copy
                // of the list item.
                if (!ht.Contains(item.Name))
                    ht.Add(item.Name, new PpeItem(item.Name, item.Required, item.Text));
            }
        }

        #region ComboBox Events
        /// <summary>
        /// Runs whenever the filter selection changes, including the selection that setProjectNames
        /// sets after rebuilding the list.
        /// </summary>
        protected void cboProjects_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // "Show All" must match the first entry added in setProjectNames.
            if (cboProjects.SelectedItem.ToString() == "Show All")
                MainController.ClearProjectSearchResults();
            else
                MainController.SearchProject(cboProjects.SelectedItem.ToString());
        }
        #endregion

        #region language combobox events
        protected void cbLanguage_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index -1 occurs while the list is rebuilt or emptied, and is ignored.
            if (cbLanguage.SelectedIndex != -1)
            {
                MainController.LoadLanguage(cbLanguage.SelectedItem.ToString());
                setLanguageText();
            }
        }
        #endregion

        /// <summary>
        /// Fits the signal word into the header beside the symbol and recentres both. The font is
        /// rebuilt in pixel units so that the size FitTextToSize measured as a pixel path is
        /// applied in the same units.
        /// </summary>
        protected virtual void scaleDanger()
        {
            // The word must fit beside the symbol with 80 px to spare and be no taller than the
            // symbol. The size is in pixels.
            SizeF temp = new SizeF(pAfl.Width - pbSymbol.Width - 80, pbSymbol.Height);
            // A null matrix means the path bounds are measured without any transform.
            int fontSize = FitTextToSize(lblDanger.Text, lblDanger.Font, temp, null);
            //set the size of danger label to make it bigger
            lblDanger.Font = new Font(lblDanger.Font.FontFamily, fontSize, lblDanger.Font.Style, GraphicsUnit.Pixel);
            // Centres the symbol plus the word, shifted right by the left border width.
            pbSymbol.Left = (pAfl.Width - (lblDanger.Width + pbSymbol.Width)) / 2 + (lblLeft.Right);
            // The word starts right at the symbol's right edge with no gap.
            lblDanger.Left = pbSymbol.Right;
            int max = 0;
            using (Graphics g = pbSymbol.CreateGraphics())
            {
                // Finds the tallest visible glyph. For a word made only of spaces max stays 0,
                // which moves the label down by half the symbol's height.
                for (int index = 0; index < lblDanger.Text.Length; index++)
                {
                    if (char.IsWhiteSpace(lblDanger.Text[index]))
                        continue;
                    GlyphMetrics temp1 = MeasureText.MeasureCharacter(g, lblDanger.Text[index], lblDanger.Font, FontSupport.MeasureMethod);
                    max = Math.Max(max, Math.Min(temp1.Ascent, temp1.Height + (temp1.Height - temp1.HorizontalBearingY)));
                }
            }
            // Centres the label in the header, then moves it by half the gap between symbol height
            // and tallest glyph. With header 99, label 96, symbol 70 and glyph 50: 1 + 10 gives
            // Top 11.
            lblDanger.Top = (pHeader.Height - lblDanger.Height) / 2 + (pbSymbol.Height - max) / 2;
        }

        #region Language Menu Events
        protected void newToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // StringTable holds the English strings while NewLanguage runs. An empty result
            // reloads the selected language.
            MainController.LoadLanguage("English");
            string temp = MainController.NewLanguage();
            if (temp != string.Empty)
            {
                // The name is added only when it is not listed yet, so reusing an existing name
                // does not create a duplicate entry.
                if (cbLanguage.Items.IndexOf(temp) < 0)
                {
                    cbLanguage.Items.Add(temp);
                }
                // If the index does not change, no selection event fires, so the text is applied
                // directly.
                if (cbLanguage.Items.IndexOf(temp) != cbLanguage.SelectedIndex)
                    cbLanguage.SelectedIndex = cbLanguage.Items.IndexOf(temp);
                else
                {
                    this.setLanguageText();
                }
            }
            else
            {
                // Reloads the selected language because the English strings loaded above are still
                // in StringTable.
                MainController.LoadLanguage(cbLanguage.SelectedItem.ToString());
            }
        }

        protected void editToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Sends the selected language and its current table to the controller. A non-empty
            // result is a language name that is added if needed and then selected.
            string tempStr = MainController.ChangeLanguage(cbLanguage.SelectedItem.ToString(), MainController.StringTable);
            if (tempStr != string.Empty)
            {
                if (cbLanguage.Items.IndexOf(tempStr) < 0)
                {
                    cbLanguage.Items.Add(tempStr);
                }
                if (cbLanguage.Items.IndexOf(tempStr) != cbLanguage.SelectedIndex)
                    cbLanguage.SelectedIndex = cbLanguage.Items.IndexOf(tempStr);
                else
                {
                    this.setLanguageText();
                }
            }

            // The selected language is always reloaded after editing.
            if (cbLanguage.SelectedIndex != -1)
            {
                MainController.LoadLanguage(cbLanguage.SelectedItem.ToString());
                setLanguageText();
            }
        }

        protected void deleteToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The entry is removed only when the controller reports the deletion succeeded. A
            // failed deletion leaves the list and the selection unchanged.
            if (MainController.DeleteLanguage(cbLanguage.SelectedItem.ToString()))
            {
                cbLanguage.Items.Remove(cbLanguage.SelectedItem);
                // Selecting index 0 fires the selection handler, which loads that language. At
                // least one language must remain.
                cbLanguage.SelectedIndex = 0;
            }
        }

        #endregion

        #region ToolStrip Button Events
        protected void btnImportData_Click(object sender, System.EventArgs e)
        {
            // Opens the data-source picker modally with the controller and the selected language.
            // cbLanguage must have a selection, or reading SelectedItem throws.
            frmPickDataSource form = new frmPickDataSource();
            form.MainControl = this.MainController;
            form.CurrentLanguage = cbLanguage.SelectedItem.ToString();
            form.ShowDialog();
            // The count is read before the form is disposed.
            int tempInt = form.CommitRecordCount;
            form.Dispose();
            // After the import the index is rebuilt and both searches are cleared before the
            // project names are reloaded.
            MainController.ReIndexDB();
            MainController.ClearProjectSearchResults();
            MainController.ClearSearchResults();
            // The project filter is rebuilt and reselects its previous entry, which reruns that
            // project's search if the entry still exists.
            setProjectNames(MainController.Projects);
            MainController.SetStatus("Imported " + tempInt + " new records into the database");
        }
        #endregion

        #region form events

        protected void frmAfl_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Only New and Edit ask to save. Yes closes only if testData passes and the save
            // succeeds, and the base testData returns false. Cancel keeps the form open.
            if (CurrentMode == DisplayMode.Display)
                return;
            DialogResult result = MessageBox.Show(Settings.Default.SAVE_CHANGES, MainController.ModuleName, MessageBoxButtons.YesNoCancel);
            if (result == DialogResult.Yes)
            {
                // testData runs first, and SaveRecord is called only when it passes. A failed save
                // keeps the form open.
                if (testData())
                {
                    if (!MainController.SaveRecord())
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
            else if (result == DialogResult.No)
            {
            }
            else
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region PPE ListView Events
        ///<summary>
        /// Dynamically checks if the print area is overflowing and sets listview background accordingly
        ///</summary>
        private void CheckPPEItemsPrintLength()
        {
            // Before any record is set, nothing is measured and the colour and tooltip stay as
            // they are.
            if (currentLabel != null)
            {
                Graphics g = CreateGraphics();
                Hashtable ppe = null;
                // getLabel measures the current checkbox states. The bound is lsBottom.Top minus 2
                // px. Clearing the tooltip lets MouseMove set it again.
                ppe = this.getLabel().PPEItems;
                // Simple check to see if drawing PPE items will run past the bottom of the label
                if (MeasureCheckBoxes(g, ppe) + lblPPEChecks.Top >= lsBottom.Top - 2)
                {
                    listViewPPE.BackColor = Color.Red;
                }
                else if (MonoSupport.IsRunningOnMono && currentMode == DisplayMode.Display)
                {
                    // the disabled list's grey text needs the dark background, as in setPPEItems
                    listViewPPE.BackColor = Color.DarkGray;
                }
                else
                {
                    listViewPPE.BackColor = SystemColors.Window;
                }

                //clear the tool tip
                toolTip1.SetToolTip(listViewPPE, "");
            }
        }

        /// <summary>
        /// Sets the list's tooltip from the item under the mouse. A long item name appears in full,
        /// the tooltip is cleared for short names, and while the list is red the overflow message
        /// is shown.
        /// </summary>
        private void listViewPPE_MouseMove(object sender, MouseEventArgs e)
        {
            ListViewItem item = listViewPPE.GetItemAt(e.Location.X, e.Location.Y);
            if (item != null && listViewPPE.Items.Count > 0)
            {
                if (listViewPPE.BackColor != Color.Red)
                {
                    // A full-name tooltip appears only for names wider than the client area minus
                    // 16 px. A red list shows the overflow message instead.
                    float measurement = listViewPPE.CreateGraphics().MeasureString(item.Text, listViewPPE.Font).Width;
                    if (measurement > (listViewPPE.ClientRectangle.Width - 16))//16 is a magic number
                    {
                        // The tooltip is written only when its text differs, so moving within one
                        // item does not set it again on each event.
                        if (toolTip1.GetToolTip(listViewPPE) != item.Text)
                        {
                            toolTip1.SetToolTip(listViewPPE, item.Text);
                        }
                    }
                    else
                    {
                        toolTip1.SetToolTip(listViewPPE, string.Empty);
                    }
                }
                else
                {
                    if (toolTip1.GetToolTip(listViewPPE) != PPE_OVERFLOW_ERR)
                        toolTip1.SetToolTip(listViewPPE, PPE_OVERFLOW_ERR);
                }
            }
        }

        private void tsbPPE_Click(object sender, EventArgs e)
        {
            // A true result starts the rebuild below. False leaves the list as it is.
            if (MainController.AddNewPPE())
            {
                // The checks are captured before the list is rebuilt and put back afterwards. That
                // snapshot becomes the current label.
                ArcFlashLabel label = this.getLabel();
                this.addPPECheckBoxes();
                this.setPPEItems(label.PPEItems);
                currentLabel = label;
                // Strings are reloaded so the new PPE name gets its translated text in
                // setLanguageText.
                MainController.LoadLanguage(cbLanguage.SelectedItem.ToString());
                setLanguageText();
            }
        }

        private void listViewPPE_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if ((currentMode != DisplayMode.Display))
            {
                // ppeItemList is updated before the overflow check because ItemCheck fires before
                // the list item changes. getLabel then measures the new state.
                ppeItemList[e.Index].Required = e.NewValue == CheckState.Checked;
                if (MonoSupport.IsRunningOnMono)
                {
                    // Under Mono the list view's PPERequired field mirrors the item's new state.
                    listViewPPE.PPERequired = ppeItemList[e.Index].Required;
                }
                CheckPPEItemsPrintLength();
            }
            else 
            {
                // In Display mode the list is read-only. Every attempted change is reverted to the
                // stored Required value.
                if (ppeItemList[e.Index].Required)
                {
                    e.NewValue = CheckState.Checked;

                }
                else
                {
                    e.NewValue = CheckState.Unchecked;

                }
                if (MonoSupport.IsRunningOnMono)
                {
                    listViewPPE.PPERequired = ppeItemList[e.Index].Required;
                }
            }
        }

        #endregion

        protected string ConvertDateOfAssessmentToString(DateTime dateTime)
        {
            // The printed date uses the same format as the picker.
            switch (dtpDate.Format)
            {
                case DateTimePickerFormat.Short:
                    return dateTime.ToShortDateString();
                case DateTimePickerFormat.Long:
                    return dateTime.ToLongDateString();
                case DateTimePickerFormat.Time:
                    return dateTime.ToLongTimeString();
                case DateTimePickerFormat.Custom:
                    // Custom uses the picker's CustomFormat string. A null format falls back to
                    // the general date and time pattern.
                    return dateTime.ToString(dtpDate.CustomFormat);
                default:
                    return dateTime.ToString();
            }
        }

        /// <summary>
        /// Draws the parts shared by every label layout onto g: header fill, flash protection rows,
        /// optional category line, required PPE list, shock rows, equipment name, optional date,
        /// and grid and border lines. It moves the live controls to fit label while drawing and
        /// moves them back for currentLabel at the end.
        /// </summary>
        public virtual void DrawCommonLabel(ArcFlashLabel label, Graphics g)
        {
            if (Settings.Default.PrintFullColor)
            {

                // Header colours are filled only in full-colour mode. Level 3 gets no fill.
                if (label.DangerLevel == 2)//Caution
                {
                    // Fill colours depend on the level stored in the label, not on the header
                    // shown on screen.
                    g.FillRectangle(new SolidBrush(Color.FromArgb(255, 237, 56)), pHeader.Bounds);
                }
                else if (label.DangerLevel == 1)//Warning
                {
                    g.FillRectangle(new SolidBrush(Color.FromArgb(255, 153, 0)), pHeader.Bounds);
                }
                else if (label.DangerLevel == 0)//Danger
                {
                    g.FillRectangle(new SolidBrush(Color.FromArgb(206, 17, 38)), pHeader.Bounds);
                }
            }

            // Positions are read from the live form controls below, so the layout for this label
            // must be applied before any text is drawn.
            ShiftLabel(label); //<-- Shift Lables down if incidental energy is not displayed

            // The section title prints at lblFlashProtection's position, wrapping if it is more
            // than 30 px wider than the control.
            printControl(g, this.lblFlashProtection, this.lblFlashProtection.Text);

            // The flash protection rows are drawn from the positions ShiftLabel set just above.
            PrintFlashProtectionGroup(label, g);

            if (label.ShowCategory != 0)
            {
                // The category line is drawn only when a category is shown.
                SizeF nstringsize = g.MeasureString(lblPPEChecks.Text, lblPPEChecks.Font);
                SizeF cstringsize = g.MeasureString(label.MinArcRatingPPE, lblPPECategory.Font);
                StringFormat rightAlign = new StringFormat();
                rightAlign.Alignment = StringAlignment.Far;
                rightAlign.LineAlignment = StringAlignment.Center;
                StringFormat leftAlign = new StringFormat();
                leftAlign.Alignment = StringAlignment.Near;
                leftAlign.LineAlignment = StringAlignment.Center;
                // The PPE caption is right-aligned in a box exactly its measured width, placed at
                // lblPPEChecks' position.
                g.DrawText(lblPPEChecks.Text,lblPPEChecks.Font,Brushes.Black,new RectangleF(lblPPEChecks.Left,lblPPEChecks.Top,nstringsize.Width,nstringsize.Height),rightAlign);//print the check poits before the value
                // The value is drawn 1 px above its label's top in a box 4 px wider than the
                // label, vertically centred.
                g.DrawText(label.MinArcRatingPPE, lblPPECategory.Font, Brushes.Black, new RectangleF(lblPPECategory.Left, lblPPECategory.Top - 1, lblPPECategory.Width+4, lblPPECategory.Height), leftAlign);
            }
            
            // The PPE list is drawn after the category line, and printCheckboxes starts lower when
            // that line is shown.
            printCheckboxes(g, label);

            printControl(g, this.lblShockProtection, this.lblShockProtection.Text);
            string temp = string.Empty;
            // The shock sentence is built from the label's VAC and Condition, not from the
            // on-screen lblVacShock, so a label other than the one shown prints its own values.
            if (Convert.ToBoolean(label.IsAC))
            {
                temp = MainController.StringTable["vacshockhazardwhen"].ToString();
                if (temp.Contains("[value]"))
                {
                    temp = temp.Replace("[value]", label.VAC);
                }
                else
                {
                    temp = label.VAC + " " + temp;
                }
                temp += " " + label.Condition;
            }
            else
            {
                temp = MainController.StringTable["vdcshockhazardwhen"].ToString();
                if (temp.Contains("[value]"))
                {
                    temp = temp.Replace("[value]", label.VAC);
                }
                else
                {
                    temp = label.VAC + " " + temp;
                }
                temp += " " + label.Condition;
            }
            // The sentence prints at lblVacShock's position, which ShiftLabel set for this label.
            printControl(g, this.lblVacShock, temp);
            // The approach boundary rows come after the shock sentence, using their own shared tab
            // stop.
            PrintLRPGroup(label, g);

            // The equipment name prints as a caption and value pair on one row starting at
            // lblEquipmentID, with the value 10 px past the caption text.
            PrintStringsSameRow(g, lblEquipmentID, txtEquipmentid, lblEquipmentID.Text, label.EquipmentID);

            // Depends on the picker's on-screen visibility.
            if (dtpDate.Visible)
            {
                // The right edge sits 10 px inside the picker, and the bottom lines up with the
                // equipment label. The first part, the date, is drawn rightmost.
                PointF p = new PointF(dtpDate.Right - 10,
                                    lblEquipmentID.Bottom - lblDateOfAssessment.Height);

                TextPart right = new TextPart() { String = lblDateOfAssessment.Text, Font = lblDateOfAssessment.Font };
                TextPart left = new TextPart() { String = ConvertDateOfAssessmentToString(label.DateOfAssessment), Font = dtpDate.Font };

                PrintTextPartsSameRowGrowRtl(g, p, 10, left, right);
            }
            //Tables
            using (Pen p = new Pen(Brushes.Black, 4))
            {
                // Lines use a 4 px pen along the centres of the divider labels.
                if (gridToolStripMenuItem.Checked)
                {
                    // Horizontal grid lines run from the divider's Left to an x equal to its
                    // Width, which is its right edge when Left is 0, as the designer sets for
                    // lsTop and lsBottom.
                    g.DrawLine(p, lsTop.Left, lsTop.Top,
                                           lsTop.Width, lsTop.Top);
                    g.DrawLine(p, lsBottom.Left, lsBottom.Top,
                                           lsBottom.Width, lsBottom.Top);
                    // The vertical grid line runs down the centre of lsMiddle for its full height.
                    g.DrawLine(p, lsMiddle.Left + lsMiddle.Width / 2, lsMiddle.Top,
                                           lsMiddle.Left + lsMiddle.Width / 2, lsMiddle.Height + lsMiddle.Top);
                }

                // Border lines do not depend on the grid option, and both sets can be drawn
                // together.
                if (borderToolStripMenuItem.Checked)
                {
                    g.DrawLine(p, lblTop.Left, lblTop.Top + lblTop.Height / 2, lblTop.Right, lblTop.Top + lblTop.Height / 2);
                    g.DrawLine(p, lblRight.Right - lblRight.Width / 2, lblRight.Top,
                        lblRight.Right - lblRight.Width / 2, lblRight.Bottom);
                    g.DrawLine(p, lblBottom.Left, lblBottom.Bottom - lblBottom.Height / 2, lblBottom.Right, lblBottom.Bottom - lblBottom.Height / 2);
                    g.DrawLine(p, lblLeft.Left + lblLeft.Width / 2, lblLeft.Top, lblLeft.Left + lblLeft.Width / 2, lblLeft.Bottom);
                }
                // Restores the on-screen layout after printing. ShiftLabel at the top of this
                // method moved the live controls to fit the printed label, so this call must stay
                // last.
                ShiftLabel(this.currentLabel);
            }
        }

        /// <summary>
        /// Empty here. It is virtual, so a derived form can supply a layout-specific drawing.
        /// </summary>
        public virtual void DrawLabel(ArcFlashLabel label, Graphics g)
        {

        }


        #region Menu check event handler

        protected virtual void dangerToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            // Unchecking the other items fires their handlers. Each handler sees this item checked
            // and does nothing, so only this handler changes the header.
            if (dangerToolStripMenuItem.Checked)
            {
                if(warningToolStripMenuItem.Checked)
                    warningToolStripMenuItem.Checked = false;
                if(cautionToolStripMenuItem.Checked)
                    cautionToolStripMenuItem.Checked = false;
                lblDanger.Visible = true;
                pbSymbol.Visible = true;
                // The word comes from the current language, and scaleDanger below refits it to the
                // header.
                this.lblDanger.Text = MainController.StringTable["danger"].ToString();
                lblDanger.ForeColor = Color.White;
                pHeader.BackColor
                    = lblDanger.BackColor
                    = pbSymbol.BackColor = Color.FromArgb(206,17,38);
                pbSymbol.Image = new SvgImage(Resources.Danger_white_svg);
                // The level is written straight into currentLabel, so the shown label holds the
                // new level even before getLabel is called.
                this.currentLabel.DangerLevel = 0;
                // Runs after the text change so the fit uses the new word.
                scaleDanger();
            }
            else if((!warningToolStripMenuItem.Checked) && (!cautionToolStripMenuItem.Checked))
            {
                // Reached when the last checked item is unchecked. The header is blanked and the
                // level becomes 3.
                lblDanger.Visible = false;
                pHeader.BackColor
                    = lblDanger.BackColor
                    = pbSymbol.BackColor = Color.White;
                pbSymbol.Visible = false;
                currentLabel.DangerLevel = 3;
            }
        }

        /// <summary>
        /// Same pattern as the danger handler: black text on the warning colour, the black symbol
        /// and level 1. Unchecking the last checked item blanks the header and sets level 3.
        /// </summary>
        protected virtual void warningToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            if (warningToolStripMenuItem.Checked)
            {
                if (dangerToolStripMenuItem.Checked)
                    dangerToolStripMenuItem.Checked = false;
                if (cautionToolStripMenuItem.Checked)
                    cautionToolStripMenuItem.Checked = false;
                lblDanger.Visible = true;
                pbSymbol.Visible = true;
                this.lblDanger.Text = MainController.StringTable["warning"].ToString();
                lblDanger.ForeColor = Color.Black;
                pHeader.BackColor
                    = lblDanger.BackColor
                    = pbSymbol.BackColor = Color.FromArgb(255,153,0);
                pbSymbol.Image =new SvgImage( Resources.Warning_black_svg);
                // The level is written into currentLabel directly, as in the other two header
                // handlers.
                this.currentLabel.DangerLevel = 1;
                scaleDanger();
            }
            else if ((!dangerToolStripMenuItem.Checked) && (!cautionToolStripMenuItem.Checked))
            {
                lblDanger.Visible = false;
                pHeader.BackColor
                    = lblDanger.BackColor
                    = pbSymbol.BackColor = Color.White;
                pbSymbol.Visible = false;
                currentLabel.DangerLevel = 3;
            }
        }

        /// <summary>
        /// Same pattern as the other header handlers: black text on the caution colour, the black
        /// symbol and level 2.
        /// </summary>
        protected virtual void cautionToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            if (cautionToolStripMenuItem.Checked)
            {
                if(warningToolStripMenuItem.Checked)
                    warningToolStripMenuItem.Checked = false;
                if (dangerToolStripMenuItem.Checked)
                    dangerToolStripMenuItem.Checked = false;
                lblDanger.Visible = true;
                pbSymbol.Visible = true;
                this.lblDanger.Text = MainController.StringTable["caution"].ToString();
                lblDanger.ForeColor = Color.Black;
                pHeader.BackColor
                    = lblDanger.BackColor
                    = pbSymbol.BackColor = Color.FromArgb(255, 237, 56);
                pbSymbol.Image = new SvgImage(Resources.Warning_black_svg);
                // The level is written into currentLabel directly, so printing in Display mode
                // outside easy mode uses it.
                this.currentLabel.DangerLevel = 2;
                scaleDanger();
            }
            else if ((!warningToolStripMenuItem.Checked) && (!dangerToolStripMenuItem.Checked))
            {
                lblDanger.Visible = false;
                pHeader.BackColor
                    = lblDanger.BackColor
                    = pbSymbol.BackColor = Color.White;
                pbSymbol.Visible = false;
                currentLabel.DangerLevel = 3;
            }
        }
        #endregion

        /// <summary>
        /// Mirrors the combo into lblPPECategory, which getLabel reads as MinArcRatingPPE, then
        /// rebuilds the PPE list and reapplies translations. The combo must have a selection, since
        /// SelectedItem is read without a null check.
        /// </summary>
        private void cbPPECategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // New list items start unchecked after the rebuild.
            lblPPECategory.Text = cmbPPECategory.SelectedItem.ToString();
            addPPECheckBoxes();
            setLanguageText();
        }

        private void toolStripButtonIncidentEnergy_Click(object sender, EventArgs e)
        {
            // There is no check on click, so clicking only checks. Unchecking happens when the
            // other display option is checked, which makes the pair act as a radio group.
            if (toolStripButtonIncidentEnergy.Checked == false)
                toolStripButtonIncidentEnergy.Checked = true;
        }

        /// <summary>
        /// Shows the incident energy and working distance rows and hides the category caption and
        /// value. It does not call ShiftLabel itself. The category handler does that when this
        /// handler unchecks it.
        /// </summary>
        private void toolStripButtonIncidentEnergy_CheckStateChanged(object sender, EventArgs e)
        {
            if (toolStripButtonIncidentEnergy.Checked)
            {
                if (toolStripButtonShowCategory.Checked)
                    toolStripButtonShowCategory.Checked = false;
                lblIncidentEnergy.Visible = true;
                lblWorkingDistance.Visible = true;
                lblIncidentEnergyUnit.Visible = true;
                txtRating.Visible = true;
                txtWorkingDistance.Visible = true;
                lblPPEChecks.Visible = false;
                // Hides whichever category control, label or combo, is currently showing.
                if (lblPPECategory.Visible)
                {
                    lblPPECategory.Visible = false;
                }
                else
                {
                    cmbPPECategory.Visible = false;
                }
            }
        }

        /// <summary>
        /// Works like toolStripButtonIncidentEnergy_Click: clicking only checks, and the other
        /// option's handler does the unchecking.
        /// </summary>
        private void toolStripButtonShowCategory_Click(object sender, EventArgs e)
        {
            if (toolStripButtonShowCategory.Checked == false)
                toolStripButtonShowCategory.Checked = true;
        }

        private void toolStripButtonShowCategory_CheckedChanged(object sender, EventArgs e)
        {
            if (toolStripButtonShowCategory.Checked)
            {
                if (toolStripButtonIncidentEnergy.Checked)
                    toolStripButtonIncidentEnergy.Checked = false;
                lblPPEChecks.Visible = true;
                // Display mode shows the category as text, while editing shows the combo.
                if (currentMode == DisplayMode.Display)
                {
                    lblPPECategory.Visible = true;
                }
                else
                {
                    cmbPPECategory.Visible = true;
                }
                lblIncidentEnergy.Visible = false;
                lblWorkingDistance.Visible = false;
                lblIncidentEnergyUnit.Visible = false;
                txtRating.Visible = false;
                txtWorkingDistance.Visible = false;
                // Stored on currentLabel because ShiftLabel, called just below, reads ShowCategory
                // from it.
                currentLabel.ShowCategory = 1;
            }
            else
            {
                currentLabel.ShowCategory = 0;
            }
            // Also runs when unchecked, so the incident energy rows come back.
            ShiftLabel(currentLabel);
        }

        /// <summary>
        /// Text that does not parse as a number leaves the combo and the PPE list as they are.
        /// Setting the index the combo already has raises no event, so the list is rebuilt only
        /// when the derived category changes.
        /// </summary>
        private void txtRating_TextChanged(object sender, EventArgs e)
        {
            double rating = 0;
            if (!string.IsNullOrEmpty(txtRating.Text) && double.TryParse(txtRating.Text, out rating))
            {
                // Same thresholds as GetCategory. The combo index equals the category, so setting
                // it also rebuilds the PPE list even while the combo is hidden.
                if (rating < 8)
                    cmbPPECategory.SelectedIndex = 1;
                else if (rating < 25)
                    cmbPPECategory.SelectedIndex = 2;
                else if (rating < 40)
                    cmbPPECategory.SelectedIndex = 3;
                else
                    cmbPPECategory.SelectedIndex = 4;
            }
        }

        private void listViewPPE_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Selection is undone in Display mode.
            if (e.IsSelected && currentMode == DisplayMode.Display)
            {
                e.Item.Selected = false;
            }
        }

        private void listViewPPE_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            
        }

        /// <summary>
        /// Disposes the designer components, including toolTip1, which was created inside that
        /// container, before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The groups are indexed by position: 0 to 3 for categories 1 to 4, then the last group
        /// for the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAfl));
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Category 1", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Category 2", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup3 = new System.Windows.Forms.ListViewGroup("Category 3", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup4 = new System.Windows.Forms.ListViewGroup("Category 4", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup5 = new System.Windows.Forms.ListViewGroup("Others", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("test");
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("test2");
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButtonDangerLevel = new System.Windows.Forms.ToolStripDropDownButton();
            this.dangerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cautionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.warningToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButtonOptions = new System.Windows.Forms.ToolStripDropDownButton();
            this.gridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.borderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiShowDate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonIncidentEnergy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButtonShowCategory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbPPE = new System.Windows.Forms.ToolStripButton();
            this.btnImportData = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.lblProject = new System.Windows.Forms.ToolStripLabel();
            this.cboProjects = new System.Windows.Forms.ToolStripComboBox();
            this.lblAssignPrj = new System.Windows.Forms.ToolStripLabel();
            this.cboPrj = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButtonLanguage = new System.Windows.Forms.ToolStripDropDownButton();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cbLanguage = new System.Windows.Forms.ToolStripComboBox();
            this.pDlg = new System.Windows.Forms.PrintDialog();
            this.pDoc = new System.Drawing.Printing.PrintDocument();
            this.ppDlg = new System.Windows.Forms.PrintPreviewDialog();
            this.psDlg = new System.Windows.Forms.PageSetupDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.txtBoundary = new System.Windows.Forms.TextBox();
            this.lblWorkingDistance = new System.Windows.Forms.Label();
            this.txtVac = new System.Windows.Forms.TextBox();
            this.lblLimAppBoundary = new System.Windows.Forms.Label();
            this.lblFlashHazCat = new System.Windows.Forms.Label();
            this.lblVacShock = new System.Windows.Forms.Label();
            this.lblIncidentEnergy = new System.Windows.Forms.Label();
            this.lblFlashProtection = new System.Windows.Forms.Label();
            this.lblFlashProtBoundary = new System.Windows.Forms.Label();
            this.lblShockProtection = new System.Windows.Forms.Label();
            this.lblHeading = new System.Windows.Forms.Label();
            this.lblResAppBoundary = new System.Windows.Forms.Label();
            this.txtCategory = new System.Windows.Forms.TextBox();
            this.txtRating = new System.Windows.Forms.TextBox();
            this.txtRestricted = new System.Windows.Forms.TextBox();
            this.txtLimited = new System.Windows.Forms.TextBox();
            this.txtEquipmentid = new System.Windows.Forms.TextBox();
            this.txtCondition = new System.Windows.Forms.TextBox();
            this.lblPPEChecks = new System.Windows.Forms.Label();
            this.lblEquipmentID = new System.Windows.Forms.Label();
            this.pAfl = new System.Windows.Forms.Panel();
            this.listViewPPE = new frmAfl.MyListView();
            this.LvRequiredColumn = new System.Windows.Forms.ColumnHeader();
            this.lblPPECategory = new System.Windows.Forms.Label();
            this.cmbPPECategory = new System.Windows.Forms.ComboBox();
            this.lblTop = new System.Windows.Forms.Label();
            this.lblBottom = new System.Windows.Forms.Label();
            this.lblLeft = new System.Windows.Forms.Label();
            this.pbSymbol = new PictureBoxEx();
            this.lblRight = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lblDateOfAssessment = new System.Windows.Forms.Label();
            this.lsTop = new System.Windows.Forms.Label();
            this.lsMiddle = new System.Windows.Forms.Label();
            this.lsBottom = new System.Windows.Forms.Label();
            this.pHeader = new System.Windows.Forms.Panel();
            this.lblDanger = new System.Windows.Forms.Label();
            this.cmbVacShock = new System.Windows.Forms.ComboBox();
            this.txtWorkingDistance = new System.Windows.Forms.TextBox();
            this.lblIncidentEnergyUnit = new System.Windows.Forms.Label();
            this.toolStrip1.SuspendLayout();
            this.pAfl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSymbol)).BeginInit();
            this.pHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButtonDangerLevel,
            this.toolStripDropDownButtonOptions,
            this.toolStripSeparator2,
            this.tsbPPE,
            this.btnImportData,
            this.toolStripSeparator1,
            this.lblProject,
            this.cboProjects,
            this.lblAssignPrj,
            this.cboPrj,
            this.toolStripSeparator3,
            this.toolStripDropDownButtonLanguage,
            this.cbLanguage});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(779, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripDropDownButtonDangerLevel
            // 
            this.toolStripDropDownButtonDangerLevel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonDangerLevel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dangerToolStripMenuItem,
            this.cautionToolStripMenuItem,
            this.warningToolStripMenuItem});
            this.toolStripDropDownButtonDangerLevel.Enabled = false;
            this.toolStripDropDownButtonDangerLevel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonDangerLevel.Image")));
            this.toolStripDropDownButtonDangerLevel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonDangerLevel.Name = "toolStripDropDownButtonDangerLevel";
            this.toolStripDropDownButtonDangerLevel.Size = new System.Drawing.Size(55, 22);
            this.toolStripDropDownButtonDangerLevel.Text = "Header";
            // 
            // dangerToolStripMenuItem
            // 
            this.dangerToolStripMenuItem.Checked = true;
            this.dangerToolStripMenuItem.CheckOnClick = true;
            this.dangerToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.dangerToolStripMenuItem.Name = "dangerToolStripMenuItem";
            this.dangerToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.dangerToolStripMenuItem.Text = "Danger";
            this.dangerToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.dangerToolStripMenuItem_CheckStateChanged);
            // 
            // cautionToolStripMenuItem
            // 
            this.cautionToolStripMenuItem.CheckOnClick = true;
            this.cautionToolStripMenuItem.Name = "cautionToolStripMenuItem";
            this.cautionToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.cautionToolStripMenuItem.Text = "Caution";
            this.cautionToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.cautionToolStripMenuItem_CheckStateChanged);
            // 
            // warningToolStripMenuItem
            // 
            this.warningToolStripMenuItem.CheckOnClick = true;
            this.warningToolStripMenuItem.Name = "warningToolStripMenuItem";
            this.warningToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.warningToolStripMenuItem.Text = "Warning";
            this.warningToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.warningToolStripMenuItem_CheckStateChanged);
            // 
            // toolStripDropDownButtonOptions
            // 
            this.toolStripDropDownButtonOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gridToolStripMenuItem,
            this.borderToolStripMenuItem,
            this.tsmiShowDate,
            this.toolStripSeparator4,
            this.toolStripButtonIncidentEnergy,
            this.toolStripButtonShowCategory});
            this.toolStripDropDownButtonOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonOptions.Name = "toolStripDropDownButtonOptions";
            this.toolStripDropDownButtonOptions.Size = new System.Drawing.Size(56, 22);
            this.toolStripDropDownButtonOptions.Text = "Options";
            // 
            // gridToolStripMenuItem
            // 
            this.gridToolStripMenuItem.CheckOnClick = true;
            this.gridToolStripMenuItem.Name = "gridToolStripMenuItem";
            this.gridToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.gridToolStripMenuItem.Text = "Grid";
            // 
            // borderToolStripMenuItem
            // 
            this.borderToolStripMenuItem.CheckOnClick = true;
            this.borderToolStripMenuItem.Name = "borderToolStripMenuItem";
            this.borderToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.borderToolStripMenuItem.Text = "Border";
            // 
            // tsmiShowDate
            // 
            this.tsmiShowDate.Checked = true;
            this.tsmiShowDate.CheckOnClick = true;
            this.tsmiShowDate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiShowDate.Name = "tsmiShowDate";
            this.tsmiShowDate.Size = new System.Drawing.Size(178, 22);
            this.tsmiShowDate.Text = "Show Date";
            this.tsmiShowDate.Click += new System.EventHandler(this.btnShowDate_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(175, 6);
            // 
            // toolStripButtonIncidentEnergy
            // 
            this.toolStripButtonIncidentEnergy.Checked = true;
            this.toolStripButtonIncidentEnergy.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButtonIncidentEnergy.Name = "toolStripButtonIncidentEnergy";
            this.toolStripButtonIncidentEnergy.Size = new System.Drawing.Size(178, 22);
            this.toolStripButtonIncidentEnergy.Text = "Show Incident Energy";
            this.toolStripButtonIncidentEnergy.CheckStateChanged += new System.EventHandler(this.toolStripButtonIncidentEnergy_CheckStateChanged);
            this.toolStripButtonIncidentEnergy.Click += new System.EventHandler(this.toolStripButtonIncidentEnergy_Click);
            // 
            // toolStripButtonShowCategory
            // 
            this.toolStripButtonShowCategory.Name = "toolStripButtonShowCategory";
            this.toolStripButtonShowCategory.Size = new System.Drawing.Size(178, 22);
            this.toolStripButtonShowCategory.Text = "Show Category";
            this.toolStripButtonShowCategory.CheckedChanged += new System.EventHandler(this.toolStripButtonShowCategory_CheckedChanged);
            this.toolStripButtonShowCategory.Click += new System.EventHandler(this.toolStripButtonShowCategory_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbPPE
            // 
            this.tsbPPE.Image = ((System.Drawing.Image)(resources.GetObject("tsbPPE.Image")));
            this.tsbPPE.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPPE.Name = "tsbPPE";
            this.tsbPPE.Size = new System.Drawing.Size(48, 22);
            this.tsbPPE.Text = "PPE";
            this.tsbPPE.ToolTipText = "Add New PPE";
            this.tsbPPE.Click += new System.EventHandler(this.tsbPPE_Click);
            // 
            // btnImportData
            // 
            this.btnImportData.Image = ((System.Drawing.Image)(resources.GetObject("btnImportData.Image")));
            this.btnImportData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnImportData.Name = "btnImportData";
            this.btnImportData.Size = new System.Drawing.Size(56, 22);
            this.btnImportData.Text = "Import";
            this.btnImportData.Click += new System.EventHandler(this.btnImportData_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // lblProject
            // 
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(68, 22);
            this.lblProject.Text = "Project Filter:";
            // 
            // cboProjects
            // 
            this.cboProjects.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboProjects.Items.AddRange(new object[] {
            "Show All"});
            this.cboProjects.Name = "cboProjects";
            this.cboProjects.Size = new System.Drawing.Size(100, 25);
            this.cboProjects.SelectedIndexChanged += new System.EventHandler(this.cboProjects_SelectedIndexChanged);
            // 
            // lblAssignPrj
            // 
            this.lblAssignPrj.Name = "lblAssignPrj";
            this.lblAssignPrj.Size = new System.Drawing.Size(43, 22);
            this.lblAssignPrj.Text = "Project:";
            // 
            // cboPrj
            // 
            this.cboPrj.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboPrj.Name = "cboPrj";
            this.cboPrj.Size = new System.Drawing.Size(100, 25);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripDropDownButtonLanguage
            // 
            this.toolStripDropDownButtonLanguage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonLanguage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.editToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.toolStripDropDownButtonLanguage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonLanguage.Name = "toolStripDropDownButtonLanguage";
            this.toolStripDropDownButtonLanguage.Size = new System.Drawing.Size(68, 22);
            this.toolStripDropDownButtonLanguage.Text = "Language";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.newToolStripMenuItem.Text = "New";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // cbLanguage
            // 
            this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.Size = new System.Drawing.Size(100, 25);
            this.cbLanguage.SelectedIndexChanged += new System.EventHandler(this.cbLanguage_SelectedIndexChanged);
            // 
            // pDlg
            // 
            this.pDlg.Document = this.pDoc;
            this.pDlg.UseEXDialog = true;
            // 
            // ppDlg
            // 
            this.ppDlg.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.ppDlg.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.ppDlg.ClientSize = new System.Drawing.Size(400, 300);
            this.ppDlg.Document = this.pDoc;
            this.ppDlg.Enabled = true;
            this.ppDlg.Icon = ((System.Drawing.Icon)(resources.GetObject("ppDlg.Icon")));
            this.ppDlg.Name = "ppDlg";
            this.ppDlg.Visible = false;
            // 
            // psDlg
            // 
            this.psDlg.Document = this.pDoc;
            this.psDlg.EnableMetric = true;
            // 
            // txtBoundary
            // 
            this.txtBoundary.BackColor = System.Drawing.Color.White;
            this.txtBoundary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBoundary.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtBoundary.Enabled = false;
            this.txtBoundary.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoundary.ForeColor = System.Drawing.Color.Black;
            this.txtBoundary.Location = new System.Drawing.Point(228, 248);
            this.txtBoundary.Margin = new System.Windows.Forms.Padding(0);
            this.txtBoundary.MaxLength = 12;
            this.txtBoundary.Multiline = true;
            this.txtBoundary.Name = "txtBoundary";
            this.txtBoundary.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtBoundary.Size = new System.Drawing.Size(68, 18);
            this.txtBoundary.TabIndex = 3;
            this.txtBoundary.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblWorkingDistance
            // 
            this.lblWorkingDistance.AutoSize = true;
            this.lblWorkingDistance.BackColor = System.Drawing.Color.Transparent;
            this.lblWorkingDistance.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblWorkingDistance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWorkingDistance.ForeColor = System.Drawing.Color.Black;
            this.lblWorkingDistance.Location = new System.Drawing.Point(11, 230);
            this.lblWorkingDistance.MaximumSize = new System.Drawing.Size(220, 0);
            this.lblWorkingDistance.Name = "lblWorkingDistance";
            this.lblWorkingDistance.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblWorkingDistance.Size = new System.Drawing.Size(133, 14);
            this.lblWorkingDistance.TabIndex = 153;
            this.lblWorkingDistance.Text = "at Working Distance of:";
            // 
            // txtVac
            // 
            this.txtVac.AcceptsReturn = true;
            this.txtVac.BackColor = System.Drawing.Color.White;
            this.txtVac.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtVac.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtVac.Enabled = false;
            this.txtVac.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtVac.ForeColor = System.Drawing.Color.Black;
            this.txtVac.Location = new System.Drawing.Point(9, 269);
            this.txtVac.Margin = new System.Windows.Forms.Padding(0);
            this.txtVac.MaxLength = 12;
            this.txtVac.Name = "txtVac";
            this.txtVac.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtVac.Size = new System.Drawing.Size(42, 20);
            this.txtVac.TabIndex = 4;
            this.txtVac.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtVac.Visible = false;
            this.txtVac.WordWrap = false;
            // 
            // lblLimAppBoundary
            // 
            this.lblLimAppBoundary.AutoSize = true;
            this.lblLimAppBoundary.BackColor = System.Drawing.Color.Transparent;
            this.lblLimAppBoundary.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblLimAppBoundary.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLimAppBoundary.ForeColor = System.Drawing.Color.Black;
            this.lblLimAppBoundary.Location = new System.Drawing.Point(9, 330);
            this.lblLimAppBoundary.MaximumSize = new System.Drawing.Size(216, 0);
            this.lblLimAppBoundary.Name = "lblLimAppBoundary";
            this.lblLimAppBoundary.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblLimAppBoundary.Size = new System.Drawing.Size(160, 14);
            this.lblLimAppBoundary.TabIndex = 151;
            this.lblLimAppBoundary.Text = "Limited Approach Boundary";
            // 
            // lblFlashHazCat
            // 
            this.lblFlashHazCat.AutoSize = true;
            this.lblFlashHazCat.BackColor = System.Drawing.Color.Transparent;
            this.lblFlashHazCat.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblFlashHazCat.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFlashHazCat.ForeColor = System.Drawing.Color.Black;
            this.lblFlashHazCat.Location = new System.Drawing.Point(11, 191);
            this.lblFlashHazCat.MaximumSize = new System.Drawing.Size(220, 0);
            this.lblFlashHazCat.Name = "lblFlashHazCat";
            this.lblFlashHazCat.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblFlashHazCat.Size = new System.Drawing.Size(143, 14);
            this.lblFlashHazCat.TabIndex = 138;
            this.lblFlashHazCat.Text = "Nominal System Voltage:";
            this.lblFlashHazCat.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblVacShock
            // 
            this.lblVacShock.AutoSize = true;
            this.lblVacShock.BackColor = System.Drawing.Color.Transparent;
            this.lblVacShock.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblVacShock.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVacShock.ForeColor = System.Drawing.Color.Black;
            this.lblVacShock.Location = new System.Drawing.Point(11, 266);
            this.lblVacShock.MaximumSize = new System.Drawing.Size(247, 0);
            this.lblVacShock.MinimumSize = new System.Drawing.Size(247, 0);
            this.lblVacShock.Name = "lblVacShock";
            this.lblVacShock.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblVacShock.Size = new System.Drawing.Size(247, 14);
            this.lblVacShock.TabIndex = 150;
            this.lblVacShock.Text = "VAC Shock Hazard when:";
            // 
            // lblIncidentEnergy
            // 
            this.lblIncidentEnergy.AutoSize = true;
            this.lblIncidentEnergy.BackColor = System.Drawing.Color.Transparent;
            this.lblIncidentEnergy.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblIncidentEnergy.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIncidentEnergy.ForeColor = System.Drawing.Color.Black;
            this.lblIncidentEnergy.Location = new System.Drawing.Point(11, 210);
            this.lblIncidentEnergy.MaximumSize = new System.Drawing.Size(230, 0);
            this.lblIncidentEnergy.Name = "lblIncidentEnergy";
            this.lblIncidentEnergy.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblIncidentEnergy.Size = new System.Drawing.Size(96, 14);
            this.lblIncidentEnergy.TabIndex = 140;
            this.lblIncidentEnergy.Text = "Incident energy:";
            // 
            // lblFlashProtection
            // 
            this.lblFlashProtection.BackColor = System.Drawing.Color.Transparent;
            this.lblFlashProtection.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblFlashProtection.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFlashProtection.ForeColor = System.Drawing.Color.Black;
            this.lblFlashProtection.Location = new System.Drawing.Point(11, 175);
            this.lblFlashProtection.MaximumSize = new System.Drawing.Size(290, 28);
            this.lblFlashProtection.Name = "lblFlashProtection";
            this.lblFlashProtection.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblFlashProtection.Size = new System.Drawing.Size(285, 28);
            this.lblFlashProtection.TabIndex = 136;
            this.lblFlashProtection.Text = "ARC FLASH HAZARD PROTECTION";
            // 
            // lblFlashProtBoundary
            // 
            this.lblFlashProtBoundary.AutoSize = true;
            this.lblFlashProtBoundary.BackColor = System.Drawing.Color.Transparent;
            this.lblFlashProtBoundary.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblFlashProtBoundary.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFlashProtBoundary.ForeColor = System.Drawing.Color.Black;
            this.lblFlashProtBoundary.Location = new System.Drawing.Point(11, 248);
            this.lblFlashProtBoundary.MaximumSize = new System.Drawing.Size(250, 0);
            this.lblFlashProtBoundary.Name = "lblFlashProtBoundary";
            this.lblFlashProtBoundary.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblFlashProtBoundary.Size = new System.Drawing.Size(110, 14);
            this.lblFlashProtBoundary.TabIndex = 141;
            this.lblFlashProtBoundary.Text = "ArcFlash Boundary";
            // 
            // lblShockProtection
            // 
            this.lblShockProtection.AutoSize = true;
            this.lblShockProtection.BackColor = System.Drawing.Color.Transparent;
            this.lblShockProtection.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblShockProtection.Font = new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblShockProtection.ForeColor = System.Drawing.Color.Black;
            this.lblShockProtection.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblShockProtection.Location = new System.Drawing.Point(6, 314);
            this.lblShockProtection.MaximumSize = new System.Drawing.Size(295, 0);
            this.lblShockProtection.Name = "lblShockProtection";
            this.lblShockProtection.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblShockProtection.Size = new System.Drawing.Size(176, 15);
            this.lblShockProtection.TabIndex = 149;
            this.lblShockProtection.Text = "Shock Protection Boundaries:";
            this.lblShockProtection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblHeading
            // 
            this.lblHeading.BackColor = System.Drawing.Color.Transparent;
            this.lblHeading.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeading.Location = new System.Drawing.Point(5, 102);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Size = new System.Drawing.Size(590, 68);
            this.lblHeading.TabIndex = 122;
            this.lblHeading.Text = "Arc Flash & Shock Hazard Present Appropriate PPE Required";
            this.lblHeading.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblHeading.UseMnemonic = false;
            // 
            // lblResAppBoundary
            // 
            this.lblResAppBoundary.AutoSize = true;
            this.lblResAppBoundary.BackColor = System.Drawing.Color.Transparent;
            this.lblResAppBoundary.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblResAppBoundary.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResAppBoundary.ForeColor = System.Drawing.Color.Black;
            this.lblResAppBoundary.Location = new System.Drawing.Point(9, 347);
            this.lblResAppBoundary.MaximumSize = new System.Drawing.Size(216, 0);
            this.lblResAppBoundary.Name = "lblResAppBoundary";
            this.lblResAppBoundary.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblResAppBoundary.Size = new System.Drawing.Size(175, 14);
            this.lblResAppBoundary.TabIndex = 152;
            this.lblResAppBoundary.Text = "Restricted Approach Boundary";
            // 
            // txtCategory
            // 
            this.txtCategory.BackColor = System.Drawing.Color.White;
            this.txtCategory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCategory.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtCategory.Enabled = false;
            this.txtCategory.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCategory.ForeColor = System.Drawing.Color.Black;
            this.txtCategory.Location = new System.Drawing.Point(227, 189);
            this.txtCategory.Margin = new System.Windows.Forms.Padding(0);
            this.txtCategory.MaxLength = 12;
            this.txtCategory.Multiline = true;
            this.txtCategory.Name = "txtCategory";
            this.txtCategory.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCategory.Size = new System.Drawing.Size(68, 18);
            this.txtCategory.TabIndex = 0;
            this.txtCategory.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtRating
            // 
            this.txtRating.BackColor = System.Drawing.Color.White;
            this.txtRating.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRating.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtRating.Enabled = false;
            this.txtRating.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRating.ForeColor = System.Drawing.Color.Black;
            this.txtRating.Location = new System.Drawing.Point(135, 208);
            this.txtRating.Margin = new System.Windows.Forms.Padding(0);
            this.txtRating.MaxLength = 12;
            this.txtRating.Multiline = true;
            this.txtRating.Name = "txtRating";
            this.txtRating.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtRating.Size = new System.Drawing.Size(34, 18);
            this.txtRating.TabIndex = 1;
            this.txtRating.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtRating.TextChanged += new System.EventHandler(this.txtRating_TextChanged);
            // 
            // txtRestricted
            // 
            this.txtRestricted.AcceptsReturn = true;
            this.txtRestricted.BackColor = System.Drawing.Color.White;
            this.txtRestricted.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRestricted.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtRestricted.Enabled = false;
            this.txtRestricted.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtRestricted.ForeColor = System.Drawing.Color.Black;
            this.txtRestricted.Location = new System.Drawing.Point(216, 345);
            this.txtRestricted.Margin = new System.Windows.Forms.Padding(0);
            this.txtRestricted.MaxLength = 12;
            this.txtRestricted.Name = "txtRestricted";
            this.txtRestricted.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtRestricted.Size = new System.Drawing.Size(76, 20);
            this.txtRestricted.TabIndex = 8;
            this.txtRestricted.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtLimited
            // 
            this.txtLimited.AcceptsReturn = true;
            this.txtLimited.BackColor = System.Drawing.Color.White;
            this.txtLimited.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLimited.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtLimited.Enabled = false;
            this.txtLimited.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtLimited.ForeColor = System.Drawing.Color.Black;
            this.txtLimited.Location = new System.Drawing.Point(216, 326);
            this.txtLimited.Margin = new System.Windows.Forms.Padding(0);
            this.txtLimited.MaxLength = 12;
            this.txtLimited.Name = "txtLimited";
            this.txtLimited.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtLimited.Size = new System.Drawing.Size(76, 20);
            this.txtLimited.TabIndex = 7;
            this.txtLimited.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtEquipmentid
            // 
            this.txtEquipmentid.AcceptsReturn = true;
            this.txtEquipmentid.BackColor = System.Drawing.Color.White;
            this.txtEquipmentid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEquipmentid.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtEquipmentid.Enabled = false;
            this.txtEquipmentid.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEquipmentid.ForeColor = System.Drawing.Color.Black;
            this.txtEquipmentid.Location = new System.Drawing.Point(158, 372);
            this.txtEquipmentid.MaxLength = 96;
            this.txtEquipmentid.Name = "txtEquipmentid";
            this.txtEquipmentid.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtEquipmentid.Size = new System.Drawing.Size(109, 20);
            this.txtEquipmentid.TabIndex = 11;
            // 
            // txtCondition
            // 
            this.txtCondition.AcceptsReturn = true;
            this.txtCondition.BackColor = System.Drawing.Color.White;
            this.txtCondition.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtCondition.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtCondition.Enabled = false;
            this.txtCondition.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCondition.ForeColor = System.Drawing.Color.Black;
            this.txtCondition.Location = new System.Drawing.Point(9, 294);
            this.txtCondition.Margin = new System.Windows.Forms.Padding(0);
            this.txtCondition.MaxLength = 96;
            this.txtCondition.Name = "txtCondition";
            this.txtCondition.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtCondition.Size = new System.Drawing.Size(283, 20);
            this.txtCondition.TabIndex = 6;
            this.txtCondition.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtCondition.Visible = false;
            this.txtCondition.WordWrap = false;
            // 
            // lblPPEChecks
            // 
            this.lblPPEChecks.AutoSize = true;
            this.lblPPEChecks.BackColor = System.Drawing.Color.White;
            this.lblPPEChecks.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblPPEChecks.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPPEChecks.ForeColor = System.Drawing.Color.Black;
            this.lblPPEChecks.Location = new System.Drawing.Point(308, 182);
            this.lblPPEChecks.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblPPEChecks.Name = "lblPPEChecks";
            this.lblPPEChecks.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblPPEChecks.Size = new System.Drawing.Size(137, 14);
            this.lblPPEChecks.TabIndex = 176;
            this.lblPPEChecks.Text = "Arc Flash PPE Category:";
            this.lblPPEChecks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPPEChecks.Visible = false;
            // 
            // lblEquipmentID
            // 
            this.lblEquipmentID.AutoSize = true;
            this.lblEquipmentID.BackColor = System.Drawing.Color.White;
            this.lblEquipmentID.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblEquipmentID.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEquipmentID.ForeColor = System.Drawing.Color.Black;
            this.lblEquipmentID.Location = new System.Drawing.Point(6, 373);
            this.lblEquipmentID.Name = "lblEquipmentID";
            this.lblEquipmentID.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblEquipmentID.Size = new System.Drawing.Size(146, 19);
            this.lblEquipmentID.TabIndex = 134;
            this.lblEquipmentID.Text = "Equipment Name:";
            // 
            // pAfl
            // 
            this.pAfl.BackColor = System.Drawing.Color.White;
            this.pAfl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pAfl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pAfl.Controls.Add(this.listViewPPE);
            this.pAfl.Controls.Add(this.lblPPECategory);
            this.pAfl.Controls.Add(this.cmbPPECategory);
            this.pAfl.Controls.Add(this.lblTop);
            this.pAfl.Controls.Add(this.lblBottom);
            this.pAfl.Controls.Add(this.lblWorkingDistance);
            this.pAfl.Controls.Add(this.lblLeft);
            this.pAfl.Controls.Add(this.pbSymbol);
            this.pAfl.Controls.Add(this.lblRight);
            this.pAfl.Controls.Add(this.dtpDate);
            this.pAfl.Controls.Add(this.lblDateOfAssessment);
            this.pAfl.Controls.Add(this.txtRating);
            this.pAfl.Controls.Add(this.txtRestricted);
            this.pAfl.Controls.Add(this.txtBoundary);
            this.pAfl.Controls.Add(this.lblEquipmentID);
            this.pAfl.Controls.Add(this.txtLimited);
            this.pAfl.Controls.Add(this.txtCategory);
            this.pAfl.Controls.Add(this.lblResAppBoundary);
            this.pAfl.Controls.Add(this.lblFlashProtBoundary);
            this.pAfl.Controls.Add(this.lblIncidentEnergy);
            this.pAfl.Controls.Add(this.lblFlashHazCat);
            this.pAfl.Controls.Add(this.lblLimAppBoundary);
            this.pAfl.Controls.Add(this.txtVac);
            this.pAfl.Controls.Add(this.txtEquipmentid);
            this.pAfl.Controls.Add(this.lsTop);
            this.pAfl.Controls.Add(this.lsMiddle);
            this.pAfl.Controls.Add(this.lsBottom);
            this.pAfl.Controls.Add(this.pHeader);
            this.pAfl.Controls.Add(this.lblVacShock);
            this.pAfl.Controls.Add(this.txtCondition);
            this.pAfl.Controls.Add(this.lblShockProtection);
            this.pAfl.Controls.Add(this.lblPPEChecks);
            this.pAfl.Controls.Add(this.cmbVacShock);
            this.pAfl.Controls.Add(this.lblFlashProtection);
            this.pAfl.Controls.Add(this.lblHeading);
            this.pAfl.Controls.Add(this.txtWorkingDistance);
            this.pAfl.Controls.Add(this.lblIncidentEnergyUnit);
            this.pAfl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pAfl.Location = new System.Drawing.Point(12, 37);
            this.pAfl.Margin = new System.Windows.Forms.Padding(0);
            this.pAfl.Name = "pAfl";
            this.pAfl.Size = new System.Drawing.Size(600, 400);
            this.pAfl.TabIndex = 0;
            // 
            // listViewPPE
            // 
            this.listViewPPE.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listViewPPE.Alignment = System.Windows.Forms.ListViewAlignment.Default;
            this.listViewPPE.AutoArrange = false;
            this.listViewPPE.CheckBoxes = true;
            this.listViewPPE.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.LvRequiredColumn});
            this.listViewPPE.ForeColor = System.Drawing.SystemColors.MenuText;
            listViewGroup1.Header = "Category 1";
            listViewGroup1.Name = "listViewGroupCategory1";
            listViewGroup2.Header = "Category 2";
            listViewGroup2.Name = "listViewGroupCategory2";
            listViewGroup3.Header = "Category 3";
            listViewGroup3.Name = "listViewGroupCategory3";
            listViewGroup4.Header = "Category 4";
            listViewGroup4.Name = "listViewGroupCategory4";
            listViewGroup5.Header = "Others";
            listViewGroup5.Name = "listViewGroupOther";
            this.listViewPPE.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2,
            listViewGroup3,
            listViewGroup4,
            listViewGroup5});
            this.listViewPPE.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            listViewItem1.Group = listViewGroup1;
            listViewItem1.StateImageIndex = 0;
            listViewItem2.Group = listViewGroup5;
            listViewItem2.StateImageIndex = 0;
            this.listViewPPE.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2});
            this.listViewPPE.Location = new System.Drawing.Point(302, 206);
            this.listViewPPE.MultiSelect = false;
            this.listViewPPE.Name = "listViewPPE";
            this.listViewPPE.Size = new System.Drawing.Size(288, 154);
            this.listViewPPE.TabIndex = 187;
            this.listViewPPE.UseCompatibleStateImageBehavior = false;
            this.listViewPPE.View = System.Windows.Forms.View.Details;
            this.listViewPPE.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewPPE_ItemCheck);
            this.listViewPPE.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewPPE_ItemChecked);
            this.listViewPPE.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewPPE_ItemSelectionChanged);
            this.listViewPPE.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewPPE_MouseMove);
            // 
            // LvRequiredColumn
            // 
            this.LvRequiredColumn.Text = "I want to be invisible";
            this.LvRequiredColumn.Width = 273;
            // 
            // lblPPECategory
            // 
            this.lblPPECategory.AutoSize = true;
            this.lblPPECategory.Location = new System.Drawing.Point(558, 182);
            this.lblPPECategory.Name = "lblPPECategory";
            this.lblPPECategory.Size = new System.Drawing.Size(13, 13);
            this.lblPPECategory.TabIndex = 197;
            this.lblPPECategory.Text = "1";
            this.lblPPECategory.Visible = false;
            // 
            // cmbPPECategory
            // 
            this.cmbPPECategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPPECategory.FormattingEnabled = true;
            this.cmbPPECategory.Location = new System.Drawing.Point(550, 179);
            this.cmbPPECategory.Name = "cmbPPECategory";
            this.cmbPPECategory.Size = new System.Drawing.Size(37, 21);
            this.cmbPPECategory.TabIndex = 196;
            this.cmbPPECategory.Visible = false;
            this.cmbPPECategory.SelectedIndexChanged += new System.EventHandler(this.cbPPECategory_SelectedIndexChanged);
            // 
            // lblTop
            // 
            this.lblTop.BackColor = System.Drawing.Color.Black;
            this.lblTop.Location = new System.Drawing.Point(0, 0);
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new System.Drawing.Size(600, 4);
            this.lblTop.TabIndex = 194;
            // 
            // lblBottom
            // 
            this.lblBottom.BackColor = System.Drawing.Color.Black;
            this.lblBottom.Location = new System.Drawing.Point(-1, 395);
            this.lblBottom.Name = "lblBottom";
            this.lblBottom.Size = new System.Drawing.Size(600, 4);
            this.lblBottom.TabIndex = 195;
            // 
            // lblLeft
            // 
            this.lblLeft.BackColor = System.Drawing.Color.Black;
            this.lblLeft.Location = new System.Drawing.Point(0, 0);
            this.lblLeft.Name = "lblLeft";
            this.lblLeft.Size = new System.Drawing.Size(4, 400);
            this.lblLeft.TabIndex = 193;
            // 
            // pbSymbol
            // 
            this.pbSymbol.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(0)))), ((int)(((byte)(51)))));
            this.pbSymbol.Location = new System.Drawing.Point(25, 14);
            this.pbSymbol.Margin = new System.Windows.Forms.Padding(0);
            this.pbSymbol.Name = "pbSymbol";
            this.pbSymbol.Size = new System.Drawing.Size(81, 70);
            this.pbSymbol.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbSymbol.TabIndex = 182;
            this.pbSymbol.TabStop = false;
            // 
            // lblRight
            // 
            this.lblRight.BackColor = System.Drawing.Color.Black;
            this.lblRight.Location = new System.Drawing.Point(594, -2);
            this.lblRight.Name = "lblRight";
            this.lblRight.Size = new System.Drawing.Size(4, 400);
            this.lblRight.TabIndex = 192;
            // 
            // dtpDate
            // 
            this.dtpDate.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDate.Location = new System.Drawing.Point(506, 371);
            this.dtpDate.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(84, 22);
            this.dtpDate.TabIndex = 191;
            // 
            // lblDateOfAssessment
            // 
            this.lblDateOfAssessment.AutoSize = true;
            this.lblDateOfAssessment.BackColor = System.Drawing.Color.Transparent;
            this.lblDateOfAssessment.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblDateOfAssessment.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDateOfAssessment.ForeColor = System.Drawing.Color.Black;
            this.lblDateOfAssessment.Location = new System.Drawing.Point(290, 373);
            this.lblDateOfAssessment.Margin = new System.Windows.Forms.Padding(0);
            this.lblDateOfAssessment.MaximumSize = new System.Drawing.Size(350, 50);
            this.lblDateOfAssessment.Name = "lblDateOfAssessment";
            this.lblDateOfAssessment.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblDateOfAssessment.Size = new System.Drawing.Size(223, 16);
            this.lblDateOfAssessment.TabIndex = 190;
            this.lblDateOfAssessment.Text = "Date of Arc Flash Risk Assessment";
            this.lblDateOfAssessment.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lsTop
            // 
            this.lsTop.BackColor = System.Drawing.Color.Black;
            this.lsTop.Location = new System.Drawing.Point(0, 170);
            this.lsTop.Name = "lsTop";
            this.lsTop.Size = new System.Drawing.Size(600, 4);
            this.lsTop.TabIndex = 183;
            // 
            // lsMiddle
            // 
            this.lsMiddle.BackColor = System.Drawing.Color.Black;
            this.lsMiddle.Location = new System.Drawing.Point(298, 172);
            this.lsMiddle.Name = "lsMiddle";
            this.lsMiddle.Size = new System.Drawing.Size(4, 193);
            this.lsMiddle.TabIndex = 184;
            // 
            // lsBottom
            // 
            this.lsBottom.BackColor = System.Drawing.Color.Black;
            this.lsBottom.Location = new System.Drawing.Point(0, 365);
            this.lsBottom.Name = "lsBottom";
            this.lsBottom.Size = new System.Drawing.Size(600, 4);
            this.lsBottom.TabIndex = 185;
            // 
            // pHeader
            // 
            this.pHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(0)))), ((int)(((byte)(51)))));
            this.pHeader.Controls.Add(this.lblDanger);
            this.pHeader.Location = new System.Drawing.Point(0, 0);
            this.pHeader.Name = "pHeader";
            this.pHeader.Size = new System.Drawing.Size(600, 99);
            this.pHeader.TabIndex = 184;
            // 
            // lblDanger
            // 
            this.lblDanger.AutoSize = true;
            this.lblDanger.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(0)))), ((int)(((byte)(51)))));
            this.lblDanger.Font = new System.Drawing.Font("Arial", 62.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDanger.ForeColor = System.Drawing.Color.White;
            this.lblDanger.Location = new System.Drawing.Point(109, 3);
            this.lblDanger.Name = "lblDanger";
            this.lblDanger.Size = new System.Drawing.Size(397, 96);
            this.lblDanger.TabIndex = 181;
            this.lblDanger.Text = "DANGER";
            this.lblDanger.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbVacShock
            // 
            this.cmbVacShock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVacShock.FormattingEnabled = true;
            this.cmbVacShock.Location = new System.Drawing.Point(52, 268);
            this.cmbVacShock.Name = "cmbVacShock";
            this.cmbVacShock.Size = new System.Drawing.Size(243, 21);
            this.cmbVacShock.TabIndex = 5;
            this.cmbVacShock.Visible = false;
            // 
            // txtWorkingDistance
            // 
            this.txtWorkingDistance.BackColor = System.Drawing.Color.White;
            this.txtWorkingDistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtWorkingDistance.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtWorkingDistance.Enabled = false;
            this.txtWorkingDistance.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtWorkingDistance.ForeColor = System.Drawing.Color.Black;
            this.txtWorkingDistance.Location = new System.Drawing.Point(228, 228);
            this.txtWorkingDistance.Margin = new System.Windows.Forms.Padding(0);
            this.txtWorkingDistance.MaxLength = 12;
            this.txtWorkingDistance.Multiline = true;
            this.txtWorkingDistance.Name = "txtWorkingDistance";
            this.txtWorkingDistance.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtWorkingDistance.Size = new System.Drawing.Size(68, 18);
            this.txtWorkingDistance.TabIndex = 2;
            this.txtWorkingDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblIncidentEnergyUnit
            // 
            this.lblIncidentEnergyUnit.BackColor = System.Drawing.Color.Transparent;
            this.lblIncidentEnergyUnit.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblIncidentEnergyUnit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIncidentEnergyUnit.ForeColor = System.Drawing.Color.Black;
            this.lblIncidentEnergyUnit.Location = new System.Drawing.Point(172, 210);
            this.lblIncidentEnergyUnit.MaximumSize = new System.Drawing.Size(230, 0);
            this.lblIncidentEnergyUnit.Name = "lblIncidentEnergyUnit";
            this.lblIncidentEnergyUnit.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblIncidentEnergyUnit.Size = new System.Drawing.Size(60, 16);
            this.lblIncidentEnergyUnit.TabIndex = 189;
            this.lblIncidentEnergyUnit.Text = "(cal/cm²)";
            // 
            // frmAfl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ClientSize = new System.Drawing.Size(779, 448);
            this.Controls.Add(this.pAfl);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmAfl";
            this.ShowIcon = false;
            this.Text = "frmAfl";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAfl_FormClosing);
            this.Load += new System.EventHandler(this.frmAfl_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pAfl.ResumeLayout(false);
            this.pAfl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSymbol)).EndInit();
            this.pHeader.ResumeLayout(false);
            this.pHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Properity Classes
        /// <summary>
        /// ListView used for the PPE list. DisplayCancel and PPERequired are plain public fields
        /// that setMode and listViewPPE_ItemCheck set under Mono. Nothing in this class reads them.
        /// </summary>
        public class MyListView : ListView
        {
            public bool DisplayCancel;
            public bool PPERequired;

            protected override void OnEnabledChanged(EventArgs e)
            {
                base.OnEnabledChanged(e);
                // Text stays black whether the list is enabled or not.
                ForeColor = Color.Black;
            }

            /// <summary>
            /// Only passes the event on to the base class, so the form's ItemCheck handler runs as
            /// usual.
            /// </summary>
            protected override void OnItemCheck(ItemCheckEventArgs ice)
            {
                base.OnItemCheck(ice);
            }
        }
        #endregion

        /// <summary>
        /// One text run and its font, for PrintTextPartsSameRowGrowRtl.
        /// </summary>
        protected class TextPart
        {
            public string String{ get; set; }
            public Font Font{get;set;}
        }
    }
}
