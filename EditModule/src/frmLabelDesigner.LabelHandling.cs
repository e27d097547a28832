using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using EditModule.Properties;

namespace EditModule
{
	/// <summary>
	/// The designer's selection, event wiring, toolbar state, file, zoom, print and record-stepping
	/// members, which the other pieces of the form call.
	/// </summary>
	public partial class frmLabelDesigner
	{
		/// <summary>
		/// A new label's print size in 1/100 inch: 4 x 2 inches.
		/// </summary>
		private static readonly Point NEW_LABEL_PRINT_SIZE = new Point(400, 200);
		/// <summary>
		/// 1/0.96: label items are laid out at 0.96 of their print size, printed in 1/100 inch.
		/// </summary>
		private const float PRINT_SCALE = 1.0416666F;
		/// <summary>
		/// The zoom bar's value at 100%: it runs from 30 (6%) to 1000 (200%) and opens at 500.
		/// </summary>
		private const float ZOOM_FULL_SIZE = 500F;
		private const int ZOOM_WHEEL_STEP = 25;
		/// <summary>
		/// The sign's margin at the end of each page, in 1/100 inch (from frmVynlWidth).
		/// </summary>
		private int m_SignMargin;

		#region Selection
		/// <summary>
		/// Adds one item to the selection and makes it the dominant item. The selection box, the
		/// drag box and the helper panels are never selected.
		/// </summary>
		private void SelectControl(Control c)
		{
			if (m_CurrentLabel == null || !IsSelectable(c))
			{
				return;
			}
			if (!m_CurrentLabel.SelectedControls.Contains(c))
			{
				m_CurrentLabel.SelectedControls.Add(c);
			}
			m_CurrentLabel.DominantControl = c;
			CalculateSelectedItemsBoxBounds();
			enableControlOptions();
		}

		/// <summary>
		/// Adds the items to the selection; the last one becomes the dominant item.
		/// </summary>
		private void SelectControls(List<Control> controls)
		{
			if (m_CurrentLabel == null)
			{
				return;
			}
			Control last = null;
			foreach (Control c in controls)
			{
				if (IsSelectable(c) && m_CurrentLabel.Controls.Contains(c))
				{
					if (!m_CurrentLabel.SelectedControls.Contains(c))
					{
						m_CurrentLabel.SelectedControls.Add(c);
					}
					last = c;
				}
			}
			if (last != null)
			{
				m_CurrentLabel.DominantControl = last;
			}
			CalculateSelectedItemsBoxBounds();
			enableControlOptions();
		}

		private static bool IsSelectable(Control c)
		{
			return c != null && c is iPrintableControl
				&& c.GetType() != typeof(cTransparentPanel) && c.GetType() != typeof(cPanel)
				&& c.GetType() != typeof(Panel) && c.GetType() != typeof(TextBox);
		}

		/// <summary>
		/// Puts the selection box around the selected items, BORDER_WIDTH wider on every side
		/// (one more for shapes, whose outline is drawn on their edge), above them on the label.
		/// With nothing selected the box is taken off the label.
		/// </summary>
		private void CalculateSelectedItemsBoxBounds()
		{
			if (m_CurrentLabel == null)
			{
				return;
			}
			cTransparentPanel box = m_CurrentLabel.pHighlight;
			Rectangle invalid = box.Bounds;
			if (m_CurrentLabel.SelectedControls.Count == 0)
			{
				m_CurrentLabel.Controls.Remove(box);
				box.Visible = false;
				m_CurrentLabel.Invalidate(invalid);
				return;
			}

			Rectangle bounds = m_CurrentLabel.SelectedControls[0].Bounds;
			foreach (Control c in m_CurrentLabel.SelectedControls)
			{
				bounds = Rectangle.Union(bounds, c.Bounds);
			}
			int border = BORDER_WIDTH + (m_CurrentLabel.SelectedControls[0] is cTransparentShape ? 1 : 0);
			bounds.Inflate(border, border);

			box.Bounds = bounds;
			box.SetScaledLocation(m_CurrentLabel.CumulativeScale, bounds.Location);
			box.SetScaledWidth(m_CurrentLabel.CumulativeScale, bounds.Width);
			box.SetScaledHeight(m_CurrentLabel.CumulativeScale, bounds.Height);
			if (!m_CurrentLabel.Controls.Contains(box))
			{
				m_CurrentLabel.Controls.Add(box);
			}
			box.Visible = true;
			box.BringToFront();
			m_CurrentLabel.Invalidate(Rectangle.Union(invalid, bounds));
		}

		/// <summary>
		/// Puts the label in the middle of the scroll window (at its top left when larger) and
		/// sets the rulers' zero on the page's top left corner.
		/// </summary>
		private void CenterLabel()
		{
			if (m_CurrentLabel == null || !pScrollWindow.Controls.Contains(m_CurrentLabel))
			{
				return;
			}
			Point scroll = pScrollWindow.AutoScrollPosition;
			int x = Math.Max(0, (pScrollWindow.ClientSize.Width - m_CurrentLabel.Width) / 2);
			int y = Math.Max(0, (pScrollWindow.ClientSize.Height - m_CurrentLabel.Height) / 2);
			m_CurrentLabel.Location = new Point(x + scroll.X, y + scroll.Y);
			UpdateRulerOrigin();
		}

		/// <summary>
		/// Scrolling moves the label; the rulers' zero follows the page. The scroll positions are
		/// taken too, so pScrollWindow_Scroll finds no further move to apply.
		/// </summary>
		private void CurrentLabel_Move(object sender, EventArgs e)
		{
			if (sender == m_CurrentLabel)
			{
				UpdateRulerOrigin();
			}
		}

		private void UpdateRulerOrigin()
		{
			if (m_CurrentLabel == null || !pScrollWindow.Controls.Contains(m_CurrentLabel))
			{
				return;
			}
			Point page = pScrollWindow.PointToScreen(new Point(m_CurrentLabel.Left + m_CurrentLabel.EditingSurface.X, m_CurrentLabel.Top + m_CurrentLabel.EditingSurface.Y));
			rlrTop.OriginOffset = rlrTop.PointToClient(page).X;
			rlrLeft.OriginOffset = rlrLeft.PointToClient(page).Y;
			m_LastPScrollHScroll = pScrollWindow.HorizontalScroll.Value;
			m_LastPScrollVScroll = pScrollWindow.VerticalScroll.Value;
		}
		#endregion

		#region Event registration
		/// <summary>
		/// Mouse moves reach the drag handler only while a drag box or a size drag is under way.
		/// </summary>
		private void DragSelectMoveFilter(object sender, MouseEventArgs e)
		{
			if (m_DragSelect || m_DragSize)
			{
				HandleDragSelectMove(sender, e);
			}
		}

		/// <summary>
		/// Wires the label itself, its selection box and its drag box to the form.
		/// </summary>
		private void RegisterCurrentLabelEvents()
		{
			m_CurrentLabel.MouseDown += new MouseEventHandler(HandleDragSelection);
			m_CurrentLabel.MouseMove += new MouseEventHandler(DragSelectMoveFilter);
			m_CurrentLabel.MouseUp += new MouseEventHandler(HandleDragSelectionRelease);
			m_CurrentLabel.ContextMenuStrip = cmsLabel;
			m_CurrentLabel.Move += new EventHandler(CurrentLabel_Move);

			cTransparentPanel box = m_CurrentLabel.pHighlight;
			box.MouseMove += new MouseEventHandler(SelectedItemsBox_MouseMove);
			box.MouseDown += new MouseEventHandler(SelectedItemsBox_MouseDown);
			box.MouseUp += new MouseEventHandler(SelectedItemsBox_MouseUp);
			box.MouseClick += new MouseEventHandler(SelectedItemsBox_MouseClick);
			box.MouseEnter += new EventHandler(SelectedItemsBox_Enter);
			box.MouseLeave += new EventHandler(SelectedItemsBox_Leave);
			box.ContextMenuStrip = cmsControls;

			m_CurrentLabel.pDragSelect.MouseMove += new MouseEventHandler(DragSelectMoveFilter);
			m_CurrentLabel.pDragSelect.MouseUp += new MouseEventHandler(HandleDragSelectionRelease);
		}

		/// <summary>
		/// Wires every item already on the label (an opened, imported or restored label).
		/// </summary>
		private void RegisterCurrentLabelControlEvents()
		{
			foreach (Control c in m_CurrentLabel.Controls)
			{
				if (IsSelectable(c))
				{
					RegisterNewControlEventHandlers(c);
				}
			}
		}

		/// <summary>
		/// Wires one item: drag and select with the mouse, the undo snapshot around typing in
		/// input mode, and the items' context menu.
		/// </summary>
		private void RegisterNewControlEventHandlers(Control c)
		{
			c.MouseDown += new MouseEventHandler(HandleDragSelection);
			c.MouseMove += new MouseEventHandler(DragSelectMoveFilter);
			c.MouseUp += new MouseEventHandler(HandleDragSelectionRelease);
			c.GotFocus += new EventHandler(ControlGainFocus);
			c.LostFocus += new EventHandler(ControlLostFocus);
			c.TextChanged += new EventHandler(ControlTextChanged);
			c.ContextMenuStrip = cmsControls;
		}
		#endregion

		#region Toolbar state
		/// <summary>
		/// The toolbar buttons that act on a selection, off until something is selected.
		/// </summary>
		private IEnumerable<ToolStripItem> SelectionOptions()
		{
			return new ToolStripItem[] {
				cutToolStripButton, copyToolStripButton, tsbCenterVertically, tsbCenterHorizontal,
				tsbBringToFront, tsbSendToBack, tsbInchFont, tsbFont, tsbSetLocationSize, tsbSetText,
				tsbEditDropDown, tsbImage, tsbLineWidth, tsbNUDRange, tsbShapes, tsbTransparent,
				tsbNegative, tsbMultiline, tsbTextScale, tsbFlipVertically, tsbFlipHorizontally,
				tsbRotate, tsbPolySides, tsbAlignBottomEdges, tsbAlignMiddles, tsbAlignTopEdges,
				tsbAlignRightEdges, tsbAlignCenters, tsbAlignLeftEdges, tssbAlignment, tsdbBarcodeOptions,
				tsbImportData };
		}

		private void disableControlOptions()
		{
			foreach (ToolStripItem item in SelectionOptions())
			{
				item.Enabled = false;
			}
		}

		/// <summary>
		/// Turns on the buttons that fit the selected items: the common ones for any selection,
		/// the others when at least one selected item is of their kind; aligning needs two items.
		/// </summary>
		private void enableControlOptions()
		{
			List<Control> selected = m_CurrentLabel == null ? new List<Control>() : m_CurrentLabel.SelectedControls;
			bool any = selected.Count > 0;
			Predicate<Type> has = t => selected.Exists(c => t.IsAssignableFrom(c.GetType()));

			disableControlOptions();
			cutToolStripButton.Enabled = copyToolStripButton.Enabled = any;
			tsbCenterVertically.Enabled = tsbCenterHorizontal.Enabled = any;
			tsbBringToFront.Enabled = tsbSendToBack.Enabled = any;
			tsbSetLocationSize.Enabled = tsbTransparent.Enabled = tsbNegative.Enabled = any;
			tsbImportData.Enabled = true;

			bool text = has(typeof(cTransparentLabelBase));
			tsbFont.Enabled = text || has(typeof(cComboBox)) || has(typeof(cNumericUpDown)) || has(typeof(cDateTimePicker));
			tsbInchFont.Enabled = tsbFont.Enabled;
			tsbSetText.Enabled = tsbMultiline.Enabled = tsbTextScale.Enabled = text;
			tsbEditDropDown.Enabled = has(typeof(iIncrementable)) && !has(typeof(cNumericUpDown));
			tsbNUDRange.Enabled = has(typeof(cNumericUpDown));
			tsbImage.Enabled = has(typeof(cPictureBox));
			tsbShapes.Enabled = tsbLineWidth.Enabled = has(typeof(cTransparentShape));
			tsbPolySides.Enabled = has(typeof(cTransparentPolygon));
			tsbRotate.Enabled = has(typeof(iRotatable));
			tsbFlipVertically.Enabled = tsbFlipHorizontally.Enabled = has(typeof(iFlipable));
			tssbAlignment.Enabled = has(typeof(iAlignable)) || text;
			tsdbBarcodeOptions.Enabled = has(typeof(cBarcode));

			bool several = selected.Count > 1;
			tsbAlignBottomEdges.Enabled = tsbAlignMiddles.Enabled = tsbAlignTopEdges.Enabled = several;
			tsbAlignRightEdges.Enabled = tsbAlignCenters.Enabled = tsbAlignLeftEdges.Enabled = several;
		}
		#endregion

		#region New, open and save
		/// <summary>
		/// Replaces the label with a new empty one (4 x 2 inches, in the default units). Returns
		/// false when the user cancels saving the changed label.
		/// </summary>
		public bool CreateNewLabel()
		{
			if (m_CurrentLabel != null && m_Undo.Count > 0 && AskSave() == -1)
			{
				return false;
			}
			cPanel label = new cPanel();
			label.Name = string.Format(CultureInfo.CurrentCulture, "{0}{1}", Localizable.Untitled, ++m_UntitledCounter);
			label.PrintSize = NEW_LABEL_PRINT_SIZE;
			ShowLabel(label);
			ConfigureRulers(label.PrintWidth, label.PrintHeight, Settings.Default.defaultUnits);
			m_Saved = false;
			return true;
		}

		/// <summary>
		/// Asks for a label file and opens it. Returns false when the user cancels or the file
		/// cannot be read.
		/// </summary>
		public bool Open()
		{
			if (m_CurrentLabel != null && m_Undo.Count > 0 && AskSave() == -1)
			{
				return false;
			}
			using (OpenFileDialog f = new OpenFileDialog())
			{
				f.Filter = string.Format(CultureInfo.CurrentCulture, "{0}|*.dlpx;*.dlp", Localizable.LabelDesignerFormat);
				f.InitialDirectory = m_SavePath;
				if (f.ShowDialog(this) == DialogResult.OK)
				{
					return Open(f.FileName);
				}
			}
			return false;
		}

		/// <summary>
		/// Opens a .dlpx (XML) label, or an older .dlp (binary) one. A file that cannot be read is
		/// reported and the current label stays.
		/// </summary>
		public bool Open(string path)
		{
			cPanel label;
			try
			{
				label = ReadLabel(path);
			}
			catch (Exception ex)
			{
				Exception xml = ex is XmlException ? ex : ex.InnerException as XmlException;
				if (xml != null)
				{
					MessageBox.Show(string.Format(CultureInfo.CurrentCulture, Localizable.XmlParseError, path, xml.Message));
				}
				else
				{
					MessageBox.Show(string.Format(CultureInfo.CurrentCulture, Localizable.UnrecognizedFileErrorFormatted, path, ex.Message));
				}
				return false;
			}

			label.Name = Path.GetFileName(path);
			ShowLabel(label);
			ConfigureRulers(label.PrintWidth, label.PrintHeight, rlrTop.RulerUnit.Name);
			m_SavePath = new FileInfo(path).DirectoryName;
			m_Saved = true;
			return true;
		}

		/// <summary>
		/// Reads a label file: XML under a "dlpx" root, or the binary form for ".dlp".
		/// </summary>
		internal static cPanel ReadLabel(string path)
		{
			if (string.Equals(Path.GetExtension(path), ".dlp", StringComparison.OrdinalIgnoreCase))
			{
				using (FileStream stream = File.OpenRead(path))
				{
					return (cPanel)new BinaryFormatter().Deserialize(stream);
				}
			}

			using (FileStream stream = File.OpenRead(path))
			using (XmlTextReader reader = new XmlTextReader(stream))
			{
				reader.XmlResolver = null;
				reader.Normalization = false;
				reader.WhitespaceHandling = WhitespaceHandling.Significant;
				XmlSerializer ser = new XmlSerializer(typeof(cPanel), new XmlRootAttribute("dlpx"));
				return (cPanel)ser.Deserialize(reader);
			}
		}

		/// <summary>
		/// Writes the label as XML under a "dlpx" root. A failure is reported, then thrown on to
		/// the caller, which leaves the label unsaved.
		/// </summary>
		private void serializeControl(Type type, cPanel label, string path)
		{
			try
			{
				XmlSerializer ser = new XmlSerializer(type, new XmlRootAttribute("dlpx"));
				using (TextWriter writer = new StreamWriter(path))
				{
					ser.Serialize(writer, label);
				}
			}
			catch (InvalidOperationException ioe)
			{
				MessageBox.Show(string.Format(CultureInfo.CurrentCulture, Localizable.XmlSerializationError, ioe.InnerException != null ? ioe.InnerException.Message : ioe.Message));
				throw;
			}
		}

		/// <summary>
		/// Puts a label on the editing surface in place of the current one, at the current zoom,
		/// with a fresh undo history.
		/// </summary>
		private void ShowLabel(cPanel label)
		{
			PauseDrawing(pScrollWindow);
			if (m_CurrentLabel != null)
			{
				pScrollWindow.Controls.Remove(m_CurrentLabel);
				m_CurrentLabel.Dispose();
			}
			m_Undo.Clear();
			m_Redo.Clear();
			tsbUndo.Enabled = tsbRedo.Enabled = false;
			m_TempAction = null;

			m_CurrentLabel = label;
			label.Controls.Remove(label.pDragSelect);
			label.Controls.Remove(label.pHighlight);
			label.pDragSelect.Visible = label.pHighlight.Visible = false;
			label.SelectedControls.Clear();
			RegisterCurrentLabelEvents();
			RegisterCurrentLabelControlEvents();
			label.EventsRegistered = true;

			float scale = tbZoom.Value / ZOOM_FULL_SIZE;
			label.CumulativeScale = scale;
			rlrTop.ZoomLevel = rlrLeft.ZoomLevel = scale;
			lblZoom.Text = ZoomText();
			pScrollWindow.Controls.Add(label);
			label.ScaleReset();
			label.ScaleLabel(scale);
			CenterLabel();

			lblLabelName.Text = label.Name;
			// The click-drag tools work once there is a label to drop them on.
			foreach (Control c in Controls)
			{
				if (c is DragTool)
				{
					c.Enabled = true;
				}
			}
			ClearSelection();
			SetInputMode(m_InputMode);
			ResumeDrawing(pScrollWindow);
			pScrollWindow.Invalidate(true);
		}
		#endregion

		#region Zoom
		private string ZoomText()
		{
			return string.Format(CultureInfo.CurrentCulture, "{0:0}%", tbZoom.Value * 100F / ZOOM_FULL_SIZE);
		}

		/// <summary>
		/// The label, its items and the rulers are scaled to the zoom bar and the selection is
		/// rebuilt at the new size.
		/// </summary>
		private void tbZoom_Scroll(object sender, EventArgs e)
		{
			lblZoom.Text = ZoomText();
			if (m_CurrentLabel == null)
			{
				return;
			}
			float scale = tbZoom.Value / ZOOM_FULL_SIZE;
			List<Control> selection = new List<Control>(m_CurrentLabel.SelectedControls);

			PauseDrawing(pScrollWindow);
			ClearSelection();
			m_CurrentLabel.CumulativeScale = scale;
			rlrTop.ZoomLevel = rlrLeft.ZoomLevel = scale;
			m_CurrentLabel.ScaleReset();
			m_CurrentLabel.ScaleLabel(scale);
			CenterLabel();
			if (selection.Count > 0)
			{
				SelectControls(selection);
			}
			ResumeDrawing(pScrollWindow);
			pScrollWindow.Invalidate(true);
		}

		/// <summary>
		/// The scroll window takes no wheel scrolling; the wheel zooms instead, one step of
		/// ZOOM_WHEEL_STEP percent a notch.
		/// </summary>
		private void MouseWheelZoom(object sender, MouseEventArgs e)
		{
			if (e.Delta == 0)
			{
				return;
			}
			int value = tbZoom.Value + Math.Sign(e.Delta) * ZOOM_WHEEL_STEP;
			value = Math.Max(tbZoom.Minimum, Math.Min(tbZoom.Maximum, value));
			if (value != tbZoom.Value)
			{
				tbZoom.Value = value;
				tbZoom_Scroll(tbZoom, EventArgs.Empty);
			}
		}
		#endregion

		#region Record stepping
		/// <summary>
		/// The items the record commands step: the selected sequenceable items, or every
		/// sequenceable item of the label when none is selected.
		/// </summary>
		private List<iIncrementable> SequenceTargets()
		{
			List<iIncrementable> targets = new List<iIncrementable>();
			if (m_CurrentLabel == null)
			{
				return targets;
			}
			foreach (Control c in m_CurrentLabel.SelectedControls)
			{
				if (c is iIncrementable)
				{
					targets.Add((iIncrementable)c);
				}
			}
			if (targets.Count == 0)
			{
				foreach (Control c in m_CurrentLabel.Controls)
				{
					if (c is iIncrementable)
					{
						targets.Add((iIncrementable)c);
					}
				}
			}
			return targets;
		}

		private void StepRecords(Action<iIncrementable> step)
		{
			foreach (iIncrementable item in SequenceTargets())
			{
				step(item);
			}
			if (m_CurrentLabel != null)
			{
				m_CurrentLabel.Invalidate(true);
			}
		}

		public void SetSelectedControlIndeciesToFirst()
		{
			StepRecords(item => item.GoToFirstIndex());
		}

		public void SetSelectedControlIndeciesToLast()
		{
			StepRecords(item => item.GoToLastIndex());
		}

		public void IncrementSelectedControls()
		{
			StepRecords(item => item.IncrementIndex());
		}

		public void DecrementSelectedControls()
		{
			StepRecords(item => item.DecrementIndex());
		}

		/// <summary>
		/// After a printed copy, items that auto-increment move on to their next value, when the
		/// label's auto-increment is on.
		/// </summary>
		private void AutoIncrementPrintedItems()
		{
			if (m_CurrentLabel == null || !m_CurrentLabel.AutoIncrement)
			{
				return;
			}
			foreach (Control c in m_CurrentLabel.Controls)
			{
				iIncrementable item = c as iIncrementable;
				if (item != null && item.AutoIncrement)
				{
					item.IncrementIndex();
				}
			}
		}
		#endregion

		#region Printing
		/// <summary>
		/// Prints through the print dialog: its copies are printed one page each, so items that
		/// auto-increment step between copies.
		/// </summary>
		public void Print()
		{
			if (m_CurrentLabel == null)
			{
				return;
			}
			using (PrintDialog dlg = new PrintDialog())
			{
				dlg.Document = m_PrintDocument;
				dlg.UseEXDialog = true;
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					PrintLabel();
				}
			}
		}

		/// <summary>
		/// Prints on the current printer without a dialog.
		/// </summary>
		public void QuickPrint()
		{
			if (m_CurrentLabel != null)
			{
				PrintLabel();
			}
		}

		private void PrintLabel()
		{
			ClearSelection();
			UnregisterAllPrintPageHandlers();
			m_PrintDocument.PrintPage += CurrentLabel_PrintPage;
			short copies = m_PrintDocument.PrinterSettings.Copies;
			m_SpecialCopies = Math.Max(1, (int)copies);
			m_PrintDocument.PrinterSettings.Copies = 1;
			m_IsPrinting = true;
			try
			{
				oblavia.MonoSupport.Print(m_PrintDocument);
			}
			finally
			{
				m_IsPrinting = false;
				m_PrintDocument.PrinterSettings.Copies = copies;
				m_SpecialCopies = 1;
				pScrollWindow.Invalidate(true);
			}
		}

		/// <summary>
		/// Shows the label as it prints; the preview steps no items.
		/// </summary>
		public void PrintPreview()
		{
			if (m_CurrentLabel == null)
			{
				return;
			}
			ClearSelection();
			UnregisterAllPrintPageHandlers();
			m_PrintDocument.PrintPage += CurrentLabel_PrintPage;
			m_SpecialCopies = 1;
			m_IsPreview = true;
			try
			{
				using (oblavia.frmPrintPreview preview = new oblavia.frmPrintPreview())
				{
					preview.Text = string.Format(CultureInfo.CurrentCulture, Localizable.PreviewCaptionFormatted, m_CurrentLabel.Name);
					preview.PrintPreviewControl.Zoom = 1;
					preview.Document = m_PrintDocument;
					preview.Width = Math.Min(m_CurrentLabel.PrintWidth + 80, Screen.PrimaryScreen.WorkingArea.Width);
					preview.Height = Math.Min(m_CurrentLabel.PrintHeight + 80, Screen.PrimaryScreen.WorkingArea.Height);
					preview.ShowDialog(this);
				}
			}
			finally
			{
				m_IsPreview = false;
			}
		}

		/// <summary>
		/// Draws the label on one page, at print size (1/100 inch) from the page's top left; while
		/// printing, one page a copy, stepping the auto-increment items after each.
		/// </summary>
		private void CurrentLabel_PrintPage(object sender, PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			g.ScaleTransform(PRINT_SCALE, PRINT_SCALE);
			m_CurrentLabel.Print(g);

			if (m_IsPreview)
			{
				e.HasMorePages = false;
				return;
			}
			AutoIncrementPrintedItems();
			e.HasMorePages = --m_SpecialCopies > 0;
		}

		/// <summary>
		/// Prints the label as a sign tiled over several pages of roll or vinyl media, set up in
		/// frmVynlWidth (supply width, maximum length, margin, offset, overlap, printer).
		/// </summary>
		public void PrintSign()
		{
			if (m_CurrentLabel == null)
			{
				return;
			}
			ClearSelection();
			using (frmVynlWidth dlg = new frmVynlWidth(m_PrintDocument.PrinterSettings))
			{
				dlg.PrintLabel = m_CurrentLabel;
				dlg.SetupPrintSign = SetupPrintSign;
				dlg.NewWidth = m_SupplyWidth > 0 ? m_SupplyWidth : m_CurrentLabel.PrintHeight;
				dlg.NewLength = m_SupplyHeight > 0 ? m_SupplyHeight : m_CurrentLabel.PrintWidth;
				dlg.NewOffset = m_SignOffset;
				dlg.NewOverlap = m_SignOverlap;
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					PrintDocument pd = SetupPrintSign(dlg.NewWidth, dlg.NewLength, dlg.NewMargin, dlg.NewOffset, dlg.NewOverlap, dlg.PrinterSettings);
					m_IsPrinting = true;
					try
					{
						oblavia.MonoSupport.Print(pd);
					}
					finally
					{
						m_IsPrinting = false;
					}
				}
			}
		}

		/// <summary>
		/// Sets a print document of its own up for a sign, so the label's document keeps its page:
		/// the label is cut into rows across the supply width and columns along the usable length
		/// (length less margin); neighbouring tiles share the overlap. All values are in 1/100 inch.
		/// </summary>
		public PrintDocument SetupPrintSign(int width, int height, int margin, int offset, int overlap, PrinterSettings settings)
		{
			m_SupplyWidth = width;
			m_SupplyHeight = height;
			m_SignOffset = offset;
			m_SignOverlap = overlap;
			m_SignMargin = margin;
			m_NumRows = SignTiles(m_CurrentLabel.PrintHeight, width, overlap);
			m_NumColumns = SignTiles(m_CurrentLabel.PrintWidth, height - margin, overlap);
			m_NumPages = m_NumRows * m_NumColumns;
			m_CurrentPrintRow = m_CurrentPrintCol = 0;
			m_PrintSignHasMoreRows = m_NumRows > 1;

			PrintDocument sign = new PrintDocument();
			sign.PrinterSettings = settings;
			sign.DefaultPageSettings = settings.DefaultPageSettings;
			sign.PrintPage += DoPrintSign;
			return sign;
		}

		/// <summary>
		/// How many tiles of the given length, sharing the overlap, cover a length: at least one.
		/// For example 1000 with tiles of 400 and an overlap of 50 takes 3 (0-400, 350-750,
		/// 700-1100).
		/// </summary>
		internal static int SignTiles(int length, int tile, int overlap)
		{
			int step = tile - overlap;
			if (step <= 0 || length <= tile)
			{
				return 1;
			}
			return 1 + (int)Math.Ceiling((length - tile) / (double)step);
		}

		/// <summary>
		/// Prints the tile of the current row and column, shifted across the supply by the offset
		/// and clipped to the tile, then moves to the next column, and to the next row after the
		/// last column.
		/// </summary>
		private void DoPrintSign(object sender, PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			int rowStep = m_SupplyWidth - m_SignOverlap;
			int tileLength = Math.Max(1, m_SupplyHeight - m_SignMargin);
			int columnStep = tileLength - m_SignOverlap;

			int left = e.PageSettings.Landscape ? 0 : Math.Abs(m_SignOffset) + m_SignOffset;
			int top = e.PageSettings.Landscape ? Math.Abs(m_SignOffset) + m_SignOffset : 0;
			g.SetClip(new Rectangle(left, top, tileLength, m_SupplyWidth));
			oblavia.MonoSupport.PrintTranslate(g, left - m_CurrentPrintCol * columnStep, top - m_CurrentPrintRow * rowStep);
			g.ScaleTransform(PRINT_SCALE, PRINT_SCALE);
			m_CurrentLabel.Print(g);

			m_CurrentPrintCol++;
			if (m_CurrentPrintCol >= m_NumColumns)
			{
				m_CurrentPrintCol = 0;
				m_CurrentPrintRow++;
			}
			m_PrintSignHasMoreRows = m_CurrentPrintRow < m_NumRows - 1;
			e.HasMorePages = m_CurrentPrintRow < m_NumRows;
			if (!e.HasMorePages)
			{
				// The next run (a preview draws the pages again) starts at the first tile.
				m_CurrentPrintRow = m_CurrentPrintCol = 0;
			}
		}

		/// <summary>
		/// Draws the label into one die of a die-cut sheet (frmPrintSheet), at print size. The
		/// Label Designer has no records of its own, so the record is not read.
		/// </summary>
		public void PrintDie(oblavia.DataRecord record, Graphics g)
		{
			if (m_CurrentLabel == null)
			{
				return;
			}
			g.ScaleTransform(PRINT_SCALE, PRINT_SCALE);
			m_CurrentLabel.Print(g);
		}
		#endregion
	}
}
