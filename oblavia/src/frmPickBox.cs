/*
 * Lists the distinct values of one column, as text and sorted, and ticks those already keyed in
 * the selection table. On OK that table is rewritten with the ticked values; Cancel leaves it as
 * it was.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace oblavia
{
	/// <summary>
	/// Lets the user tick the records to print from the values of one column. The ticks are kept
	/// in the selection table given, so the next pick starts from them.
	/// </summary>
	public class frmPickBox : Form
	{
		private CheckedListBox clbItems;
		private Button btnOK;
		private Button btnCancel;
		private Button btnAll;
		private Button btnNone;
		private Hashtable m_Selection;

		public frmPickBox(DataTable table, Hashtable selection, string column, string title)
		{
			InitializeComponent();
			Text = title;
			// With a null selection a private table is used, so the ticks saved on OK stay inside
			// this form.
			m_Selection = selection ?? new Hashtable();
			List<string> items = new List<string>();
			foreach (DataRow row in table.Rows)
			{
				// Convert.ToString turns DBNull into an empty string, so null and empty cells
				// share one entry.
				string value = Convert.ToString(row[column]);
				// The duplicate check is case-sensitive, so "Pump" and "pump" are both listed.
				if (!items.Contains(value))
					items.Add(value);
			}
			items.Sort(StringComparer.CurrentCultureIgnoreCase);
			foreach (string item in items)
				clbItems.Items.Add(item, m_Selection.ContainsKey(item));
		}

		/// <summary>
		/// The ticked values; null when none is ticked.
		/// </summary>
		public string[] SelectedStrings
		{
			get
			{
				if (clbItems.CheckedItems.Count == 0)
					return null;
				string[] result = new string[clbItems.CheckedItems.Count];
				clbItems.CheckedItems.CopyTo(result, 0);
				return result;
			}
		}

		/// <summary>
		/// Ticks or clears every value.
		/// </summary>
		public void CheckAll(bool check)
		{
			for (int i = 0; i < clbItems.Items.Count; i++)
				clbItems.SetItemChecked(i, check);
		}

		/// <summary>
		/// Ticks the given value.
		/// </summary>
		public void Check(string item)
		{
			int index = clbItems.Items.IndexOf(item);
			if (index >= 0)
				clbItems.SetItemChecked(index, true);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Clearing first drops values that were unticked, so the table holds exactly the
			// ticked values.
			m_Selection.Clear();
			foreach (object o in clbItems.CheckedItems)
				m_Selection[o.ToString()] = true;
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			clbItems = new CheckedListBox();
			btnOK = new Button();
			btnCancel = new Button();
			btnAll = new Button();
			btnNone = new Button();
			SuspendLayout();
			clbItems.CheckOnClick = true;
			clbItems.Location = new Point(12, 12);
			clbItems.Size = new Size(260, 280);
			clbItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			btnAll.Text = "Select All";
			btnAll.Location = new Point(12, 300);
			btnAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			btnAll.Click += delegate { CheckAll(true); };
			btnNone.Text = "Clear";
			btnNone.Location = new Point(92, 300);
			btnNone.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			btnNone.Click += delegate { CheckAll(false); };
			btnOK.Text = "OK";
			btnOK.Location = new Point(116, 330);
			btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOK.Click += new EventHandler(btnOK_Click);
			btnCancel.Text = "Cancel";
			btnCancel.Location = new Point(197, 330);
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCancel.DialogResult = DialogResult.Cancel;
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new Size(284, 365);
			Controls.AddRange(new Control[] { clbItems, btnAll, btnNone, btnOK, btnCancel });
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			StartPosition = FormStartPosition.CenterParent;
			ResumeLayout(false);
		}
	}
}
