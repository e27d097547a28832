/*
 * Runs a three-tab import wizard that binds columns of an external table to fields of the label
 * template held in m_Label. The Load handler covers each iIncrementable control on the label with
 * a TransparentPanel whose Tag points back at that control, and the control's own Tag then carries
 * the assigned template string such as "[Name]", or null while unassigned. LoadData picks a
 * reader, fills the grid, the table list and the column list, and the mapping tab lets columns be
 * dropped or double-clicked onto those panels. The preview tab substitutes one row at a time
 * through SetLabelValues, and Finish pushes one value per row into every assigned field through
 * ImportData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using oblavia;
using System.Data;
using System.Data.OleDb;
using System.Data.Odbc;
using oblavia.Odbc;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using oblavia.Properties;

namespace EditModule
{
	public partial class frmImportData : Form
	{
		/// <summary>
		/// Set only while LoadData runs, so that cbTable_SelectedIndexChanged reloads columns
		/// without asking the user to confirm clearing the fields.
		/// </summary>
		bool m_LoadingData = false;
		/// <summary>
		/// Mouse-down point in lbColumns, kept so MouseMove can tell a drag from a click.
		/// </summary>
		private Point m_DragStart;
		private oblavia.MessageBoxProxy m_MessageBoxProxy;

		public frmImportData()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Load reads PrintWidth, PrintHeight and Controls from this label, so it must be assigned
		/// before the form is shown.
		/// </summary>
		public cPanel Label
		{
			get { return m_Label; }
			set { m_Label = value; }
		}

		/// <summary>
		/// Created lazily on first use with this form as owner; inside the form the name MessageBox
		/// refers to this proxy, not the static Windows Forms class.
		/// </summary>
		protected oblavia.MessageBoxProxy MessageBox
		{
			get
			{
				if (m_MessageBoxProxy == null)
				{
					m_MessageBoxProxy = new oblavia.MessageBoxProxy(this);
				}
				return m_MessageBoxProxy;
			}
		}

		private void frmImportData_Load(object sender, EventArgs e)
		{
			// The image keys added here are the same keys the list items below name, so each
			// source type shows its icon; "xlsx" reuses the xls picture.
			lvDataTypes.LargeImageList = new ImageList();
			lvDataTypes.LargeImageList.Images.Add("csv", Resources.csv);
			lvDataTypes.LargeImageList.Images.Add("xls", Resources.xls);
			lvDataTypes.LargeImageList.Images.Add("xlsx", Resources.xls);
			lvDataTypes.LargeImageList.Images.Add("mdb", Resources.mdb);
			lvDataTypes.LargeImageList.Images.Add("odbc", Resources.odbc);

			lvDataTypes.Items.Add("MDB", "mdb");
			lvDataTypes.Items.Add("CSV", "csv");
			lvDataTypes.Items.Add("XLS", "xls");
			lvDataTypes.Items.Add("XLSX", "xlsx");

			// ODBC is offered only when the Odbc helper reports it available.
			if(oblavia.Odbc.Odbc.IsAvailable)
			{
				lvDataTypes.Items.Add("ODBC", "odbc");
			}

			// Preselects the first entry so SelectedItems is not empty when LoadData or the
			// file-option handler runs.
			lvDataTypes.Items[0].Selected = true;

			// Scales both canvases to 96 percent of the print size, for example a PrintWidth of
			// 500 gives a panel 480 wide.
			pnlLabel.Width = Convert.ToInt32(m_Label.PrintWidth * .96);
			pnlLabel.Height = Convert.ToInt32(m_Label.PrintHeight * .96);
			pnlPreviewLabel.Width = Convert.ToInt32(m_Label.PrintWidth * .96);
			pnlPreviewLabel.Height = Convert.ToInt32(m_Label.PrintHeight * .96);

			foreach (Control ctl in this.m_Label.Controls)
			{
				if (ctl is iIncrementable)
				{
					// One overlay panel per incrementable control; its Text keeps the control's
					// original text for later restore, and its Tag is the control itself, which
					// the drag, menu and preview code all cast back.
					TransparentPanel pnlTemplateTag = new TransparentPanel();

					pnlTemplateTag.Tag = ctl;
					if (ctl is cBarcode)
					{
						// Barcodes take the first BarcodeData entry as their original text instead
						// of Text.
						pnlTemplateTag.Text = ((cBarcode)ctl).BarcodeData[0]; ;
					}
					else
					{
						pnlTemplateTag.Text = ctl.Text;
					}
					pnlTemplateTag.BorderStyle = BorderStyle.FixedSingle;
					pnlTemplateTag.ContextMenuStrip = cmsFieldMenu;
					// Positioned from the control's ActualPosition and then shifted 200 left and
					// 200 up.
					pnlTemplateTag.Bounds = ((iPrintableControl)ctl).ActualPosition;
					pnlTemplateTag.Left -= 200;
					pnlTemplateTag.Top -= 200;

					pnlTemplateTag.AllowDrop = true;
					// These handlers let a column dropped straight onto a field panel assign that
					// field.
					pnlTemplateTag.DragOver += new DragEventHandler(this.pnl_DragOver);
					pnlTemplateTag.DragDrop += new DragEventHandler(this.pnl_DragDrop);

					pnlLabel.Controls.Add(pnlTemplateTag);

				}

				pnlLabel.SendToBack();
			}
		}

		private void lvDataTypes_ItemActivate(object sender, EventArgs e)
		{
			LoadData();
		}

		/// <summary>
		/// Keeps the Previous, Next, Finish and Reload buttons consistent with the tab now shown:
		/// the first tab disables going back and finishing, the last enables Finish only.
		/// </summary>
		private void tcImportData_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (tcImportData.SelectedIndex == 0)
			{
				this.btnFinish.Enabled = this.btnPrevious.Enabled = this.btnReloadData.Enabled = false;
			}
			else if (tcImportData.SelectedIndex == tcImportData.TabCount - 1)
			{
				this.btnNext.Enabled = false;
				this.btnFinish.Enabled = true;
			}
			else
			{
				this.btnNext.Enabled = this.btnPrevious.Enabled = this.btnReloadData.Enabled = true;
				this.btnFinish.Enabled = false;
			}

			if (this.tcImportData.SelectedTab == this.tabSelectData)
			{
				// ensure we show the original text before loading up new items

				foreach (Control ctl in this.m_Label.Controls)
				{
					// Restores the template string (for example "[Name]") over any row value the
					// preview wrote, so the mapping tab shows which column each field uses.
					if (ctl is iIncrementable && ctl.Tag != null)
					{
						if (ctl is cBarcode)
						{
							((cBarcode)ctl).Barcode.HumanReadableText = (string)ctl.Tag;
						}
						else
						{
							ctl.Text = (string)ctl.Tag;
						}
					}
				}


				pnlTemplate.Refresh();

				//set focus to the listbox so the up & down arrows work
				if ((this.scSelectData.Focused) || (this.scTop.Focused))
				{
					lbColumns.Focus();
				}

			}

			if (this.tcImportData.SelectedTab == this.tabPreviewLabel)
			{
				if (m_DataSource != null)
				{
					// Reuses the current record if it is still inside the table, for example after
					// a reload to a shorter table; otherwise restarts at row 0.
					if (m_DataSource.RecordIndex >= 0 && m_DataSource.RecordIndex < m_DataSource.Data.Rows.Count)
					{
						this.SetLabelValues(m_DataSource.RecordIndex);
					}
					else
					{
						this.NavigateFirst();
					}

					pnlPreviewLabel.Refresh();
				}
			}
		}

		private void btnReloadData_Click(object sender, EventArgs e)
		{
			LoadData();
		}

		/// <summary>
		/// Maps the list item's caption to a reader; any caption not listed yields null, which
		/// LoadData treats as nothing to load.
		/// </summary>
		private cDataSource CreateDataReader(string sourceType)
		{
			switch (sourceType)
			{
				case "CSV":
					return new cCSVReader();
				case "XLS":
					return new cXLSReader();
				case "XLSX":
					return new XlsxDataSource();
				case "MDB":
					return new cAccessDataReader();
				case "ODBC":
					return new OdbcDataImporter();
			}
			return null;
		}

		/// <summary>
		/// Flow: pick the source through the reader's own dialog, load it behind a marquee progress
		/// dialog, then rebind the grid, table list and trackbar. Cancelling either dialog leaves
		/// the previous m_DataSource in place, and the cursor and loading flag are reset in every
		/// case.
		/// </summary>
		private void LoadData()
		{
			if (lvDataTypes.SelectedItems.Count == 0) return;
			cDataSource dataSource = CreateDataReader(lvDataTypes.SelectedItems[0].Text);
			if (dataSource == null) return;

			m_LoadingData = true;
			this.Cursor = Cursors.WaitCursor;
			if (dataSource.PickDataSource() == DialogResult.OK)
			{
				// Assigned before the progress dialog starts because WorkerThread_DoWork reads
				// m_DataSource.
				m_DataSource = dataSource;
				m_frmProgress = new frmProgressBar();
				m_frmProgress.Text = Localizable.ExaminingDataSource;
				m_frmProgress.Caption = Localizable.PleaseWait;
				m_frmProgress.ProgressStyle = ProgressBarStyle.Marquee;
				m_frmProgress.WorkerThread += new DoWorkEventHandler(WorkerThread_DoWork);

				// Only a progress dialog returning OK rebinds the UI; any other result keeps the
				// old grid and lists.
				if (m_frmProgress.ShowDialog() == DialogResult.OK)
				{
					if (m_DataSource.DataTables.Count == 0)
					{
						this.MessageBox.Show(
							this,
							Localizable.EmptyDataSourceMessage,
							Localizable.EmptyDataSourceTitle,
							MessageBoxButtons.OK,
							MessageBoxIcon.Warning);
					}

					this.cbTable.Enabled = m_DataSource.DataTables.Count > 0;
					// Clearing and then setting SelectedIndex below runs
					// cbTable_SelectedIndexChanged while m_LoadingData is true, which clears field
					// assignments and fills lbColumns for the first table.
					this.cbTable.Items.Clear();
					this.lbColumns.Items.Clear();
					if (m_DataSource != null && this.m_DataSource.Data != null)
					{
						this.cbTable.Items.AddRange(m_DataSource.DataTables.ToArray());
						this.cbTable.DisplayMember = "TableName";
						this.dgvDataSource.DataSource = this.m_DataSource.Data;
						this.cbTable.SelectedIndex = m_DataSource.DataTables.Count == 0 ? -1 : 0;
						this.btnNext.Enabled = true;
						this.dgvDataSource.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCellsExceptHeader);

						foreach (DataGridViewColumn col in this.dgvDataSource.Columns)
							col.SortMode = DataGridViewColumnSortMode.Programmatic;
						// Trackbar positions map one-to-one to row indexes, for example 25 rows
						// give a range ending at 24.
						this.tbRecords.Maximum = m_DataSource.Data.Rows.Count - 1;
					}

					// With a single table there is nothing to choose, so the wizard moves straight
					// to the mapping tab.
					if (m_DataSource.DataTables.Count == 1)
					{
						this.tcImportData.SelectedTab = tabSelectData;
					}
				}
			}

			this.Cursor = Cursors.Default;
			m_LoadingData = false;
		}

		/// <summary>
		/// Runs as the progress dialog's work handler; both paths read the column-header checkbox,
		/// which tells the reader whether the first row holds names.
		/// </summary>
		private void WorkerThread_DoWork(object sender, DoWorkEventArgs e)
		{
			//loadcontents is a hackish workaround for compatability issues with our XLS reader + Excel VBA combination
			if ((this.m_DataSource is cXLSReader) && chkTextOrValue.Checked)
			{
				((cXLSReader)this.m_DataSource).loadContents(chkColumnHeaders.Checked);
			}
			else
			{
				// Every source type, and XLS with the text-or-value option off, loads through
				// loadData.
				m_DataSource.loadData(chkColumnHeaders.Checked);
			}

		}

		#region Data Pick Events and Methods

		private void btnChooseShource_Click(object sender, EventArgs e)
		{
			LoadData();
		}

		#endregion

		#region Step 2 Events

		private void cbTable_SelectedIndexChanged(object sender, EventArgs e)
		{
			var comboBox = (ComboBox)sender;
			// Skips when nothing is selected, or outside a load when the selection equals the
			// table already active, so re-picking the same table keeps the assignments.
			if (comboBox.SelectedItem == null || !m_LoadingData && this.m_DataSource.Index == comboBox.SelectedIndex)
			{
				return;
			}
			// Outside a load the user must confirm, since switching tables drops every field
			// assignment.
			if (m_LoadingData || (this.MessageBox.Show(Localizable.ChangingTableWillClearContainers, Localizable.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes))
			{
				ClearAllDataFields();

				lbColumns.Items.Clear();
				// Changing Index switches which table m_DataSource.Data returns, so the grid,
				// trackbar range and column list below all follow the new table.
				m_DataSource.Index = comboBox.SelectedIndex;
				dgvDataSource.DataSource = m_DataSource.Data;
				this.tbRecords.Maximum = m_DataSource.Data.Rows.Count - 1;
				dgvDataSource.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCellsExceptHeader);

				foreach (DataGridViewColumn col in dgvDataSource.Columns)
					col.SortMode = DataGridViewColumnSortMode.Programmatic;

				foreach (DataColumn col in m_DataSource.Data.Columns)
					lbColumns.Items.Add(col.ColumnName);
			}
		}

		private void lbColumns_MouseDown(object sender, MouseEventArgs e)
		{
			m_DragStart = e.Location;
		}

		/// <summary>
		/// Starts a drag only while the left button is held and the pointer has moved more than
		/// MIN_DRAG_DISTANCE on either axis, for example from (10,10) to (17,11) gives 7 on X and
		/// begins the drag.
		/// </summary>
		private void lbColumns_MouseMove(object sender, MouseEventArgs e)
		{
			Point diff = new Point(m_DragStart.X - e.Location.X, m_DragStart.Y - e.Location.Y);
			int intIndex;
			string strColumn;

			if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
			{
				if ((Math.Abs(diff.X) > MIN_DRAG_DISTANCE) || (Math.Abs(diff.Y) > MIN_DRAG_DISTANCE))
				{
					if (lbColumns.Items.Count == 0)
						return;
					// Uses the mouse-down point, not the current one, so the column under the
					// press is the one dragged even after the pointer has left its row.
					intIndex = lbColumns.IndexFromPoint(this.m_DragStart);
					if (intIndex >= 0)
					{
						lbColumns.SelectedIndex = intIndex;
						strColumn = lbColumns.Items[intIndex].ToString();
						// The column name travels as plain string data, read back in pnl_DragDrop;
						// the scroll timer is turned off once the drag call returns.
						this.DoDragDrop(strColumn, DragDropEffects.All);
						tmrPnlTemplateScroll.Enabled = false;
					}
				}
			}
		}

		#endregion

		#region Step 3 Events

		/// <summary>
		/// Accepts any drop and starts the edge-scroll timer so dragging near a border keeps the
		/// template moving.
		/// </summary>
		private void pnl_DragOver(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.All;
			this.ScrollPanel();
		}

		private void pnl_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.StringFormat))
			{
				// The sender is a field overlay; its Tag is the label control, which gets
				// "[column]" both as its template Tag and as the text shown.
				string strColumn = (string)e.Data.GetData(DataFormats.StringFormat);

				((Control)(sender as Control).Tag).Tag = "[" + strColumn + "]";
				// Barcodes show the placeholder through HumanReadableText instead of Text.
				if ((sender as Control).Tag is cBarcode)
				{
					((cBarcode)(sender as Control).Tag).Barcode.HumanReadableText = "[" + strColumn + "]";
				}
				else
				{
					((Control)(sender as Control).Tag).Text = "[" + strColumn + "]";
				}
				tmrPnlTemplateScroll.Enabled = false;
				this.pnlLabel.Refresh();
				this.pnlTemplate.Refresh();
			}
		}

		private void pnlLabel_Paint(object sender, PaintEventArgs e)
		{
			this.m_Label.Print(e.Graphics);
		}
		#endregion

		#region Step 4 Events

		private void btnFirstRecord_Click(object sender, EventArgs e)
		{
			NavigateFirst();
		}

		/// <summary>
		/// Setting the trackbar to a value it already holds raises no ValueChanged, so row 0 is
		/// applied directly in that case; otherwise the ValueChanged handler applies it.
		/// </summary>
		private void NavigateFirst()
		{
			if (this.m_DataSource != null && this.m_DataSource.Data != null)
			{
				m_DataSource.RecordIndex = 0;
				if (this.tbRecords.Value == 0)
				{
					this.SetLabelValues(0);
				}
				this.tbRecords.Value = 0;
				this.btnPreviousRecord.Enabled = btnFirstRecord.Enabled = false;
				// Forward buttons are enabled only when there is a second row; with one row they
				// keep whatever state they had.
				if (this.m_DataSource.Data.Rows.Count > 1)
				{
					this.btnNextRecord.Enabled = this.btnLastRecord.Enabled = true;
				}
				this.updateStatus();
				pnlPreviewLabel.Refresh();
			}
		}

		private void btnPreviousRecord_Click(object sender, EventArgs e)
		{
			NavigatePrev();
		}

		/// <summary>
		/// Assigning tbRecords.Value raises tbRecords_ValueChanged, which fills the fields from
		/// that row; at row 0 nothing moves but the buttons are still recomputed.
		/// </summary>
		private void NavigatePrev()
		{
			if (this.m_DataSource != null && this.m_DataSource.Data != null)
			{
				if (m_DataSource.RecordIndex > 0)
					this.tbRecords.Value = --m_DataSource.RecordIndex;
				this.btnNextRecord.Enabled = this.btnLastRecord.Enabled = this.m_DataSource.RecordIndex < this.m_DataSource.Data.Rows.Count - 1;
				this.btnPreviousRecord.Enabled = this.btnFirstRecord.Enabled = this.m_DataSource.RecordIndex > 0;
				this.updateStatus();
				pnlPreviewLabel.Refresh();
			}
		}

		private void btnNextRecord_Click(object sender, EventArgs e)
		{
			NavigateNext();
		}

		/// <summary>
		/// Mirror of NavigatePrev: steps forward only below the last row, then rederives button
		/// states from the new index.
		/// </summary>
		private void NavigateNext()
		{
			if (this.m_DataSource != null && this.m_DataSource.Data != null)
			{
				if (this.m_DataSource.RecordIndex < this.m_DataSource.Data.Rows.Count - 1)
					this.tbRecords.Value = ++m_DataSource.RecordIndex;
				this.btnNextRecord.Enabled = this.btnLastRecord.Enabled = this.m_DataSource.RecordIndex < this.m_DataSource.Data.Rows.Count - 1;
				this.btnPreviousRecord.Enabled = this.btnFirstRecord.Enabled = this.m_DataSource.RecordIndex > 0;
				this.updateStatus();
				pnlPreviewLabel.Refresh();
			}
		}

		private void btnLastRecord_Click(object sender, EventArgs e)
		{
			NavigateLast();
		}

		private void NavigateLast()
		{
			if (this.m_DataSource != null && this.m_DataSource.Data != null)
			{
				// For an empty table this index becomes -1.
				m_DataSource.RecordIndex = this.m_DataSource.Data.Rows.Count - 1;
				this.tbRecords.Value = this.m_DataSource.RecordIndex;
				this.btnNextRecord.Enabled = this.btnLastRecord.Enabled = false;
				if (this.m_DataSource.Data.Rows.Count > 1)
				{
					this.btnPreviousRecord.Enabled = this.btnFirstRecord.Enabled = true;
				}
				this.updateStatus();
				pnlPreviewLabel.Refresh();
			}
		}

		/// <summary>
		/// RecordIndex is zero-based, so index 0 of 25 rows is shown as 1 and 25.
		/// </summary>
		private void updateStatus()
		{
			// Current Record (n) of (x)
			this.lblPreviewCaption.Text =
				string.Format(CultureInfo.CurrentCulture, Localizable.PreviewCaptionFormatted,
					(this.m_DataSource.RecordIndex + 1), this.m_DataSource.Data.Rows.Count);
		}


		/// <summary>
		/// Only overlays with original text and an assigned template are filled. An empty
		/// substituted value leaves the field as it was, unless the replace-null option is on, in
		/// which case the replacement text is used.
		/// </summary>
		private void SetLabelValues(int recordIndex)
		{
			string newValue;
			foreach (Control ctl in this.pnlLabel.Controls)
			{
				if (ctl is TransparentPanel && ctl.Text != string.Empty && ((Control)ctl.Tag).Tag != null)
				{
					newValue = this.GetTextBoxValue(recordIndex, (string)((Control)ctl.Tag).Tag);

					// Barcodes get the value as their encoded Data with the human-readable
					// override cleared; cTransparentLabelBase gets PrintText; any other control
					// gets Text.
					if (ctl.Tag is cBarcode)
					{
						((cBarcode)ctl.Tag).Barcode.HumanReadableText = string.Empty;
						if (newValue != String.Empty)
						{
							((cBarcode)ctl.Tag).Barcode.Data = newValue;
						}
						else if (this.chkReplaceNull.Checked)
						{
							((cBarcode)ctl.Tag).Barcode.Data = this.txtReplacementStr.Text;
						}
					}
					else if(ctl.Tag is cTransparentLabelBase)
					{
						if (newValue != String.Empty)
						{
							((cTransparentLabelBase)ctl.Tag).PrintText = newValue;
						}
						else if (this.chkReplaceNull.Checked)
						{
							((cTransparentLabelBase)ctl.Tag).PrintText = this.txtReplacementStr.Text;
						}
					}

					else if (newValue != String.Empty)
					{
						((Control)ctl.Tag).Text = newValue;
					}
					else if (this.chkReplaceNull.Checked)
					{
						((Control)ctl.Tag).Text = this.txtReplacementStr.Text;
					}
				}
			}
		}

		/// <summary>
		/// Replaces each bracketed name that is a column of the current table with that row's cell
		/// text, for example "Lot [Code]-[Qty]" with Code=A7 and Qty=3 gives "Lot A7-3". Unknown
		/// names stay as written, and a DBNull cell turns into an empty string through ToString.
		/// </summary>
		private string GetTextBoxValue(int recordIndex, string txtSource)
		{
			string txtResult = txtSource;

			try
			{
				MatchCollection matches = Regex.Matches(txtSource, @"\[[^]]+\]");
				foreach (Match match in matches)
				{
					// Strips the surrounding brackets, so a match of "[Code]" yields "Code".
					string fieldName = txtSource.Substring(match.Index + 1, match.Length - 2);
					if (this.m_DataSource.Data.Columns.IndexOf(fieldName) >= 0
							&& this.m_DataSource.Data.Rows[recordIndex][fieldName] != null)
					{
						txtResult = txtResult.Replace(match.Value, this.m_DataSource.Data.Rows[recordIndex][fieldName].ToString());
					}
				}
				return txtResult;
			}
			catch
			{
				// Bad Regular expression, exit function
			}
			// Reached when the lookup throws, for example a row index outside the table; the text
			// substituted so far is returned.
			return txtResult;
		}
			

		private void pnlPreviewLabel_Paint(object sender, PaintEventArgs e)
		{
			this.m_Label.Print(e.Graphics);
		}

		private void chkReplaceNull_CheckedChanged(object sender, EventArgs e)
		{
			// The replacement text is editable only while the option is checked.
			this.txtReplacementStr.Enabled = this.chkReplaceNull.Checked;
		}

		private void txtReplacementStr_TextChanged(object sender, EventArgs e)
		{
			// Repaints so the preview reflects the new text on its next paint.
			pnlPreviewLabel.Refresh();
		}
		#endregion

		private void btnPrevious_Click(object sender, EventArgs e)
		{
			if (this.tcImportData.SelectedIndex > 0)
				this.tcImportData.SelectedIndex--;
			else
				this.btnPrevious.Enabled = false;
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			if (this.tcImportData.SelectedIndex < this.tcImportData.TabCount)
				this.tcImportData.SelectedIndex++;
			else
				this.btnNext.Enabled = false;
		}

		/// <summary>
		/// Moves to the first record, then adds the items; setting DialogResult closes the modal
		/// form with OK.
		/// </summary>
		private void btnFinish_Click(object sender, EventArgs e)
		{
			this.NavigateFirst();
			this.ImportData();
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		/// <summary>
		/// Replace empties each field's items before adding and starts the field again at its
		/// first record, and Append adds after the existing ones. Every assigned field receives
		/// exactly one item per data row.
		/// </summary>
		private void ImportData()
		{
			foreach (Control ctl in this.pnlLabel.Controls)
			{
				// Only fields whose label control carries a template string take part.
				if (ctl != pnlLabel && ((Control)ctl.Tag).Tag != null)
				{
					if (this.rbReplaceData.Checked)
					{
						((iIncrementable)ctl.Tag).Clear();
					}
					if (this.chkReplaceNull.Checked)
					{
						((iIncrementable)ctl.Tag).AddItems(this.GetTextBoxArray((string)((Control)ctl.Tag).Tag, this.txtReplacementStr.Text));
					}
					else
					{
						((iIncrementable)ctl.Tag).AddItems(this.GetTextBoxArray((string)((Control)ctl.Tag).Tag, null));
					}
					if (this.rbReplaceData.Checked)
					{
						((iIncrementable)ctl.Tag).GoToFirstIndex();
					}
				}
			}
		}


		/// <summary>
		/// Produces exactly one entry per data row; a row whose substituted text is null or empty
		/// gets nullEmptyReplacement, which may itself be null.
		/// </summary>
		private string[] GetTextBoxArray(string txtSource, string nullEmptyReplacement)
		{
			List<string> retVal = new List<string>();
			string tempValue = string.Empty;

			for (int i = 0; i < this.m_DataSource.Data.Rows.Count; i++)
			{
				tempValue = GetTextBoxValue(i, txtSource);
				if (!string.IsNullOrEmpty(tempValue))
				{
					retVal.Add(tempValue);
				}
				else
				{
					retVal.Add(nullEmptyReplacement);
				}
			}

			return retVal.ToArray();
		}

		private void editFieldToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// SourceControl is the overlay the menu was opened on; its Tag is the label control
			// being edited.
			Control ctl = this.cmsFieldMenu.SourceControl;
			string strName = ((Control)ctl.Tag).Text;
			// The typed text becomes both template and display text, so free text can mix with
			// placeholders such as "Lot [Code]".
			if (frmInputBox.Show(Localizable.EditFieldMessage, Localizable.EditFieldTitle, ref strName) == DialogResult.OK)
			{
				((Control)ctl.Tag).Tag = strName;
				((Control)ctl.Tag).Text = strName;
				pnlTemplate.Refresh();
			}
		}

		private void clearFieldToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Unassigns the field and restores the original text held by the overlay.
			Control ctl = this.cmsFieldMenu.SourceControl;
			((Control)ctl.Tag).Tag = null;
			((Control)ctl.Tag).Text = ctl.Text;
			pnlTemplate.Refresh();
		}

		private void btnClearAllFields_Click(object sender, EventArgs e)
		{
			if (((this.MessageBox.Show(Localizable.ConfirmClearAllContainers, Localizable.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)))
			{
				ClearAllDataFields();
			}
		}

		/// <summary>
		/// Unassigns every overlay that has original text and a template, restoring that text to
		/// the control, or to HumanReadableText for barcodes.
		/// </summary>
		private void ClearAllDataFields()
		{
			foreach (Control pnl in this.pnlLabel.Controls)
			{
				if (pnl != pnlLabel)
				{
					if (!(string.IsNullOrEmpty(pnl.Text)) && (((Control)pnl.Tag).Tag != null))
					{
						((Control)pnl.Tag).Tag = null;
						if (pnl.Tag is cBarcode)
						{
							((cBarcode)pnl.Tag).Barcode.HumanReadableText = pnl.Text;
						}
						else
						{
							((Control)pnl.Tag).Text = pnl.Text;
						}
					}
				}
			}
			pnlTemplate.Refresh();
		}

		private void lvDataTypes_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lvDataTypes.SelectedItems.Count == 0)
			{
				return;
			}
			// The text-or-value option is shown only for XLS, and the file-options group is
			// disabled for ODBC.
			this.chkTextOrValue.Visible = (lvDataTypes.SelectedItems[0].Text == "XLS");
			this.gbFileOptions.Enabled = this.chkColumnHeaders.Visible = (lvDataTypes.SelectedItems[0].Text != "ODBC");
		}

		private void tcImportData_Deselecting(object sender, TabControlCancelEventArgs e)
		{
			// Blocks leaving the source tab until a data source has been picked.
			if (e.TabPage == this.tabSelectSource && (this.m_DataSource == null || string.IsNullOrEmpty(this.m_DataSource.DataSource)))
			{
				this.MessageBox.Show(Localizable.DataFileRequiredMessage, Localizable.DataFileRequiredTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				e.Cancel = true;
			}
		}

		private void pnlTemplate_DragOver(object sender, DragEventArgs e)
		{
			this.ScrollPanel();
		}

		/// <summary>
		/// Flags at most one horizontal and one vertical zone. With a panel 300 wide and no
		/// scrollbar, X of 5 is a small left scroll, -80 is large left, 295 is small right and 380
		/// is large right.
		/// </summary>
		private ScrollDragDirections PnlTemplateEdge(Point p)
		{
			ScrollDragDirections result = ScrollDragDirections.NoScroll;

			if (p.X < PNLTEMPLATE_SCROLL_EDGE_WIDTH_LARGE)
				result |= ScrollDragDirections.LargeLeftScroll;
			else if (p.X < PNLTEMPLATE_SCROLL_EDGE_WIDTH)
				result |= ScrollDragDirections.SmallLeftScroll;
			else if (p.X > pnlTemplate.Width - PNLTEMPLATE_SCROLL_EDGE_WIDTH_LARGE - (pnlTemplate.VerticalScroll.Visible ? SystemInformation.VerticalScrollBarWidth : 0))
				result |= ScrollDragDirections.LargeRightScroll;
			else if (p.X > pnlTemplate.Width - PNLTEMPLATE_SCROLL_EDGE_WIDTH - (pnlTemplate.VerticalScroll.Visible ? SystemInformation.VerticalScrollBarWidth : 0))
				result |= ScrollDragDirections.SmallRightScroll;

			if (p.Y < PNLTEMPLATE_SCROLL_EDGE_WIDTH_LARGE)
				result |= ScrollDragDirections.LargeUpwardScroll;
			else if (p.Y < PNLTEMPLATE_SCROLL_EDGE_WIDTH)
				result |= ScrollDragDirections.SmallUpwardScroll;
			else if (p.Y > pnlTemplate.Height - PNLTEMPLATE_SCROLL_EDGE_WIDTH_LARGE - (pnlTemplate.HorizontalScroll.Visible ? SystemInformation.HorizontalScrollBarHeight : 0))
				result |= ScrollDragDirections.LargeDownwardScroll;
			else if (p.Y > pnlTemplate.Height - PNLTEMPLATE_SCROLL_EDGE_WIDTH - (pnlTemplate.HorizontalScroll.Visible ? SystemInformation.HorizontalScrollBarHeight : 0))
				result |= ScrollDragDirections.SmallDownwardScroll;

			return result;
		}

		private void ScrollPanel()
		{
			tmrPnlTemplateScroll.Enabled = true;
		}

		/// <summary>
		/// Fires every 25 ms while enabled, reading the pointer position against pnlTemplate.
		/// </summary>
		private void tmrPnlTemplateScroll_Tick(object sender, EventArgs e)
		{
			Point mousePos = this.pnlTemplate.PointToClient(Control.MousePosition);

			HScrollProperties hsp = pnlTemplate.HorizontalScroll;
			VScrollProperties vsp = pnlTemplate.VerticalScroll;

			ScrollDragDirections direction = PnlTemplateEdge(mousePos);

			// Masks the horizontal flags; each case matches exactly one flag because
			// PnlTemplateEdge sets at most one per axis.
			switch (direction & (ScrollDragDirections.SmallLeftScroll | ScrollDragDirections.LargeLeftScroll |
				ScrollDragDirections.SmallRightScroll | ScrollDragDirections.LargeRightScroll))
			{
				case ScrollDragDirections.SmallLeftScroll:
					if (hsp.Value != hsp.Minimum)
					{
						// A step that would pass the minimum snaps to it, for example a value of 5
						// with SmallChange 10 becomes the minimum.
						if (hsp.Value - hsp.SmallChange >= hsp.Minimum)
							pnlTemplate.AutoScrollPosition = new Point(hsp.Value - hsp.SmallChange, vsp.Value);
						else
							hsp.Value = hsp.Minimum;
					}
					break;
				case ScrollDragDirections.LargeLeftScroll:
					if (hsp.Value != hsp.Minimum)
					{
						// Large zones move three small steps per tick.
						if (hsp.Value - (hsp.SmallChange * 3) >= hsp.Minimum)
							pnlTemplate.AutoScrollPosition = new Point(hsp.Value - (hsp.SmallChange * 3), vsp.Value);
						else
							hsp.Value = hsp.Minimum;
					}
					break;
				case ScrollDragDirections.SmallRightScroll:
					if (hsp.Value != hsp.Maximum)
					{
						if (hsp.Value + hsp.SmallChange <= hsp.Maximum)
							pnlTemplate.AutoScrollPosition = new Point(hsp.Value + hsp.SmallChange, vsp.Value);
						else
							hsp.Value = hsp.Maximum;
					}
					break;
				case ScrollDragDirections.LargeRightScroll:
					if (hsp.Value != hsp.Maximum)
					{
						if (hsp.Value + (hsp.SmallChange * 3) <= hsp.Maximum)
							pnlTemplate.AutoScrollPosition = new Point(hsp.Value + (hsp.SmallChange * 3), vsp.Value);
						else
							hsp.Value = hsp.Maximum;
					}
					break;
			}
			// Vertical handling is separate, so a corner position scrolls on both axes in the same
			// tick.
			switch (direction & (ScrollDragDirections.SmallUpwardScroll | ScrollDragDirections.LargeUpwardScroll |
				ScrollDragDirections.SmallDownwardScroll | ScrollDragDirections.LargeDownwardScroll))
			{
				case ScrollDragDirections.SmallUpwardScroll:
					if (vsp.Value != vsp.Minimum)
					{
						if (vsp.Value - vsp.SmallChange >= vsp.Minimum)
							pnlTemplate.AutoScrollPosition = new Point(hsp.Value, vsp.Value - vsp.SmallChange);
						else
							vsp.Value = vsp.Minimum;
					}
					break;
				case ScrollDragDirections.LargeUpwardScroll:
					if (vsp.Value != vsp.Minimum)
					{
						if (vsp.Value - (vsp.SmallChange * 3) >= vsp.Minimum)
							pnlTemplate.AutoScrollPosition = new Point(hsp.Value, vsp.Value - (vsp.SmallChange * 3));
						else
							vsp.Value = vsp.Minimum;
					}
					break;
				case ScrollDragDirections.SmallDownwardScroll:
					if (vsp.Value != vsp.Maximum)
					{
						if (vsp.Value + vsp.SmallChange <= vsp.Maximum)
							pnlTemplate.AutoScrollPosition = new Point(hsp.Value, vsp.Value + vsp.SmallChange);
						else
							vsp.Value = vsp.Maximum;
					}
					break;
				case ScrollDragDirections.LargeDownwardScroll:
					if (vsp.Value != vsp.Maximum)
					{
						if (vsp.Value + (vsp.SmallChange * 3) <= vsp.Maximum)
							pnlTemplate.AutoScrollPosition = new Point(hsp.Value, vsp.Value + (vsp.SmallChange * 3));
						else
							vsp.Value = vsp.Maximum;
					}
					break;
			}
		}

		/// <summary>
		/// A drop on the background stops edge scrolling.
		/// </summary>
		private void pnlTemplate_DragDrop(object sender, DragEventArgs e)
		{
			tmrPnlTemplateScroll.Enabled = false;
		}

		/// <summary>
		/// Fits the left pane to the label width plus the splitter, adding the scrollbar width when
		/// shown, for example 400 + 17 + 4 = 421.
		/// </summary>
		private void scTop_DoubleClick(object sender, EventArgs e)
		{
			this.scTop.SplitterDistance = this.pnlLabel.Width + this.scTop.SplitterWidth;
			if (this.pnlTemplate.VerticalScroll.Visible)
			{
				this.scTop.SplitterDistance = this.pnlLabel.Width + SystemInformation.VerticalScrollBarWidth + this.scTop.SplitterWidth;
			}
		}

		/// <summary>
		/// Same fit for the top pane, using the label height and the horizontal scrollbar height.
		/// </summary>
		private void scSelectData_DoubleClick(object sender, EventArgs e)
		{
			this.scSelectData.SplitterDistance = this.pnlLabel.Height + this.scSelectData.SplitterWidth;
			if (this.pnlTemplate.HorizontalScroll.Visible)
			{
				this.scSelectData.SplitterDistance = this.pnlLabel.Height + SystemInformation.HorizontalScrollBarHeight + this.scSelectData.SplitterWidth;
			}
		}

		/// <summary>
		/// Fills the fields from the chosen row before storing it as RecordIndex, then rederives
		/// the buttons and caption.
		/// </summary>
		private void tbRecords_ValueChanged(object sender, EventArgs e)
		{
			if (this.m_DataSource != null && this.m_DataSource.Data != null)
			{
				this.SetLabelValues(this.tbRecords.Value);
				this.m_DataSource.RecordIndex = this.tbRecords.Value;
				this.btnNextRecord.Enabled = this.btnLastRecord.Enabled = this.m_DataSource.RecordIndex < this.m_DataSource.Data.Rows.Count - 1;
				this.btnPreviousRecord.Enabled = this.btnFirstRecord.Enabled = this.m_DataSource.RecordIndex > 0;
				this.updateStatus();
				pnlPreviewLabel.Refresh();
			}
		}

		/// <summary>
		/// Assigns the selected column to the first overlay whose control text matches the column
		/// name, ignoring case.
		/// </summary>
		private void lbColumns_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// assign field to data template containing same text
			foreach (Control ctl in this.pnlLabel.Controls)
			{
				if (ctl is TransparentPanel && ctl.Text != string.Empty && ctl.Tag != null && ((Control)ctl.Tag).Text.Equals(lbColumns.Text, StringComparison.CurrentCultureIgnoreCase))
				{
					((Control)ctl.Tag).Tag = "[" + lbColumns.Text + "]";
					if (ctl.Tag is cBarcode)
					{
						((cBarcode)ctl.Tag).Barcode.HumanReadableText = "[" + lbColumns.Text + "]";
					}
					else
					{
						((Control)ctl.Tag).Text = "[" + lbColumns.Text + "]";
					}
					tmrPnlTemplateScroll.Enabled = false;
					this.pnlLabel.Refresh();
					this.pnlTemplate.Refresh();
					break;
				}
			}
		}
	}
}
