using System;
using System.Drawing;
using System.Windows.Forms;

namespace oblavia
{
	/// <summary>
	/// Asks for a new value (an Equipment ID or a date) for an imported row in conflict. OK takes
	/// the value typed, Cancel ("Skip") leaves the row out and Abort ("Skip All") leaves out the
	/// rest of the conflicting rows.
	/// </summary>
	public class frmImportConflict : Form
	{
		private Label lblMessage;
		private Label lblExisting;
		private ListBox lbExisting;
		private Label lblValues;
		private ListBox lbValues;
		private TextBox txtValue;
		private Button btnOK;
		private Button btnSkip;
		private Button btnSkipAll;

		public frmImportConflict()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The value the user typed.
		/// </summary>
		public string Value
		{
			get { return txtValue.Text; }
			set { txtValue.Text = value; }
		}

		/// <summary>
		/// Shows the conflicting row and asks for a new value; value holds the result on OK.
		/// </summary>
		public static DialogResult Show(IWin32Window owner, object[] values, string msg, ref string value)
		{
			return Show(owner, null, values, msg, ref value);
		}

		/// <summary>
		/// Shows the row already holding the value beside the conflicting row.
		/// </summary>
		public static DialogResult Show(IWin32Window owner, object[] existing, object[] values, string msg, ref string value)
		{
			using (frmImportConflict dlg = new frmImportConflict())
			{
				dlg.lblMessage.Text = msg;
				dlg.Fill(dlg.lbValues, values);
				if (existing != null)
					dlg.Fill(dlg.lbExisting, existing);
				dlg.lblExisting.Visible = dlg.lbExisting.Visible = existing != null;
				dlg.Value = value;
				DialogResult result = dlg.ShowDialog(owner);
				if (result == DialogResult.OK)
					value = dlg.Value;
				return result;
			}
		}

		private void Fill(ListBox box, object[] values)
		{
			if (values == null)
				return;
			foreach (object o in values)
				box.Items.Add(o == null || o is DBNull ? string.Empty : o.ToString());
		}

		private void InitializeComponent()
		{
			lblMessage = new Label();
			lblExisting = new Label();
			lbExisting = new ListBox();
			lblValues = new Label();
			lbValues = new ListBox();
			txtValue = new TextBox();
			btnOK = new Button();
			btnSkip = new Button();
			btnSkipAll = new Button();
			SuspendLayout();
			lblMessage.Location = new Point(12, 9);
			lblMessage.Size = new Size(460, 40);
			lblValues.Text = "Imported row:";
			lblValues.Location = new Point(12, 52);
			lblValues.AutoSize = true;
			lbValues.Location = new Point(12, 70);
			lbValues.Size = new Size(225, 200);
			lblExisting.Text = "Existing row:";
			lblExisting.Location = new Point(247, 52);
			lblExisting.AutoSize = true;
			lbExisting.Location = new Point(247, 70);
			lbExisting.Size = new Size(225, 200);
			txtValue.Location = new Point(12, 280);
			txtValue.Size = new Size(460, 20);
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(235, 310);
			btnSkip.Text = "Skip";
			btnSkip.DialogResult = DialogResult.Cancel;
			btnSkip.Location = new Point(316, 310);
			btnSkipAll.Text = "Skip All";
			btnSkipAll.DialogResult = DialogResult.Abort;
			btnSkipAll.Location = new Point(397, 310);
			AcceptButton = btnOK;
			CancelButton = btnSkip;
			ClientSize = new Size(484, 345);
			Controls.AddRange(new Control[] { lblMessage, lblValues, lbValues, lblExisting, lbExisting, txtValue, btnOK, btnSkip, btnSkipAll });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Import Conflict";
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
