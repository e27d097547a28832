/*
 * Edits a TECIT.TBarCode Barcode and a list of data strings in a dialog that shows a live preview.
 * The control handlers write each setting straight into m_Barcode. Type and data changes call
 * pbBarcode.Invalidate, so the Paint handler runs DrawBarcode on the shared bitmap. Selecting or
 * editing a grid cell copies its text into m_Barcode.Data and calls HumanReadable, which builds
 * the printed text from tbHumanRead and the data according to the text option checkboxes.
 * Assigning Barcode runs the reverse path: it sets the controls from the barcode, and FindData
 * splits its printed text back into free text and data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Configuration;
using TECIT.TBarCode;
using BarcodeType = TECIT.TBarCode.BarcodeType;

namespace oblavia
{
    /// <summary>
    /// Holds both the handlers and the control layout in one class. InitializeComponent builds
    /// every control, so the constructor must call it before it fills any list or selects any item.
    /// </summary>
    public class frmBarcodeConfig : Form
    {
        /// <summary>
        /// Barcode being edited. It is created in the constructor and replaced by the Barcode
        /// setter, and every handler writes its setting into whatever instance is held here at that
        /// moment.
        /// </summary>
        private Barcode m_Barcode;
        /// <summary>
        /// Caret position inside the cell being edited, captured by dgvBarcodeData_CellLeave.
        /// btnControlAdd_Click inserts a control character at this position, clamped to the length
        /// of the current cell text.
        /// </summary>
        private int m_CursorPosition;
        /// <summary>
        /// True means the data is printed after the free text ("text data"); false means it comes
        /// first ("data text"). chkbAfterData sets the opposite of its check state here, and
        /// FindData reads the value to decide whether to look for the data at the start of the
        /// printed text.
        /// </summary>
        private bool m_DataAtEnd = true;

        #region Class Variables

        /// <summary>
        /// Filter for the type list: ReadBarcodeTypes offers only enum names that equal one of
        /// these strings exactly. A name the enum lacks is skipped, and the list follows the enum's
        /// order, not this array's order.
        /// </summary>
        private string[] BarcodeTypes = new string[] { "Code39", "Code128", "Code128SubsetA", "Code128SubsetB", "Code128SubsetC",
                                                       "Pdf417", "QRCode", "DataMatrix" };

        /// <summary>
        /// Display names for the control-character picker. Each one must equal a case label in
        /// btnControlAdd_Click; a name with no matching label inserts the initial space character.
        /// </summary>
        private string[] ControlCharacters = new string[] { "Bell", "Backspace", "Formfeed", "Linefeed", "CarriageReturn", "HorizontalTab",
                                            "VerticalTab", "RecordSeparator", "GroupSeparator", "EndofTrans"};

        #endregion

        #region Properties

        /// <summary>
        /// The setter loads a barcode into the controls, and the order matters. Selecting the type
        /// item runs cbBarcodes_SelectedIndexChanged, which resets the type-specific controls and
        /// rechecks chkbDisplayText for linear types. The later steps then reapply the barcode's
        /// own text settings over those defaults.
        /// </summary>
        public TECIT.TBarCode.Barcode Barcode
        {
            get { return m_Barcode; }
            set
            {
                m_Barcode = value;

                // Finds the list item whose BarcodeType equals the barcode's type. If none
                // matches, the combo keeps its current selection and the type handler does not
                // run.
                foreach (cBarcodeListItem item in cbBarcodes.Items)
                {
                    if (item.BarcodeType == m_Barcode.BarcodeType)
                    {
                        cbBarcodes.SelectedIndex = cbBarcodes.Items.IndexOf(item);
                        break;
                    }
                }

                // FindData sets tbHumanRead, whose TextChanged handler rebuilds the printed text
                // from the free text alone. Checking chkbDisplayBoth afterwards runs HumanReadable
                // again with the data included, so the final text has both parts.
                if (FindData())
                    chkbDisplayBoth.Checked = true;

                // Picks the combo item by the alignment's enum name, so the names must match the
                // "Center", "Left" and "Right" items added in the constructor. A successful pick
                // runs cbAlignment_SelectedIndexChanged, which writes the same alignment back.
                cbAlignment.SelectedItem = m_Barcode.TextAlignment.ToString();
                if (m_Barcode.IsTextAbove)
                    chkbTextPosition.Checked = true;

                // Repeats the Code39 part of the type handler, so the ratio, the check digit and
                // the hidden control-character picker are loaded here whether or not that handler
                // ran.
                if (m_Barcode.BarcodeType == BarcodeType.Code39)
                {
                    Code39Init();

                    cbControlCharacters.Visible = false;
                    btnControlAdd.Visible = false;
                }

                // Only unchecks. The checked state comes from the type handler or the layout
                // default. Unchecking runs chkbDisplayText_CheckedChanged, which disables the text
                // options and sets IsTextVisible to false.
                if (!m_Barcode.IsTextVisible)
                    chkbDisplayText.Checked = false;

            }
        }


        /// <summary>
        /// Returns the first-column values of every row in grid order. Cells whose value is null,
        /// such as the empty entry row at the bottom of the grid, are skipped.
        /// </summary>
        public string[] BarcodeData
        {
            get
            {
                List<string> data = new List<string>();
                for (int i = 0; i < dgvBarcodeData.Rows.Count; i++)
                {
                    if (dgvBarcodeData.Rows[i].Cells[0].Value != null)
                        data.Add((string)dgvBarcodeData.Rows[i].Cells[0].Value);
                }
                return data.ToArray();
            }
            // Appends each string as a new row. Existing rows are kept, so assigning twice lists
            // the data twice.
            set
            {
                foreach (string item in value)
                    dgvBarcodeData.Rows.Add(item);
            }

        }

        /// <summary>
        /// Exposes the placement flag. It is worth setting before Barcode, because the Barcode
        /// setter's FindData reads m_DataAtEnd to decide where to look for the data.
        /// </summary>
        public bool DataAtEnd
        {
            get { return m_DataAtEnd; }
            set { m_DataAtEnd = value; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// m_Barcode is created before InitializeComponent because selecting items below runs
        /// handlers that write into it. cbRatio must also be filled before ReadBarcodeTypes, since
        /// selecting the first type runs ControlHandler or Code39Init, and both set a cbRatio index
        /// that needs those items.
        /// </summary>
        public frmBarcodeConfig()
        {
            m_Barcode = new TECIT.TBarCode.Barcode();

            InitializeComponent();

            // The item order matters: cbAlignment_SelectedIndexChanged maps index 0, 1 and 2 to
            // Center, Left and Right. Selecting index 0 here sets m_Barcode.TextAlignment to
            // Center.
            cbAlignment.Items.Add("Center");
            cbAlignment.Items.Add("Left");
            cbAlignment.Items.Add("Right");
            cbAlignment.SelectedIndex = 0;

            cbRatio.Items.Add("Default");
            cbRatio.Items.Add("2:1");
            cbRatio.Items.Add("2.5:1");
            cbRatio.Items.Add("3:1");


            foreach (string type in ControlCharacters)
                cbControlCharacters.Items.Add(type);

            // Selects the first listed type, which runs the type handler and sets the initial
            // control layout.
            ReadBarcodeTypes();

            // Blank bitmap the size of the preview's client area (470 by 302 with the current
            // layout). DrawBarcode clears and redraws it on every paint.
            pbBarcode.Image = new Bitmap(pbBarcode.ClientRectangle.Size.Width, pbBarcode.ClientRectangle.Size.Height);

        }

        /// <summary>
        /// Nested scan in enum order that keeps a name only when it equals an entry of
        /// BarcodeTypes; each item is built with that name for both arguments. The final
        /// SelectedIndex = 0 needs at least one match, and it runs cbBarcodes_SelectedIndexChanged
        /// for the first type.
        /// </summary>
        private void ReadBarcodeTypes()
        {
            foreach (string name in Enum.GetNames(typeof(BarcodeType)))
                for (int i = 0; i < BarcodeTypes.Length; i++)
                    if (string.Equals(name, BarcodeTypes[i]))
                        cbBarcodes.Items.Add(new cBarcodeListItem(name, name));
            

            cbBarcodes.SelectedIndex = 0;
        }

        /// <summary>
        /// Splits m_Barcode.HumanReadableText into the free text and the data. It works on
        /// space-separated words. For each start word i, the joined suffix from i to the end is
        /// compared with Data or "*Data*". If it matches, words 0..i-1 are the free text and the
        /// method returns true. If not, word i is appended to the rebuilt text. Example: Data
        /// "123", text "Lot 5 123". Suffixes "Lot 5 123" and "5 123" fail, "123" matches, so
        /// tbHumanRead gets "Lot 5".
        /// </summary>
        private bool FindData()
        {
            bool nextline = false;
            bool code39start = false;

            // Runs only when there is printed text and it is not just the data. Otherwise the
            // existing text goes into tbHumanRead unchanged and the method returns false.
            if (!string.IsNullOrEmpty(m_Barcode.HumanReadableText) && !string.Equals(m_Barcode.HumanReadableText, m_Barcode.Data))
            {
                string hrtLine = string.Empty;
                string hrtWord = string.Empty;

                string[] temparray = m_Barcode.HumanReadableText.Split(' ');
                // The text is cleared here and rebuilt word by word below. Whatever has been
                // rebuilt when a match is found becomes the free text.
                m_Barcode.HumanReadableText = string.Empty;

                for (int i = 0; i < temparray.Length; i++)
                {
                    for (int j = i; j < temparray.Length; j++)
                    {
                        if (j + 1 < temparray.Length)
                            hrtLine += temparray[j] + " ";
                        else
                            hrtLine += temparray[j];

                        // When the data is expected first (m_DataAtEnd false), only the pass from
                        // word 0 also compares each growing prefix with "Data " and "*Data* ".
                        // Example: "123 Lot 5" matches at j = 0, i jumps to 1, and the remaining
                        // words "Lot 5" are rebuilt as the free text.
                        if (!m_DataAtEnd && i == 0)
                        {
                            if (string.Equals(hrtLine, m_Barcode.Data + " "))
                            {
                                // Checking the box runs chkbAfterData_CheckedChanged, which calls
                                // HumanReadable and rewrites m_Barcode.HumanReadableText from the
                                // current controls while this loop is rebuilding it.
                                chkbAfterData.Checked = true;
                                hrtLine = string.Empty;
                                // Jumps the outer index past the data. The else branch below then
                                // appends word j + 1, and later passes add one word each. Once
                                // nextline is set, the suffix checks below no longer succeed.
                                i = j + 1;
                                nextline = true;
                                break;
                            }
                            else if (string.Equals(hrtLine, "*" + m_Barcode.Data + "* "))
                            {
                                chkbAfterData.Checked = true;
                                code39start = true;
                                hrtLine = string.Empty;
                                i = j + 1;
                                nextline = true;
                                break;
                            }
                        }
                    }
                    // The data-at-end match. Setting tbHumanRead runs HumanReadable through
                    // TextChanged before the caller checks chkbDisplayBoth.
                    if (string.Equals(hrtLine, m_Barcode.Data) && !nextline)
                    {
                        tbHumanRead.Text = m_Barcode.HumanReadableText;
                        return true;
                    }
                    else if (string.Equals(hrtLine, "*" + m_Barcode.Data + "*") && !nextline)
                    {
                        tbHumanRead.Text = m_Barcode.HumanReadableText;
                        chkbCode39StartStop.Checked = true;
                        return true;
                    }
                    else
                    {
                        // Rebuilds the text with single spaces between words. For "Lot 5 123",
                        // after two passes the text is "Lot 5".
                        if (!string.IsNullOrEmpty(m_Barcode.HumanReadableText))
                            m_Barcode.HumanReadableText += ' ';

                        hrtWord = temparray[i];
                        m_Barcode.HumanReadableText += hrtWord;
                        hrtLine = string.Empty;
                    }
                }
            }

            // Reached when no suffix matched or the data was found at the start. In the second
            // case this is the text that followed the data.
            tbHumanRead.Text = m_Barcode.HumanReadableText;

            if (code39start)
                chkbCode39StartStop.Checked = true;

            // True only when the data was found at the start of the text.
            return nextline;
            
        }


        #endregion

        #region Event Handlers
        private void frmBarcodeConfig_Load(object sender, EventArgs e)
        {
            // Gives the barcode type combo the keyboard focus when the form opens.
            cbBarcodes.Select();
        }


        /// <summary>
        ///  Code39 Initializing
        /// </summary>
        private void Code39Init()
        {
            // Maps the stored ratio back to a combo index. The strings must be the ones
            // cbRatio_SelectedIndexChanged writes; any other ratio shows as Default. When the
            // index changes, that handler writes the matching ratio back, so an unrecognised ratio
            // becomes empty.
            if (string.Equals(m_Barcode.Ratio, "1:2:1:2"))
                cbRatio.SelectedIndex = 1;
            else if (string.Equals(m_Barcode.Ratio, "1:2.5:1:2.5"))
                cbRatio.SelectedIndex = 2;
            else if (string.Equals(m_Barcode.Ratio, "1:3:1:3"))
                cbRatio.SelectedIndex = 3;
            else
                cbRatio.SelectedIndex = 0;

            // The checkbox shows the check digit only for the Code39 method. Its handler writes
            // Code39 or Standard back into the barcode.
            if (m_Barcode.CheckdigitMethod == CheckdigitMethod.Code39)
                chkbCheckDigit.Checked = true;
            else
                chkbCheckDigit.Checked = false;


        }


        /// <summary>
        /// Renders the preview into pbBarcode.Image. It temporarily sets the barcode's bounding
        /// rectangle to a 125 pixel band across the preview (down it, for 90 and 270 degree
        /// rotation), validates the data, then draws either the bitmap or the error message. The
        /// finally block puts the saved rectangle back, so the preview size does not stay on
        /// m_Barcode.
        /// </summary>
        private void DrawBarcode()
        {
            Barcode saveBarcode = m_Barcode;
            Rectangle saveBound = m_Barcode.BoundingRectangle;

            try
            {
                Exception ex = new Exception();

                // Draws into pbBarcode.Image, the bitmap created in the constructor. Callers
                // request a redraw through pbBarcode.Invalidate; the Paint handler, the only
                // caller, shows the new image.
                Graphics grphBarcode = Graphics.FromImage(pbBarcode.Image);
                // Clears the whole bitmap first, so an earlier barcode or error message does not
                // show through.
                grphBarcode.Clear(Color.White);


                // The 125 pixel side runs across the bars: height for 0 and 180 degrees, width for
                // 90 and 270.
                if (m_Barcode.Rotation == TECIT.TBarCode.Rotation.Rotation0 || m_Barcode.Rotation == TECIT.TBarCode.Rotation.Rotation180)
                    m_Barcode.BoundingRectangle = new Rectangle(new Point(0, 0), new Size(pbBarcode.Width, 125));
                else
                    m_Barcode.BoundingRectangle = new Rectangle(new Point(0, 0), new Size(125, pbBarcode.Height));


                // When the data is invalid, ex carries the library's message, which is used for
                // both the label and the drawn text.
                if (m_Barcode.IsDataValid(out ex))
                {
                    if (m_Barcode.Rotation == TECIT.TBarCode.Rotation.Rotation0 || m_Barcode.Rotation == TECIT.TBarCode.Rotation.Rotation180)
                    {
                        // Linear codes start at x = 0 and are centred vertically at Height / 2 -
                        // 62. QR and DataMatrix are also shifted to x = Width / 2 - 75. With the
                        // current 470 by 302 box, y = 89 and the 2D x = 160.
                        if (m_Barcode.BarcodeType != BarcodeType.QRCode && m_Barcode.BarcodeType != BarcodeType.DataMatrix)
                            grphBarcode.DrawImage(m_Barcode.DrawBitmap(pbBarcode.Width, 125), new Point(0, pbBarcode.Height / 2 - 62));
                        else
                            grphBarcode.DrawImage(m_Barcode.DrawBitmap(pbBarcode.Width, 125), new Point(pbBarcode.Width / 2 - 75, pbBarcode.Height / 2 - 62));
                    } 
                    else
                    {
                        // Rotated layout: x = Width / 2 - 62 (173 for a 470 wide box). QR and
                        // DataMatrix also get y = Height / 2 - 75 (76 for a 302 high box).
                        if (m_Barcode.BarcodeType != BarcodeType.QRCode && m_Barcode.BarcodeType != BarcodeType.DataMatrix)
                            grphBarcode.DrawImage(m_Barcode.DrawBitmap(125, pbBarcode.Height), new Point(pbBarcode.Width / 2 - 62, 0));
                        else
                            grphBarcode.DrawImage(m_Barcode.DrawBitmap(125, pbBarcode.Height), new Point(pbBarcode.Width / 2 - 62, pbBarcode.Height / 2 - 75));
                    }
                    lblErrorDisplay.Visible = false;
                }
                else
                {
                    // DisplayErrorText only changes the label for messages it knows. For any other
                    // message the label is still shown, with its previous text.
                    DisplayErrorText(ex.Message);
                    lblErrorDisplay.Visible = true;

                    // The raw message is drawn at y = 150, or x = 150 when rotated. That is past
                    // the 125 pixel band the barcode would use.
                    if (m_Barcode.Rotation == TECIT.TBarCode.Rotation.Rotation0 || m_Barcode.Rotation == TECIT.TBarCode.Rotation.Rotation180)
                        grphBarcode.DrawString(ex.Message, new Font("Arial", 12, FontStyle.Bold), Brushes.Black, new PointF(0, 150));
                    else
                        grphBarcode.DrawString(ex.Message, new Font("Arial", 12, FontStyle.Bold), Brushes.Black, new PointF(150, 0));
                }
            }
            catch (BarcodeException ex)
            {
                // Exceptions thrown while validating or drawing get the same label and on-image
                // message as invalid data.
                DisplayErrorText(ex.Message);
                lblErrorDisplay.Visible = true;

                if (m_Barcode.Rotation == TECIT.TBarCode.Rotation.Rotation0 || m_Barcode.Rotation == TECIT.TBarCode.Rotation.Rotation180)
                    Graphics.FromImage(pbBarcode.Image).DrawString(ex.Message, new Font("Arial", 12, FontStyle.Bold), Brushes.Black, new PointF(0, 150));
                else
                    Graphics.FromImage(pbBarcode.Image).DrawString(ex.Message, new Font("Arial", 12, FontStyle.Bold), Brushes.Black, new PointF(150, 0));
            }
            finally
            {
                // Runs on success, on invalid data and after an exception, so the bounding
                // rectangle is always put back.
                m_Barcode = saveBarcode;
                m_Barcode.BoundingRectangle  = saveBound;
            }
        }


        /// <summary>
        /// Turns the library's message into a friendlier sentence by exact string match. The
        /// default case leaves the label text as it was.
        /// </summary>
        private void DisplayErrorText(string errorText)
        {
            switch (errorText)
            {
                case "Wrong character":
                    lblErrorDisplay.Text = "Invalid character for the selected code entered.";
                    break;
                case "No barcode data":
                    lblErrorDisplay.Text = "No data selected or input for the Barcode. Please enter or select valid data.";
                    break;
                case "Input string too long":
                    lblErrorDisplay.Text = "Entered data too long for the selected code. Either select a new code style or shorten data.";
                    break;
                case "Barcode does not fit into bounding rectangle":
                    lblErrorDisplay.Text = "This should not be hit in the editor and if it is then uh... wut?";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Moves the current cell to the first row, ending any pending edit,
        /// before Form close.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a form shown with ShowDialog and returns OK to the
            // caller, which can then read Barcode and BarcodeData.
            dgvBarcodeData.CurrentCell = dgvBarcodeData.Rows[0].Cells[0]; 
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the dialog with Cancel. Settings already written into m_Barcode are not
            // undone.
            DialogResult = DialogResult.Cancel;
        }

        // These methods are the centerpiece of the Move Up functionality
        private void btnUp_Click(object sender, EventArgs e)
        {
            moveItemsUpDGV();
        }

        /// <summary>
        /// Moves every selected row up one place and keeps the selection on the moved rows. The
        /// grid has a single column, so SelectedCells.Count equals the number of selected rows and
        /// the index array fills exactly.
        /// </summary>
        private void moveItemsUpDGV()
        {
              // First check that we have something selected
                if (dgvBarcodeData.SelectedCells.Count > 0)
                {

                    // Create an array the same size as the number of selected Items in the list
                    // The array will be used to store the current indexes of the selected items
                    int[] selectedIndices = new int[dgvBarcodeData.SelectedCells.Count];

                    // Putting the current index of each selected item into the array
                    // This will allow us to know which of the items in the list to move
                    // NOTE: Because the items could "block" each other (one items move down would be blocked by the 
                    //       presence of another selected item) we have to move them FROM top, TO bottom
                    //       (each blocking item moves first, allowing the next one to move)
                    int cellIndex = 0;
                    // Scanning rows from the top gives ascending indices, which the blocking check
                    // below relies on.
                    for (int cntr = 0; cntr < dgvBarcodeData.Rows.Count; cntr++)
                    {
                      
                        if (dgvBarcodeData.SelectedCells.Contains(dgvBarcodeData.Rows[cntr].Cells[0]))
                        {
                            selectedIndices[cellIndex] = dgvBarcodeData.Rows[cntr].Cells[0].RowIndex;
                            cellIndex += 1;
                        }
                    }

                    // make sure we we don't leave two highlighted after swapping around
                    dgvBarcodeData.ClearSelection();

                    // Move the selected items up one position) for all indexes in the array
                    for (int cntr = 0; cntr < selectedIndices.GetLength(0); cntr++)
                    {
                        // A row blocks the next one only when it could not move itself. Example:
                        // with rows 0 and 1 selected, row 0 stays, and row 1 sees 1 - 1 == 0 and
                        // stays too. With rows 2 and 3 selected, row 2 moves to 1, and row 3
                        // compares 2 with 1 and moves to 2.
                        if (selectedIndices[cntr] == 0) // The first item in the list CANNOT be moved down any further!
                        {
                            // Do Nothing
                        }
                        else
                        {
                            // Check whether we are moving THE FIRST HIGHLIGHTED ITEM
                            // OR whether the item above it is not highlighted
                            // checking highlighted is done by seeing if it's index is One More than the 
                            // currently selected position
                            // if either are not true, then we CAN MOVE THIS ITEM
                            if ( cntr == 0 ||  selectedIndices[cntr] - 1 != selectedIndices[cntr - 1])
                            {
                                // swap the two items - by removing the selected one (i think removing and 
                                // saving its position, is easier than copying unknown items and pasting them back
                                // in for swapped items
                                string reinserttext = Convert.ToString(dgvBarcodeData.Rows[(int)selectedIndices[cntr]].Cells[0].Value);
                                // Removing the row first and then inserting at index - 1 puts it
                                // above its old neighbour. Example: A, B, C with B at 1: removing
                                // gives A, C, and inserting at 0 gives B, A, C.
                                int insertposition = selectedIndices[cntr] - 1;

                                if (dgvBarcodeData.Rows[(int)selectedIndices[cntr]].Cells[0].Value != null)
                                    dgvBarcodeData.Rows.RemoveAt(selectedIndices[cntr]);

                                // Inserts a new row whose first cell holds the saved text.
                                dgvBarcodeData.Rows.Insert(insertposition, reinserttext);

                                // now that we have changed the position of this highlighted 
                                // item we must also record this, so we know the position to 
                                // REDISPLAY the highlight in
                                selectedIndices[cntr] = insertposition;
                            }
                        }
                    }

                    // First deselect whatever is selected (we will want to reselect some items)
                    dgvBarcodeData.ClearSelection();

                    // Now to reselect the items that were reordered
                    // Each item has moved up one
                    // The datagridview will scroll up automatically if an item moves off the screen
                    for (int cntr = 0; cntr < selectedIndices.GetLength(0); cntr++)
                    {
                        // Reselects each tracked index; rows that could not move are reselected in
                        // place.
                        dgvBarcodeData.Rows[selectedIndices[cntr]].Cells[0].Selected = true;
                    }

                }
            
        }

        /// <summary>
        /// Mirror of moveItemsUpDGV. It walks the selected indices from the bottom up, so a lower
        /// selected row moves out of the way before the one above it.
        /// </summary>
        private void moveItemsDownDGV()
        {
                // First check that we have something selected
                if (dgvBarcodeData.SelectedCells.Count > 0)
                {

                    // Create an array the same size as the number of selected Items in the list
                    // The array will be used to store the current indexes of the selected items
                    int[] selectedIndices = new int[dgvBarcodeData.SelectedCells.Count];

                    // Putting the current index of each selected item into the array
                    // This will allow us to know which of the items in the list to move
                    // NOTE: Because the items could "block" each other (one items move down would be blocked by the 
                    //       presence of another selected item) we have to move them FROM top, TO bottom
                    //       (each blocking item moves first, allowing the next one to move)
                    int cellIndex = 0;
                    for (int cntr = 0; cntr < dgvBarcodeData.Rows.Count; cntr++)
                    {
                      
                        if (dgvBarcodeData.SelectedCells.Contains(dgvBarcodeData.Rows[cntr].Cells[0]))
                        {
                            selectedIndices[cellIndex] = dgvBarcodeData.Rows[cntr].Cells[0].RowIndex;
                            cellIndex += 1;
                        }
                    }

                    // make sure we we don't leave two highlighted after swapping around
                    dgvBarcodeData.ClearSelection();

                    // Move the selected items down one position) for all indexes in the array
                    for (int cntr = selectedIndices.GetLength(0) - 1; cntr >= 0; cntr--)
                    {
                        // The limit treats the grid's last row as the empty entry row, so the last
                        // data row, at Count - 2, cannot move. Example: with 3 data rows plus the
                        // entry row, Count is 4, and row 2 stays while row 1 may move to 2.
                        if (selectedIndices[cntr] >= dgvBarcodeData.Rows.Count - 2) // The item near the end of the list CANNOT be moved UP down any further!
                        {
                            // Do Nothing
                        }
                        else
                        {
            
                            // if either are not true, then we CAN MOVE THIS ITEM
                            if ( cntr == selectedIndices.GetLength(0) - 1 ||  selectedIndices[cntr] + 1 != selectedIndices[cntr + 1])
                            {
                                // swap the two items - by removing the selected one (i think removing and 
                                // saving its position, is easier than copying unknown items and pasting them back
                                // in for swapped items
                                string reinserttext = Convert.ToString(dgvBarcodeData.Rows[(int)selectedIndices[cntr]].Cells[0].Value);
                                // After removal, inserting at index + 1 places the row below its
                                // old neighbour. Example: A, B, C with B at 1: removing gives A,
                                // C, and inserting at 2 gives A, C, B.
                                int insertposition = selectedIndices[cntr] + 1;

                                if (dgvBarcodeData.Rows[(int)selectedIndices[cntr]].Cells[0].Value != null)
                                    dgvBarcodeData.Rows.RemoveAt(selectedIndices[cntr]);

                                dgvBarcodeData.Rows.Insert(insertposition, reinserttext);

                                // now that we have changed the position of this highlighted 
                                // item we must also record this, so we know the position to 
                                // REDISPLAY the highlight in
                                selectedIndices[cntr] = insertposition;
                            }
                        }
                    }

                    // First deselect whatever is selected (we will want to reselect some items)
                    dgvBarcodeData.ClearSelection();

                    // Now to reselect the items that were reordered
                    // Each item has moved down one
                    // The datagridview will scroll down automatically if an item moves off the screen
                    for (int cntr = 0; cntr < selectedIndices.GetLength(0); cntr++)
                    {
                        // Reselects the rows at their new indices.
                        dgvBarcodeData.Rows[selectedIndices[cntr]].Cells[0].Selected = true;
                    }

                }
           
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            moveItemsDownDGV();
        }

        private void btnDeleteItem_Click(object sender, EventArgs e)
        {
            deleteSelectedDGVRows();
        }

        /// <summary>
        /// Removes all selected cells or rows in a since column datagridview
        /// </summary>
        private void deleteSelectedDGVRows()
        {
            // Collects the row indices of selected cells in ascending order, then removes from the
            // last one back. That way earlier indices stay valid: with rows 1 and 3 selected, row
            // 3 goes first, while removing row 1 first would shift row 3 to 2. The grid's empty
            // entry row is skipped rather than removed.
            if (dgvBarcodeData.SelectedCells.Count > 0)
            {
                List<int> removeSelectedCells = new List<int>();
                for (int cntr = 0; cntr < dgvBarcodeData.Rows.Count; cntr++)
                {
                    if (dgvBarcodeData.SelectedCells.Contains(dgvBarcodeData.Rows[cntr].Cells[0]))
                    {
                        removeSelectedCells.Add(dgvBarcodeData.Rows[cntr].Cells[0].RowIndex);
                    }
                }

                for (int i = removeSelectedCells.Count - 1; i >= 0; i--)
                {
                    if(dgvBarcodeData.Rows[removeSelectedCells[i]].IsNewRow)
                    {
                        if(i != removeSelectedCells.Count - 1)
                            dgvBarcodeData.Rows[i].Cells.Clear();
                    }
                    else
                        dgvBarcodeData.Rows.RemoveAt(removeSelectedCells[i]);
                }
            }
        }

        /// <summary>
        /// Context menu Paste
        /// </summary>
        private void tsmiPaste_Click(object sender, EventArgs e)
        {
            // Context menu entry for the same paste that Ctrl+V triggers.
            dgvPaste();
        }

        /// <summary>
        /// Pastes text from clipboard to dgv. Handles multiple lines.
        /// </summary>
        private void dgvPaste()
        {
            // Does nothing while the first selected cell is being edited.
            if (dgvBarcodeData.SelectedCells.Count > 0 && !dgvBarcodeData.SelectedCells[0].IsInEditMode)
            {
                string sLine = Clipboard.GetText();
                // Splits on Environment.NewLine and drops empty lines, so clipboard text that ends
                // with a line break gives no blank extra row.
                string[] lines = sLine.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                int index = dgvBarcodeData.SelectedCells[0].RowIndex;

                // Several lines are written downwards from the selected row, overwriting data rows
                // (index + i < Count - 1 leaves out the empty entry row), and the rest are added
                // as new rows. Example: with 2 data rows, pasting 3 lines at row 1 overwrites row
                // 1 and adds two rows.
                if (lines.Length > 1)
                {
                    for (int i = 0; i < lines.GetLength(0); i++)
                    {
                        if (index + i < dgvBarcodeData.Rows.Count - 1)
                        {
                            dgvBarcodeData.Rows[index + i].Cells[0].Value = lines[i];
                        }
                        else
                        {
                            dgvBarcodeData.Rows.Add(lines[i]);
                        }
                    }

                }

                else if (index < dgvBarcodeData.Rows.Count - 1)
                    dgvBarcodeData.Rows[dgvBarcodeData.SelectedCells[0].RowIndex].Cells[0].Value = Clipboard.GetText();

                else
                    dgvBarcodeData.Rows.Add(Clipboard.GetText());
            }
            
        }

        /// <summary>
        /// Form-level shortcuts for the data grid.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {

                case Keys.Delete:

                    // Delete is acted on only when the grid has focus, and is then still passed to
                    // the base handler.
                    if (dgvBarcodeData.Focused)
                        deleteSelectedDGVRows();
                    break;

                // Ctrl+V pastes into the grid and is reported as handled whenever it reaches this
                // method; the code does not check which control has focus.
                case Keys.Control | Keys.V:
                    dgvPaste();
                    return true;

                case Keys.Control | Keys.X:
                    // Cut: copies the selected values in row order, each followed by a line break,
                    // or a single cell's text alone, and then deletes those rows. A single empty
                    // cell is not copied because Clipboard.SetText rejects an empty string. When
                    // the grid is not focused or nothing is selected, the key goes to the base
                    // handler.
                    if (dgvBarcodeData.SelectedCells.Count > 0 && dgvBarcodeData.Focused)
                    {
                        if (dgvBarcodeData.SelectedCells.Count > 1)
                        {
                            string copyText = string.Empty;
                            for (int cntr = 0; cntr < dgvBarcodeData.Rows.Count; cntr++)
                            {
                                if (dgvBarcodeData.SelectedCells.Contains(dgvBarcodeData.Rows[cntr].Cells[0]))
                                    copyText += Convert.ToString(dgvBarcodeData.Rows[cntr].Cells[0].Value) + Environment.NewLine;
                            }

                            Clipboard.SetText(copyText);
                        }
                        else
                        {
                            string cutText = Convert.ToString(dgvBarcodeData.SelectedCells[0].Value);
                            if (cutText.Length > 0)
                                Clipboard.SetText(cutText);
                        }

                        deleteSelectedDGVRows();
                        return true;
                    }
                    break;
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Intercepts only Delete; every other key goes to the base handler unchanged.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                // ProcessCmdKey runs before ProcessDialogKey, so with cells selected and the grid
                // itself focused Delete is consumed here.
                case Keys.Delete:
                    if (dgvBarcodeData.SelectedCells.Count > 0 && dgvBarcodeData.Focused)
                    {
                        deleteSelectedDGVRows();
                        return true;
                    }                          
                    break;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }


        private void tsbMultiLine_Click(object sender, EventArgs e)
        {
           
        }

        private void pbBarcode_Paint(object sender, PaintEventArgs e)
        {
            // The bitmap is redrawn on every paint, so calling Invalidate is enough to refresh the
            // preview. With the image created at the client size, both centring offsets are 0.
            DrawBarcode();
            // The picture box drew its image before this handler renewed it, so the new image is
            // drawn over it here (another Invalidate from this handler would repaint for ever).
            e.Graphics.DrawImage(pbBarcode.Image, (pbBarcode.ClientSize.Width - pbBarcode.Image.Width) / 2,
                (pbBarcode.ClientSize.Height - pbBarcode.Image.Height) / 2);
        }

        /// <summary>
        /// Applies the chosen type to the barcode and rearranges the controls for it. The item's
        /// type is turned into its name and parsed back into the enum.
        /// </summary>
        private void cbBarcodes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbBarcodes.SelectedIndex > -1)
            {
                string barcodeType = ((cBarcodeListItem)cbBarcodes.SelectedItem).BarcodeType.ToString();
                m_Barcode.BarcodeType = (TECIT.TBarCode.BarcodeType)Enum.Parse(typeof(TECIT.TBarCode.BarcodeType), barcodeType);

                // Linear types get printed text switched on and available. QR, DataMatrix and
                // Pdf417 have it switched off and disabled. For linear types this overrides the
                // barcode's own IsTextVisible, which the Barcode setter reapplies afterwards.
                if (barcodeType != "QRCode" && barcodeType != "DataMatrix" && barcodeType != "Pdf417")
                {
                    chkbDisplayText.Checked = true;
                    chkbDisplayText.Enabled = true;
                }
                else
                {
                    chkbDisplayText.Checked = false;
                    chkbDisplayText.Enabled = false;
                }

                // Code39 is the only type with the start/stop option, the ratio list, the check
                // digit and no control-character picker. Code39Init loads the ratio and check
                // digit from the barcode.
                if(string.Equals(barcodeType, "Code39"))
                {
                    chkbCode39StartStop.Enabled = true;
                    lblRatio.Enabled = true;
                    lblRatio.Visible = true;
                    cbRatio.Enabled = true;
                    cbRatio.Visible = true;
                    chkbCheckDigit.Visible = true;


                    cbControlCharacters.Visible = false;
                    btnControlAdd.Visible = false;
                    Code39Init();
                }
                else
                {
                    cbControlCharacters.Visible = true;
                    btnControlAdd.Visible = true;
                }

                // The QR list is rebuilt on every switch. The selected item is picked by the
                // level's enum name, so those names must be Low, Medium, Quartile and High.
                // Picking it runs cbErrorCorrection_SelectedIndexChanged, which stores the level
                // again.
                if(string.Equals(barcodeType, "QRCode"))
                {
                    cbErrorCorrection.Visible = true;
                    cbErrorCorrection.Enabled = true;
                    lblErrorCorrection.Visible = true;
                    cbErrorCorrection.Items.Clear();
                    cbErrorCorrection.Items.Add("Low");
                    cbErrorCorrection.Items.Add("Medium");
                    cbErrorCorrection.Items.Add("Quartile");
                    cbErrorCorrection.Items.Add("High");

                    cbErrorCorrection.SelectedItem = m_Barcode.QRCode.ErrorCorrectionLevel.ToString(); 
                }

                if(string.Equals(barcodeType, "Pdf417"))
                {
                    cbErrorCorrection.Visible = true;
                    cbErrorCorrection.Enabled = true;
                    lblErrorCorrection.Visible = true;
                    lblPdf417Rows.Visible = true;
                    lblPdf417Columns.Visible = true;
                    numPdf417Cols.Visible = true;
                    numPdf417Cols.Enabled = true;
                    numPdf417Rows.Visible = true;
                    numPdf417Rows.Enabled = true;

                    // Values outside the spinner range (columns 2 to 30, rows 3 to 30) show the
                    // minimum. ValueChanged writes back into the barcode only when the spinner's
                    // value actually changes. Example: NumberOfColumns 0 shows 2, but if the
                    // spinner already read 2, the barcode keeps 0.
                    if(m_Barcode.Pdf417.NumberOfColumns < numPdf417Cols.Minimum || m_Barcode.Pdf417.NumberOfColumns > numPdf417Cols.Maximum)
                        numPdf417Cols.Value = numPdf417Cols.Minimum;
                    else
                        numPdf417Cols.Value = Convert.ToDecimal(m_Barcode.Pdf417.NumberOfColumns);

                    if(m_Barcode.Pdf417.NumberOfRows < numPdf417Rows.Minimum || m_Barcode.Pdf417.NumberOfRows > numPdf417Rows.Maximum)
                        numPdf417Rows.Value = numPdf417Rows.Minimum;
                    else
                        numPdf417Rows.Value = Convert.ToDecimal(m_Barcode.Pdf417.NumberOfRows);

                        
                    // Pdf417 levels 0 to 8, listed so that the item index equals the level.
                    cbErrorCorrection.Items.Clear();
                    cbErrorCorrection.Items.Add("0");
                    cbErrorCorrection.Items.Add("1");
                    cbErrorCorrection.Items.Add("2");
                    cbErrorCorrection.Items.Add("3");
                    cbErrorCorrection.Items.Add("4");
                    cbErrorCorrection.Items.Add("5");
                    cbErrorCorrection.Items.Add("6");
                    cbErrorCorrection.Items.Add("7");
                    cbErrorCorrection.Items.Add("8");

                    // A level of -1 shows as 0. Items.Clear left no selection, so choosing index 0
                    // is a change, and its handler stores 0 in place of -1. Any other stored level
                    // is used directly as the index and must lie between 0 and 8.
                    if(m_Barcode.Pdf417.ErrorCorrectionLevel != -1)
                        cbErrorCorrection.SelectedIndex = m_Barcode.Pdf417.ErrorCorrectionLevel;
                    else
                        cbErrorCorrection.SelectedIndex = 0;

                }

                // ControlHandler hides the controls the chosen type does not use. Invalidate then
                // redraws the preview with the new type.
                ControlHandler(barcodeType);
                pbBarcode.Invalidate();
            }
        }

        /// <summary>
        /// Hides and resets the controls that do not belong to the given type. Resetting cbRatio to
        /// Default runs its handler, which clears the ratio, and unchecking the check digit sets
        /// the Standard method. Code39 keeps its own controls; QR keeps error correction; Pdf417
        /// keeps error correction and the row and column spinners. Every other type, including
        /// DataMatrix and the Code128 variants, falls to the default case.
        /// </summary>
        private void ControlHandler(string type)
        {
            switch(type)
            {
                case "Code39":
                    cbErrorCorrection.Visible = false;
                    cbErrorCorrection.Enabled = false;
                    lblErrorCorrection.Visible = false;
                    lblPdf417Rows.Visible = false;
                    lblPdf417Columns.Visible = false;
                    numPdf417Cols.Visible = false;
                    numPdf417Cols.Enabled = false;
                    numPdf417Rows.Visible = false;
                    numPdf417Rows.Enabled = false;

                    return;

                case "QRCode":
                    chkbCode39StartStop.Checked = false;
                    chkbCode39StartStop.Enabled = false;

                    cbRatio.SelectedIndex = 0;
                    lblRatio.Enabled = false;
                    lblRatio.Visible = false;
                    cbRatio.Enabled = false;
                    cbRatio.Visible = false;

                    lblPdf417Rows.Visible = false;
                    lblPdf417Columns.Visible = false;
                    numPdf417Cols.Visible = false;
                    numPdf417Cols.Enabled = false;
                    numPdf417Rows.Visible = false;
                    numPdf417Rows.Enabled = false;

                    chkbCheckDigit.Checked = false;
                    chkbCheckDigit.Visible = false;

                    return;

                case "Pdf417":
                    chkbCode39StartStop.Checked = false;
                    chkbCode39StartStop.Enabled = false;

                    cbRatio.SelectedIndex = 0;
                    lblRatio.Enabled = false;
                    lblRatio.Visible = false;
                    cbRatio.Enabled = false;
                    cbRatio.Visible = false;

                    chkbCheckDigit.Checked = false;
                    chkbCheckDigit.Visible = false;

                    return;

                default:
                    chkbCode39StartStop.Checked = false;
                    chkbCode39StartStop.Enabled = false;

                    cbRatio.SelectedIndex = 0;
                    lblRatio.Enabled = false;
                    lblRatio.Visible = false;
                    cbRatio.Enabled = false;
                    cbRatio.Visible = false;

                    cbErrorCorrection.Visible = false;
                    cbErrorCorrection.Enabled = false;
                    lblErrorCorrection.Visible = false;

                    lblPdf417Rows.Visible = false;
                    lblPdf417Columns.Visible = false;
                    numPdf417Cols.Visible = false;
                    numPdf417Cols.Enabled = false;
                    numPdf417Rows.Visible = false;
                    numPdf417Rows.Enabled = false;

                    chkbCheckDigit.Checked = false;
                    chkbCheckDigit.Visible = false;
                    return;
            }

        }


        /// <summary>
        /// The first selected cell becomes the preview data. Convert.ToString turns a null value
        /// into an empty string.
        /// </summary>
        private void dgvBarcodeData_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvBarcodeData.SelectedCells.Count > 0)
            {
                m_Barcode.Data = Convert.ToString(dgvBarcodeData.SelectedCells[0].Value);
                HumanReadable();
                pbBarcode.Invalidate();
            }
        }



        private void chkbDisplayText_CheckedChanged(object sender, EventArgs e)
        {
            // Text options are available only while printed text is shown.
            if (chkbDisplayText.Checked)
            {
                gbTextOptions.Enabled = true;
                m_Barcode.IsTextVisible = true;
            }
            else
            {
                gbTextOptions.Enabled = false;
                m_Barcode.IsTextVisible = false;
            }

        }

        private void chkbTextPosition_CheckedChanged(object sender, EventArgs e)
        {
            if (chkbTextPosition.Checked)
                m_Barcode.IsTextAbove = true;
            else
                m_Barcode.IsTextAbove = false;
        }

        private void cbAlignment_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 occurs while the combo has no selection and is ignored. The cases follow
            // the item order set in the constructor.
            if (cbAlignment.SelectedIndex != -1)
            {
                switch (cbAlignment.SelectedIndex)
                {
                    case 0: m_Barcode.TextAlignment = TECIT.TBarCode.Alignment.Center;
                        break;
                    case 1: m_Barcode.TextAlignment = TECIT.TBarCode.Alignment.Left;
                        break;
                    case 2: m_Barcode.TextAlignment = TECIT.TBarCode.Alignment.Right;
                        break;
                }
            }
        }

        /// <summary>
        /// Hides the preview while the font dialog is open. Sizes are limited to 6 to 800 points,
        /// and the chosen font is applied only when the dialog returns OK.
        /// </summary>
        private void btnFontOptions_Click(object sender, EventArgs e)
        {
            pbBarcode.Visible = false;
            FontDialog fd = new FontDialog();
            fd.MinSize = 6;
            fd.ScriptsOnly = false;
            fd.MaxSize = 800;

            fd.Font = m_Barcode.Font;

            try
            {
                if (fd.ShowDialog() == DialogResult.OK)
                    m_Barcode.Font = fd.Font;


            }
            catch (Exception ex)
            {
                throw ex;
            }
            pbBarcode.Visible = true;
            fd.Dispose();
        }

        private void tbHumanRead_TextChanged(object sender, EventArgs e)
        {
            // Any edit to the free text rebuilds the printed text at once.
            HumanReadable();

        }

        private void chkbDisplayBoth_CheckedChanged(object sender, EventArgs e)
        {
            // Choosing whether the text comes after the data makes sense only while data and text
            // are both shown.
            if (chkbDisplayBoth.Checked)
                chkbAfterData.Enabled = true;
            else
                chkbAfterData.Enabled = false;

            HumanReadable();
        }

        private void chkbCode39StartStop_CheckedChanged(object sender, EventArgs e)
        {
            HumanReadable();
        }

        /// <summary>
        /// Builds the printed text from the free text, the data and three checkboxes. With data
        /// "123" and text "Lot": start/stop and both gives "Lot *123*" or, after data, "*123* Lot";
        /// both alone gives "Lot 123" or "123 Lot"; start/stop with empty text gives "*123*".
        /// Otherwise the text is used alone. FindData recognises exactly these forms when a barcode
        /// is loaded.
        /// </summary>
        private void HumanReadable()
        {
            if (chkbCode39StartStop.Checked && chkbDisplayBoth.Checked && !string.IsNullOrEmpty(tbHumanRead.Text))
            {
                if (!chkbAfterData.Checked)
                    m_Barcode.HumanReadableText = tbHumanRead.Text + " *" + m_Barcode.Data + "*";
                else
                    m_Barcode.HumanReadableText = "*" + m_Barcode.Data + "* " + tbHumanRead.Text;
            }
            else if (chkbDisplayBoth.Checked && !string.IsNullOrEmpty(tbHumanRead.Text))
            {
                if (!chkbAfterData.Checked)
                    m_Barcode.HumanReadableText = tbHumanRead.Text + " " + m_Barcode.Data;
                else
                    m_Barcode.HumanReadableText = m_Barcode.Data + " " + tbHumanRead.Text;
            }
            else if (chkbCode39StartStop.Checked && string.IsNullOrEmpty(tbHumanRead.Text))
                m_Barcode.HumanReadableText = "*" + m_Barcode.Data + "*";
            else
                m_Barcode.HumanReadableText = tbHumanRead.Text;
        }

        /// <summary>
        /// Adds the chosen control character to the grid data. With one cell selected, it is
        /// inserted at the caret position captured by CellLeave. With several cells, it is appended
        /// to each one.
        /// </summary>
        private void btnControlAdd_Click(object sender, EventArgs e)
        {
            if (cbControlCharacters.SelectedIndex != -1)
            {
                string addText = null;
                char  ch = ' ';
                string type = cbControlCharacters.SelectedItem as string;

                switch(type)
                {
                    case "Bell" : ch = '\a';
                        break;

                    case "Backspace" : ch = '\b';
                        break;

                    case "Formfeed" : ch = '\f';
                        break;

                    case "Linefeed" : ch = '\n';
                        break;

                    case "CarriageReturn" : ch = '\r';
                        break;

                    case "HorizontalTab" : ch = '\t';
                        break;

                    case "VerticalTab" : ch = '\v';
                        break;

                    case "RecordSeparator" : ch = (char)0x1E;
                        break;

                    case "GroupSeparator" : ch = (char)0x1D;
                        break;

                    case "EndofTrans" : ch = (char)0x04;
                        break;

                }
                // Replacing blocking DataGridView value setting 
                // if a single cell is selected for cursor placement.
                if (dgvBarcodeData.SelectedCells.Count == 1)
                {
                    addText = string.Empty;
                    addText += ch;

                    string cellText = Convert.ToString(dgvBarcodeData.CurrentCell.Value);
                    int insertPosition = Math.Min(m_CursorPosition, cellText.Length);

                    dgvBarcodeData.CurrentCell.Value = cellText.Insert(insertPosition, addText);
                    m_Barcode.Data = dgvBarcodeData.CurrentCell.Value.ToString();

                    dgvBarcodeData.BeginEdit(false);
                    ((TextBox)dgvBarcodeData.EditingControl).SelectionStart = insertPosition;
                    return;
                }                

                // Several cells: the character is appended to each selected value, and also once
                // to the preview data.
                foreach(DataGridViewCell cell in dgvBarcodeData.SelectedCells)
                {
                    addText = Convert.ToString(cell.Value);
                    addText += ch;
                    cell.Value = addText;
                }

                m_Barcode.Data += ch;
            }
        }

        /// <summary>
        /// Maps the displayed ratio to the ratio string, and these strings are the ones Code39Init
        /// recognises. Default, and any unlisted item, leaves the ratio empty.
        /// </summary>
        private void cbRatio_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_Barcode.Ratio = "";

            switch (cbRatio.SelectedItem.ToString())
            {
                case "2:1" : m_Barcode.Ratio = "1:2:1:2";
                    break;

                case "2.5:1" : m_Barcode.Ratio = "1:2.5:1:2.5";
                    break;

                case "3:1" : m_Barcode.Ratio = "1:3:1:3";
                    break;

                case "Default" : m_Barcode.Ratio = "";
                    break;
            }
        }

        /// <summary>
        /// The same combo holds QR levels or Pdf417 levels, depending on the current type. Index -1
        /// occurs right after the list is cleared and is ignored.
        /// </summary>
        private void cbErrorCorrection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbErrorCorrection.SelectedIndex != -1)
            {
                if (m_Barcode.BarcodeType == BarcodeType.QRCode)
                {
                    switch (cbErrorCorrection.SelectedItem.ToString())
                    {
                        case "High":
                            m_Barcode.QRCode.ErrorCorrectionLevel = TECIT.TBarCode.QRCodeErrorCorrectionLevel.High;
                            break;

                        case "Quartile":
                            m_Barcode.QRCode.ErrorCorrectionLevel = TECIT.TBarCode.QRCodeErrorCorrectionLevel.Quartile;
                            break;

                        case "Medium":
                            m_Barcode.QRCode.ErrorCorrectionLevel = TECIT.TBarCode.QRCodeErrorCorrectionLevel.Medium;
                            break;

                        case "Low":
                            m_Barcode.QRCode.ErrorCorrectionLevel = TECIT.TBarCode.QRCodeErrorCorrectionLevel.Low;
                            break;
                    }
                }
                else if(m_Barcode.BarcodeType == BarcodeType.Pdf417)
                {
                    switch(cbErrorCorrection.SelectedItem.ToString())
                    {
                        case "0": m_Barcode.Pdf417.ErrorCorrectionLevel = 0;
                            break;

                        case "1": m_Barcode.Pdf417.ErrorCorrectionLevel = 1;
                            break;

                        case "2": m_Barcode.Pdf417.ErrorCorrectionLevel = 2;
                            break;

                        case "3": m_Barcode.Pdf417.ErrorCorrectionLevel = 3;
                            break;

                        case "4": m_Barcode.Pdf417.ErrorCorrectionLevel = 4;
                            break;

                        case "5": m_Barcode.Pdf417.ErrorCorrectionLevel = 5;
                            break;

                        case "6": m_Barcode.Pdf417.ErrorCorrectionLevel = 6;
                            break;

                        case "7": m_Barcode.Pdf417.ErrorCorrectionLevel = 7;
                            break;

                        case "8": m_Barcode.Pdf417.ErrorCorrectionLevel = 8;
                            break;
                    }
                }

            }
        }

        private void numPdf417Cols_ValueChanged(object sender, EventArgs e)
        {
            // The spinner ranges set in the layout (2 to 30 columns, 3 to 30 rows) bound the
            // value, so the cast to int is exact.
            m_Barcode.Pdf417.NumberOfColumns = (int)numPdf417Cols.Value;
        }

        private void numPdf417Rows_ValueChanged(object sender, EventArgs e)
        {
            m_Barcode.Pdf417.NumberOfRows = (int)numPdf417Rows.Value;
        }

        private void chkbCheckDigit_CheckedChanged(object sender, EventArgs e)
        {
            // Checked uses the Code39 method; unchecked goes back to Standard.
            if (chkbCheckDigit.Checked)
                m_Barcode.CheckdigitMethod = TECIT.TBarCode.CheckdigitMethod.Code39;
            else
                m_Barcode.CheckdigitMethod = TECIT.TBarCode.CheckdigitMethod.Standard;

        }

        private void chkbAfterData_CheckedChanged(object sender, EventArgs e)
        {
            // Checking means the data comes first, so the flag is the inverse of the box.
            if (chkbAfterData.Checked)
                m_DataAtEnd = false;
            else
                m_DataAtEnd = true;

            HumanReadable();
        }

        /// <summary>
        /// Barcode drawing if user is editing datagridview
        /// </summary>
        private void dgvBarcodeData_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // After an edit is committed, the current cell's new value becomes the preview data,
            // and the printed text and image are refreshed.
            if (dgvBarcodeData.SelectedCells.Count > 0)
            {
                m_Barcode.Data = Convert.ToString(dgvBarcodeData.CurrentCell.Value);
                HumanReadable();
                pbBarcode.Invalidate();
            }
        }

 
        /// <summary>
        ///  Captures the cursor position for when the user is inserting
        ///  a new string inside already placed one.
        /// </summary>
        private void dgvBarcodeData_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            // The editing control exists only while the cell is being edited. Its caret position
            // is kept for btnControlAdd_Click.
            if(dgvBarcodeData.EditingControl != null)
                m_CursorPosition = ((TextBox)dgvBarcodeData.EditingControl).SelectionStart;
        }
        #endregion

        #region Designer

        /// <summary>
        /// Container that owns the components created with it, such as contextMenuEdit; Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PictureBox pbBarcode;
        private Label lblMinLength;
        private Label lblCharSet;
        private Label lblMaxLength;
        private Label lblSampleData;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbtnUp;
        private ToolStripButton tsbtnDown;
        private ToolStripButton btnDeleteItem;
        private ContextMenuStrip contextMenuEdit;
        private ToolStripMenuItem tsmiPaste;
        private DataGridView dgvBarcodeData;
        private DataGridViewTextBoxColumn dgvtextboxcolumnBarcodeData;
        private ToolStripButton tsbMultiLine;
        private SplitContainer splitContainer1;
        private ComboBox cbBarcodes;
        private GroupBox gbTextOptions;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private Label lblBarcodeType;
        private CheckBox chkbDisplayText;
        private ComboBox cbAlignment;
        private Label lblAlign;
        private CheckBox chkbTextPosition;
        private Button btnFontOptions;
        private TextBox tbHumanRead;
        private Label lblHumanRead;
        private CheckBox chkbDisplayBoth;
        private CheckBox chkbCode39StartStop;
        private SplitContainer splitContainer2;
        private Button btnFinish;
        private Button btnCancel;
        private ComboBox cbControlCharacters;
        private Button btnControlAdd;
        private ComboBox cbRatio;
        private Label lblRatio;
        private Label lblErrorCorrection;
        private ComboBox cbErrorCorrection;
        private Label lblPdf417Columns;
        private NumericUpDown numPdf417Rows;
        private NumericUpDown numPdf417Cols;
        private Label lblPdf417Rows;
        private Label lblErrorDisplay;
        private CheckBox chkbCheckDigit;
        private CheckBox chkbAfterData;

        /// <summary>
        /// Disposes the owned components before the base form releases the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control. Starting values are set before the event handlers are
        /// attached, so values such as chkbDisplayText.Checked = true and the spinner Values do not
        /// run their handlers here. The preview is a 470 by 302 box that centres its image, and the
        /// data grid has one text column with cell selection. Several text controls start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBarcodeConfig));
            this.lblSampleData = new Label();
            this.lblCharSet = new Label();
            this.lblMaxLength = new Label();
            this.lblMinLength = new Label();
            this.pbBarcode = new PictureBox();
            this.contextMenuEdit = new ContextMenuStrip(this.components);
            this.tsmiPaste = new ToolStripMenuItem();
            this.dgvBarcodeData = new DataGridView();
            this.dgvtextboxcolumnBarcodeData = new DataGridViewTextBoxColumn();
            this.toolStrip1 = new ToolStrip();
            this.tsbtnUp = new ToolStripButton();
            this.tsbtnDown = new ToolStripButton();
            this.btnDeleteItem = new ToolStripButton();
            this.tsbMultiLine = new ToolStripButton();
            this.splitContainer1 = new SplitContainer();
            this.chkbCheckDigit = new CheckBox();
            this.lblPdf417Rows = new Label();
            this.lblPdf417Columns = new Label();
            this.numPdf417Rows = new NumericUpDown();
            this.numPdf417Cols = new NumericUpDown();
            this.lblErrorCorrection = new Label();
            this.cbErrorCorrection = new ComboBox();
            this.cbRatio = new ComboBox();
            this.lblRatio = new Label();
            this.gbTextOptions = new GroupBox();
            this.chkbAfterData = new CheckBox();
            this.chkbCode39StartStop = new CheckBox();
            this.chkbDisplayBoth = new CheckBox();
            this.lblHumanRead = new Label();
            this.tbHumanRead = new TextBox();
            this.btnFontOptions = new Button();
            this.chkbTextPosition = new CheckBox();
            this.cbAlignment = new ComboBox();
            this.lblAlign = new Label();
            this.chkbDisplayText = new CheckBox();
            this.lblBarcodeType = new Label();
            this.cbBarcodes = new ComboBox();
            this.splitContainer2 = new SplitContainer();
            this.btnControlAdd = new Button();
            this.cbControlCharacters = new ComboBox();
            this.btnFinish = new Button();
            this.btnCancel = new Button();
            this.lblErrorDisplay = new Label();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.pbBarcode)).BeginInit();
            this.contextMenuEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBarcodeData)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPdf417Rows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPdf417Cols)).BeginInit();
            this.gbTextOptions.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSampleData
            // 
            this.lblSampleData.AutoSize = true;
            this.lblSampleData.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblSampleData.Location = new Point(1069, 83);
            this.lblSampleData.Name = "lblSampleData";
            this.lblSampleData.Size = new Size(0, 13);
            this.lblSampleData.TabIndex = 13;
            // 
            // lblCharSet
            // 
            this.lblCharSet.AutoSize = true;
            this.lblCharSet.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblCharSet.Location = new Point(1069, 70);
            this.lblCharSet.Name = "lblCharSet";
            this.lblCharSet.Size = new Size(0, 13);
            this.lblCharSet.TabIndex = 9;
            // 
            // lblMaxLength
            // 
            this.lblMaxLength.AutoSize = true;
            this.lblMaxLength.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblMaxLength.Location = new Point(1069, 57);
            this.lblMaxLength.Name = "lblMaxLength";
            this.lblMaxLength.Size = new Size(0, 13);
            this.lblMaxLength.TabIndex = 7;
            // 
            // lblMinLength
            // 
            this.lblMinLength.AutoSize = true;
            this.lblMinLength.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblMinLength.Location = new Point(1069, 44);
            this.lblMinLength.Name = "lblMinLength";
            this.lblMinLength.Size = new Size(0, 13);
            this.lblMinLength.TabIndex = 5;
            // 
            // pbBarcode
            // 
            this.pbBarcode.BackColor = SystemColors.Control;
            this.pbBarcode.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.pbBarcode.Location = new Point(3, 3);
            this.pbBarcode.Name = "pbBarcode";
            this.pbBarcode.Size = new Size(470, 302);
            this.pbBarcode.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pbBarcode.TabIndex = 3;
            this.pbBarcode.TabStop = false;
            this.pbBarcode.Paint += new PaintEventHandler(this.pbBarcode_Paint);
            // 
            // contextMenuEdit
            // 
            this.contextMenuEdit.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.contextMenuEdit.Items.AddRange(new ToolStripItem[] { this.tsmiPaste });
            this.contextMenuEdit.Name = "contextMenuStrip1";
            this.contextMenuEdit.Size = new Size(143, 26);
            // 
            // tsmiPaste
            // 
            this.tsmiPaste.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tsmiPaste.Name = "tsmiPaste";
            this.tsmiPaste.ShortcutKeyDisplayString = "Ctrl + V";
            this.tsmiPaste.Size = new Size(142, 22);
            this.tsmiPaste.Text = "Paste";
            this.tsmiPaste.Click += new EventHandler(this.tsmiPaste_Click);
            // 
            // dgvBarcodeData
            // 
            this.dgvBarcodeData.AllowUserToOrderColumns = true;
            this.dgvBarcodeData.AllowUserToResizeColumns = false;
            this.dgvBarcodeData.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvBarcodeData.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeaderStyle.BackColor = SystemColors.Control;
            columnHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            columnHeaderStyle.ForeColor = SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dgvBarcodeData.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.dgvBarcodeData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBarcodeData.Columns.AddRange(new DataGridViewColumn[] { this.dgvtextboxcolumnBarcodeData });
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.dgvBarcodeData.DefaultCellStyle = defaultCellStyle;
            this.dgvBarcodeData.EnableHeadersVisualStyles = false;
            this.dgvBarcodeData.Location = new Point(3, 3);
            this.dgvBarcodeData.Name = "dgvBarcodeData";
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = SystemColors.Control;
            rowHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rowHeaderStyle.ForeColor = SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dgvBarcodeData.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dgvBarcodeData.RowHeadersVisible = false;
            this.dgvBarcodeData.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dgvBarcodeData.Size = new Size(239, 436);
            this.dgvBarcodeData.TabIndex = 15;
            this.dgvBarcodeData.CellEndEdit += new DataGridViewCellEventHandler(this.dgvBarcodeData_CellEndEdit);
            this.dgvBarcodeData.CellLeave += new DataGridViewCellEventHandler(this.dgvBarcodeData_CellLeave);
            this.dgvBarcodeData.SelectionChanged += new EventHandler(this.dgvBarcodeData_SelectionChanged);
            // 
            // dgvtextboxcolumnBarcodeData
            // 
            this.dgvtextboxcolumnBarcodeData.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dgvtextboxcolumnBarcodeData.HeaderText = "Barcode Data";
            this.dgvtextboxcolumnBarcodeData.MinimumWidth = 500;
            this.dgvtextboxcolumnBarcodeData.Name = "dgvtextboxcolumnBarcodeData";
            this.dgvtextboxcolumnBarcodeData.Width = 500;
            // 
            // toolStrip1
            // 
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.Dock = DockStyle.None;
            this.toolStrip1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.tsbtnUp, this.tsbtnDown, this.btnDeleteItem, this.tsbMultiLine });
            this.toolStrip1.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new Point(7, 442);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(72, 25);
            this.toolStrip1.TabIndex = 13;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbtnUp
            // 
            this.tsbtnUp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbtnUp.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tsbtnUp.Image = ((Image)(resources.GetObject("tsbtnUp.Image")));
            this.tsbtnUp.ImageTransparentColor = Color.Magenta;
            this.tsbtnUp.Name = "tsbtnUp";
            this.tsbtnUp.Size = new Size(23, 22);
            this.tsbtnUp.Click += new EventHandler(this.btnUp_Click);
            // 
            // tsbtnDown
            // 
            this.tsbtnDown.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbtnDown.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tsbtnDown.Image = ((Image)(resources.GetObject("tsbtnDown.Image")));
            this.tsbtnDown.ImageTransparentColor = Color.Magenta;
            this.tsbtnDown.Name = "tsbtnDown";
            this.tsbtnDown.Size = new Size(23, 22);
            this.tsbtnDown.Text = "toolStripButton2";
            this.tsbtnDown.Click += new EventHandler(this.btnDown_Click);
            // 
            // btnDeleteItem
            // 
            this.btnDeleteItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnDeleteItem.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnDeleteItem.Image = ((Image)(resources.GetObject("btnDeleteItem.Image")));
            this.btnDeleteItem.ImageTransparentColor = Color.Magenta;
            this.btnDeleteItem.Name = "btnDeleteItem";
            this.btnDeleteItem.Size = new Size(23, 22);
            this.btnDeleteItem.Text = "Delete Selected Item";
            this.btnDeleteItem.Click += new EventHandler(this.btnDeleteItem_Click);
            // 
            // tsbMultiLine
            // 
            this.tsbMultiLine.Checked = true;
            this.tsbMultiLine.CheckOnClick = true;
            this.tsbMultiLine.CheckState = CheckState.Checked;
            this.tsbMultiLine.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbMultiLine.Image = ((Image)(resources.GetObject("tsbMultiLine.Image")));
            this.tsbMultiLine.ImageTransparentColor = Color.Magenta;
            this.tsbMultiLine.Name = "tsbMultiLine";
            this.tsbMultiLine.Size = new Size(23, 22);
            this.tsbMultiLine.Text = "Multiline";
            this.tsbMultiLine.Visible = false;
            this.tsbMultiLine.Click += new EventHandler(this.tsbMultiLine_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = BorderStyle.Fixed3D;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AutoScroll = true;
            this.splitContainer1.Panel1.Controls.Add(this.chkbCheckDigit);
            this.splitContainer1.Panel1.Controls.Add(this.lblPdf417Rows);
            this.splitContainer1.Panel1.Controls.Add(this.lblPdf417Columns);
            this.splitContainer1.Panel1.Controls.Add(this.numPdf417Rows);
            this.splitContainer1.Panel1.Controls.Add(this.numPdf417Cols);
            this.splitContainer1.Panel1.Controls.Add(this.lblErrorCorrection);
            this.splitContainer1.Panel1.Controls.Add(this.cbErrorCorrection);
            this.splitContainer1.Panel1.Controls.Add(this.cbRatio);
            this.splitContainer1.Panel1.Controls.Add(this.lblRatio);
            this.splitContainer1.Panel1.Controls.Add(this.gbTextOptions);
            this.splitContainer1.Panel1.Controls.Add(this.chkbDisplayText);
            this.splitContainer1.Panel1.Controls.Add(this.lblBarcodeType);
            this.splitContainer1.Panel1.Controls.Add(this.cbBarcodes);
            this.splitContainer1.Panel1.RightToLeft = RightToLeft.No;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.Controls.Add(this.pbBarcode);
            this.splitContainer1.Panel2.RightToLeft = RightToLeft.No;
            this.splitContainer1.Size = new Size(480, 464);
            this.splitContainer1.SplitterDistance = 148;
            this.splitContainer1.TabIndex = 17;
            // 
            // chkbCheckDigit
            // 
            this.chkbCheckDigit.AutoSize = true;
            this.chkbCheckDigit.Location = new Point(6, 97);
            this.chkbCheckDigit.Name = "chkbCheckDigit";
            this.chkbCheckDigit.Size = new Size(149, 17);
            this.chkbCheckDigit.TabIndex = 31;
            this.chkbCheckDigit.Text = "Add modulo43 check digit";
            this.chkbCheckDigit.UseVisualStyleBackColor = true;
            this.chkbCheckDigit.Visible = false;
            this.chkbCheckDigit.CheckedChanged += new EventHandler(this.chkbCheckDigit_CheckedChanged);
            // 
            // lblPdf417Rows
            // 
            this.lblPdf417Rows.AutoSize = true;
            this.lblPdf417Rows.Location = new Point(6, 123);
            this.lblPdf417Rows.Name = "lblPdf417Rows";
            this.lblPdf417Rows.Size = new Size(86, 13);
            this.lblPdf417Rows.TabIndex = 30;
            this.lblPdf417Rows.Text = "Number of Rows";
            this.lblPdf417Rows.Visible = false;
            // 
            // lblPdf417Columns
            // 
            this.lblPdf417Columns.AutoSize = true;
            this.lblPdf417Columns.Location = new Point(6, 97);
            this.lblPdf417Columns.Name = "lblPdf417Columns";
            this.lblPdf417Columns.Size = new Size(99, 13);
            this.lblPdf417Columns.TabIndex = 29;
            this.lblPdf417Columns.Text = "Number of Columns";
            this.lblPdf417Columns.Visible = false;
            // 
            // numPdf417Rows
            // 
            this.numPdf417Rows.Enabled = false;
            this.numPdf417Rows.Location = new Point(108, 121);
            this.numPdf417Rows.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.numPdf417Rows.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
            this.numPdf417Rows.Name = "numPdf417Rows";
            this.numPdf417Rows.Size = new Size(46, 20);
            this.numPdf417Rows.TabIndex = 28;
            this.numPdf417Rows.Value = new decimal(new int[] { 3, 0, 0, 0 });
            this.numPdf417Rows.Visible = false;
            this.numPdf417Rows.ValueChanged += new EventHandler(this.numPdf417Rows_ValueChanged);
            // 
            // numPdf417Cols
            // 
            this.numPdf417Cols.Enabled = false;
            this.numPdf417Cols.Location = new Point(108, 95);
            this.numPdf417Cols.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.numPdf417Cols.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.numPdf417Cols.Name = "numPdf417Cols";
            this.numPdf417Cols.Size = new Size(46, 20);
            this.numPdf417Cols.TabIndex = 27;
            this.numPdf417Cols.Value = new decimal(new int[] { 2, 0, 0, 0 });
            this.numPdf417Cols.Visible = false;
            this.numPdf417Cols.ValueChanged += new EventHandler(this.numPdf417Cols_ValueChanged);
            // 
            // lblErrorCorrection
            // 
            this.lblErrorCorrection.AutoSize = true;
            this.lblErrorCorrection.Location = new Point(6, 74);
            this.lblErrorCorrection.Name = "lblErrorCorrection";
            this.lblErrorCorrection.Size = new Size(80, 13);
            this.lblErrorCorrection.TabIndex = 26;
            this.lblErrorCorrection.Text = "Error Correction";
            this.lblErrorCorrection.Visible = false;
            // 
            // cbErrorCorrection
            // 
            this.cbErrorCorrection.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbErrorCorrection.Enabled = false;
            this.cbErrorCorrection.FormattingEnabled = true;
            this.cbErrorCorrection.Location = new Point(92, 71);
            this.cbErrorCorrection.Name = "cbErrorCorrection";
            this.cbErrorCorrection.Size = new Size(62, 21);
            this.cbErrorCorrection.TabIndex = 25;
            this.cbErrorCorrection.Visible = false;
            this.cbErrorCorrection.SelectedIndexChanged += new EventHandler(this.cbErrorCorrection_SelectedIndexChanged);
            // 
            // cbRatio
            // 
            this.cbRatio.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbRatio.FormattingEnabled = true;
            this.cbRatio.Location = new Point(42, 71);
            this.cbRatio.Name = "cbRatio";
            this.cbRatio.Size = new Size(112, 21);
            this.cbRatio.TabIndex = 24;
            this.cbRatio.SelectedIndexChanged += new EventHandler(this.cbRatio_SelectedIndexChanged);
            // 
            // lblRatio
            // 
            this.lblRatio.AutoSize = true;
            this.lblRatio.Location = new Point(6, 74);
            this.lblRatio.Name = "lblRatio";
            this.lblRatio.Size = new Size(32, 13);
            this.lblRatio.TabIndex = 23;
            this.lblRatio.Text = "Ratio";
            this.lblRatio.Visible = false;
            // 
            // gbTextOptions
            // 
            this.gbTextOptions.Controls.Add(this.chkbAfterData);
            this.gbTextOptions.Controls.Add(this.chkbCode39StartStop);
            this.gbTextOptions.Controls.Add(this.chkbDisplayBoth);
            this.gbTextOptions.Controls.Add(this.lblHumanRead);
            this.gbTextOptions.Controls.Add(this.tbHumanRead);
            this.gbTextOptions.Controls.Add(this.btnFontOptions);
            this.gbTextOptions.Controls.Add(this.chkbTextPosition);
            this.gbTextOptions.Controls.Add(this.cbAlignment);
            this.gbTextOptions.Controls.Add(this.lblAlign);
            this.gbTextOptions.Location = new Point(231, 5);
            this.gbTextOptions.Name = "gbTextOptions";
            this.gbTextOptions.Size = new Size(154, 136);
            this.gbTextOptions.TabIndex = 19;
            this.gbTextOptions.TabStop = false;
            this.gbTextOptions.Text = "Text Options";
            // 
            // chkbAfterData
            // 
            this.chkbAfterData.AutoSize = true;
            this.chkbAfterData.Enabled = false;
            this.chkbAfterData.Location = new Point(157, 59);
            this.chkbAfterData.Name = "chkbAfterData";
            this.chkbAfterData.Size = new Size(128, 17);
            this.chkbAfterData.TabIndex = 11;
            this.chkbAfterData.Text = "Display text after data";
            this.chkbAfterData.UseVisualStyleBackColor = true;
            this.chkbAfterData.Visible = false;
            this.chkbAfterData.CheckedChanged += new EventHandler(this.chkbAfterData_CheckedChanged);
            // 
            // chkbCode39StartStop
            // 
            this.chkbCode39StartStop.AutoSize = true;
            this.chkbCode39StartStop.Location = new Point(6, 71);
            this.chkbCode39StartStop.Name = "chkbCode39StartStop";
            this.chkbCode39StartStop.Size = new Size(145, 17);
            this.chkbCode39StartStop.TabIndex = 10;
            this.chkbCode39StartStop.Text = "Show Code39 Start/Stop";
            this.chkbCode39StartStop.UseVisualStyleBackColor = true;
            this.chkbCode39StartStop.CheckedChanged += new EventHandler(this.chkbCode39StartStop_CheckedChanged);
            // 
            // chkbDisplayBoth
            // 
            this.chkbDisplayBoth.AutoSize = true;
            this.chkbDisplayBoth.Location = new Point(157, 82);
            this.chkbDisplayBoth.Name = "chkbDisplayBoth";
            this.chkbDisplayBoth.Size = new Size(126, 17);
            this.chkbDisplayBoth.TabIndex = 9;
            this.chkbDisplayBoth.Text = "Show Data and HRT";
            this.chkbDisplayBoth.UseVisualStyleBackColor = true;
            this.chkbDisplayBoth.Visible = false;
            this.chkbDisplayBoth.CheckedChanged += new EventHandler(this.chkbDisplayBoth_CheckedChanged);
            // 
            // lblHumanRead
            // 
            this.lblHumanRead.AutoSize = true;
            this.lblHumanRead.Location = new Point(161, 19);
            this.lblHumanRead.Name = "lblHumanRead";
            this.lblHumanRead.Size = new Size(114, 13);
            this.lblHumanRead.TabIndex = 8;
            this.lblHumanRead.Text = "Human Readable Text";
            this.lblHumanRead.Visible = false;
            // 
            // tbHumanRead
            // 
            this.tbHumanRead.Location = new Point(157, 35);
            this.tbHumanRead.Name = "tbHumanRead";
            this.tbHumanRead.Size = new Size(137, 20);
            this.tbHumanRead.TabIndex = 7;
            this.tbHumanRead.Visible = false;
            this.tbHumanRead.TextChanged += new EventHandler(this.tbHumanRead_TextChanged);
            // 
            // btnFontOptions
            // 
            this.btnFontOptions.Location = new Point(6, 19);
            this.btnFontOptions.Name = "btnFontOptions";
            this.btnFontOptions.Size = new Size(137, 23);
            this.btnFontOptions.TabIndex = 5;
            this.btnFontOptions.Text = "Font Options";
            this.btnFontOptions.UseVisualStyleBackColor = true;
            this.btnFontOptions.Click += new EventHandler(this.btnFontOptions_Click);
            // 
            // chkbTextPosition
            // 
            this.chkbTextPosition.AutoSize = true;
            this.chkbTextPosition.Location = new Point(6, 48);
            this.chkbTextPosition.Name = "chkbTextPosition";
            this.chkbTextPosition.Size = new Size(137, 17);
            this.chkbTextPosition.TabIndex = 4;
            this.chkbTextPosition.Text = "Display Above Barcode";
            this.chkbTextPosition.UseVisualStyleBackColor = true;
            this.chkbTextPosition.CheckedChanged += new EventHandler(this.chkbTextPosition_CheckedChanged);
            // 
            // cbAlignment
            // 
            this.cbAlignment.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAlignment.FormattingEnabled = true;
            this.cbAlignment.Location = new Point(6, 109);
            this.cbAlignment.Name = "cbAlignment";
            this.cbAlignment.Size = new Size(137, 21);
            this.cbAlignment.TabIndex = 3;
            this.cbAlignment.SelectedIndexChanged += new EventHandler(this.cbAlignment_SelectedIndexChanged);
            // 
            // lblAlign
            // 
            this.lblAlign.AutoSize = true;
            this.lblAlign.Location = new Point(10, 93);
            this.lblAlign.Name = "lblAlign";
            this.lblAlign.Size = new Size(53, 13);
            this.lblAlign.TabIndex = 2;
            this.lblAlign.Text = "Alignment";
            // 
            // chkbDisplayText
            // 
            this.chkbDisplayText.AutoSize = true;
            this.chkbDisplayText.Checked = true;
            this.chkbDisplayText.CheckState = CheckState.Checked;
            this.chkbDisplayText.Location = new Point(3, 45);
            this.chkbDisplayText.Name = "chkbDisplayText";
            this.chkbDisplayText.Size = new Size(163, 17);
            this.chkbDisplayText.TabIndex = 22;
            this.chkbDisplayText.Text = "Show Human Readable Text";
            this.chkbDisplayText.UseVisualStyleBackColor = true;
            this.chkbDisplayText.CheckedChanged += new EventHandler(this.chkbDisplayText_CheckedChanged);
            // 
            // lblBarcodeType
            // 
            this.lblBarcodeType.AutoSize = true;
            this.lblBarcodeType.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblBarcodeType.Location = new Point(3, 2);
            this.lblBarcodeType.Name = "lblBarcodeType";
            this.lblBarcodeType.Size = new Size(74, 13);
            this.lblBarcodeType.TabIndex = 21;
            this.lblBarcodeType.Text = "Barcode Type";
            // 
            // cbBarcodes
            // 
            this.cbBarcodes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBarcodes.FormattingEnabled = true;
            this.cbBarcodes.Location = new Point(3, 18);
            this.cbBarcodes.Name = "cbBarcodes";
            this.cbBarcodes.Size = new Size(151, 21);
            this.cbBarcodes.TabIndex = 18;
            this.cbBarcodes.SelectedIndexChanged += new EventHandler(this.cbBarcodes_SelectedIndexChanged);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Location = new Point(2, 2);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.btnControlAdd);
            this.splitContainer2.Panel1.Controls.Add(this.cbControlCharacters);
            this.splitContainer2.Panel1.Controls.Add(this.toolStrip1);
            this.splitContainer2.Panel1.Controls.Add(this.dgvBarcodeData);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainer2.Size = new Size(735, 470);
            this.splitContainer2.SplitterDistance = 245;
            this.splitContainer2.TabIndex = 25;
            // 
            // btnControlAdd
            // 
            this.btnControlAdd.FlatStyle = FlatStyle.Popup;
            this.btnControlAdd.Location = new Point(207, 442);
            this.btnControlAdd.Name = "btnControlAdd";
            this.btnControlAdd.Size = new Size(35, 23);
            this.btnControlAdd.TabIndex = 23;
            this.btnControlAdd.Text = "Add";
            this.btnControlAdd.UseVisualStyleBackColor = true;
            this.btnControlAdd.Click += new EventHandler(this.btnControlAdd_Click);
            // 
            // cbControlCharacters
            // 
            this.cbControlCharacters.FormattingEnabled = true;
            this.cbControlCharacters.Location = new Point(105, 442);
            this.cbControlCharacters.Name = "cbControlCharacters";
            this.cbControlCharacters.Size = new Size(96, 21);
            this.cbControlCharacters.TabIndex = 16;
            this.cbControlCharacters.Text = "Control Char";
            // 
            // btnFinish
            // 
            this.btnFinish.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnFinish.Location = new Point(662, 478);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new Size(75, 20);
            this.btnFinish.TabIndex = 26;
            this.btnFinish.Text = "Finish";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Click += new EventHandler(this.btnFinish_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new Point(581, 478);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 20);
            this.btnCancel.TabIndex = 27;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lblErrorDisplay
            // 
            this.lblErrorDisplay.AutoSize = true;
            this.lblErrorDisplay.Location = new Point(12, 482);
            this.lblErrorDisplay.Name = "lblErrorDisplay";
            this.lblErrorDisplay.Size = new Size(29, 13);
            this.lblErrorDisplay.TabIndex = 29;
            this.lblErrorDisplay.Text = "Error";
            this.lblErrorDisplay.Visible = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn1.HeaderText = "Barcode Data";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 500;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // frmBarcodeConfig
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(742, 505);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblErrorDisplay);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.splitContainer2);
            this.Controls.Add(this.lblSampleData);
            this.Controls.Add(this.lblCharSet);
            this.Controls.Add(this.lblMinLength);
            this.Controls.Add(this.lblMaxLength);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "frmBarcodeConfig";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Barcode Configuration";
            this.Load += new EventHandler(this.frmBarcodeConfig_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbBarcode)).EndInit();
            this.contextMenuEdit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBarcodeData)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numPdf417Rows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPdf417Cols)).EndInit();
            this.gbTextOptions.ResumeLayout(false);
            this.gbTextOptions.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
