/*
 * Shows the suppliers in a list, copies the selected one into ten text fields, and writes the
 * fields back through the database. Selecting a supplier fills the fields. New clears the
 * selection, so the next save creates a supplier. SaveSupplier checks the name, stores the record,
 * keeps the returned Id and adds a new supplier to both the collection and the list. OK only sets
 * DialogResult and does not save pending field edits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace oblavia.Ghs.Core
{
	/// <summary>
	/// Dialog to add, edit and pick the supplier named on the label. The list on the left holds
	/// the suppliers; the fields on the right show the selected one. Save stores the fields in the
	/// database (a new supplier gets its Id there); OK returns the selected supplier.
	/// </summary>
	public class frmSupplierInfo : Form
	{
		private const string NAME_REQUIRED = "Please enter a name for the supplier.";

		private IGhsDatabase m_GhsDatabase;
		private GhsSupplierCollection m_Suppliers;

		private ListBox lbSuppliers;
		private TableLayoutPanel tlpFields;
		private TextBox txtName;
		private TextBox txtAddress1;
		private TextBox txtAddress2;
		private TextBox txtCity;
		private TextBox txtState;
		private TextBox txtPostalCode;
		private TextBox txtCountry;
		private TextBox txtTelephone;
		private TextBox txtFax;
		private TextBox txtEmergencyPhone;
		private Button btnNew;
		private Button btnSave;
		private Button btnOK;
		private Button btnCancel;
		private Label lblStatus;

		public frmSupplierInfo(IGhsDatabase ghsDatabase, GhsSupplierCollection suppliers)
		{
			m_GhsDatabase = ghsDatabase;
			// The reference is kept as given, so suppliers added here also appear in the caller's
			// collection; when null, the collection is loaded from the database.
			m_Suppliers = suppliers ?? ghsDatabase.GetSuppliers();
			InitializeComponent();
			foreach (GhsSupplier supplier in m_Suppliers)
			{
				lbSuppliers.Items.Add(supplier);
			}
		}

		/// <summary>The suppliers, with those added in this dialog.</summary>
		public GhsSupplierCollection Suppliers
		{
			get { return m_Suppliers; }
		}

		public GhsSupplier SelectedSupplier
		{
			get { return lbSuppliers.SelectedItem as GhsSupplier; }
			// IndexOf gives -1 for a supplier not in the list, which clears the selection just as
			// null does.
			set { lbSuppliers.SelectedIndex = value == null ? -1 : lbSuppliers.Items.IndexOf(value); }
		}

		private void lbSuppliers_SelectedIndexChanged(object sender, EventArgs e)
		{
			// With nothing selected, the fields show the values of a fresh GhsSupplier, so
			// clearing the selection clears the form.
			GhsSupplier s = SelectedSupplier ?? new GhsSupplier();
			txtName.Text = s.Name;
			txtAddress1.Text = s.Address1;
			txtAddress2.Text = s.Address2;
			txtCity.Text = s.City;
			txtState.Text = s.State;
			txtPostalCode.Text = s.PostalCode;
			txtCountry.Text = s.Country;
			txtTelephone.Text = s.Telephone;
			txtFax.Text = s.Fax;
			txtEmergencyPhone.Text = s.EmergencyPhone;
			lblStatus.Text = string.Empty;
		}

		/// <summary>Clears the selection so that Save adds a new supplier.</summary>
		private void btnNew_Click(object sender, EventArgs e)
		{
			lbSuppliers.SelectedIndex = -1;
			// Called directly because setting -1 when nothing is selected raises no
			// SelectedIndexChanged, and the old text would stay.
			lbSuppliers_SelectedIndexChanged(lbSuppliers, EventArgs.Empty);
			txtName.Focus();
		}

		/// <summary>
		/// Stores the fields: into the selected supplier, or a new one when none is selected.
		/// Returns false when the name is blank or the database refused.
		/// </summary>
		public bool SaveSupplier()
		{
			// A name of only spaces is rejected; only Name is trimmed, and the other fields are
			// stored as typed.
			if (string.IsNullOrEmpty(txtName.Text.Trim()))
			{
				lblStatus.Text = NAME_REQUIRED;
				return false;
			}
			GhsSupplier s = SelectedSupplier;
			bool isNew = s == null;
			if (isNew)
			{
				s = new GhsSupplier();
			}
			s.Name = txtName.Text.Trim();
			s.Address1 = txtAddress1.Text;
			s.Address2 = txtAddress2.Text;
			s.City = txtCity.Text;
			s.State = txtState.Text;
			s.PostalCode = txtPostalCode.Text;
			s.Country = txtCountry.Text;
			s.Telephone = txtTelephone.Text;
			s.Fax = txtFax.Text;
			s.EmergencyPhone = txtEmergencyPhone.Text;
			// -1 means the database did not store the supplier; any other value becomes the Id,
			// also for an existing supplier.
			int id = m_GhsDatabase.SaveSupplier(s);
			if (id == -1)
			{
				lblStatus.Text = "The supplier could not be saved.";
				return false;
			}
			s.Id = id;
			if (isNew)
			{
				m_Suppliers.Add(s);
				lbSuppliers.Items.Add(s);
				lbSuppliers.SelectedItem = s;
			}
			else
			{
				// Shows the new name in the list.
				lbSuppliers.Items[lbSuppliers.SelectedIndex] = s;
			}
			// Set last because selecting the new item raises SelectedIndexChanged, which blanks
			// lblStatus.
			lblStatus.Text = "Saved.";
			return true;
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			SaveSupplier();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Puts the caption in column 0 and the box in column 1 of the given row; rows 0 to 9 match
		/// RowCount 10.
		/// </summary>
		private TextBox AddField(string caption, int row)
		{
			Label lbl = new Label();
			lbl.Text = caption;
			lbl.AutoSize = true;
			lbl.Anchor = AnchorStyles.Left;
			TextBox txt = new TextBox();
			txt.Dock = DockStyle.Fill;
			txt.MaxLength = 128;
			tlpFields.Controls.Add(lbl, 0, row);
			tlpFields.Controls.Add(txt, 1, row);
			return txt;
		}

		private void InitializeComponent()
		{
			this.lbSuppliers = new ListBox();
			this.tlpFields = new TableLayoutPanel();
			this.btnNew = new Button();
			this.btnSave = new Button();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.lblStatus = new Label();
			this.SuspendLayout();
			// 
			// lbSuppliers
			// 
			this.lbSuppliers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			this.lbSuppliers.Location = new Point(12, 12);
			this.lbSuppliers.Name = "lbSuppliers";
			this.lbSuppliers.Size = new Size(180, 290);
			this.lbSuppliers.TabIndex = 0;
			this.lbSuppliers.SelectedIndexChanged += new EventHandler(this.lbSuppliers_SelectedIndexChanged);
			// 
			// tlpFields
			// 
			this.tlpFields.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.tlpFields.ColumnCount = 2;
			this.tlpFields.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			this.tlpFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tlpFields.Location = new Point(200, 12);
			this.tlpFields.Name = "tlpFields";
			this.tlpFields.RowCount = 10;
			this.tlpFields.Size = new Size(330, 270);
			this.tlpFields.TabIndex = 1;
			this.txtName = AddField("Name", 0);
			this.txtAddress1 = AddField("Address 1", 1);
			this.txtAddress2 = AddField("Address 2", 2);
			this.txtCity = AddField("City", 3);
			this.txtState = AddField("State", 4);
			this.txtPostalCode = AddField("Postal code", 5);
			this.txtCountry = AddField("Country", 6);
			this.txtTelephone = AddField("Telephone", 7);
			this.txtFax = AddField("Fax", 8);
			this.txtEmergencyPhone = AddField("Emergency phone", 9);
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.lblStatus.Location = new Point(200, 288);
			this.lblStatus.Name = "lblStatus";
			// 
			// btnNew
			// 
			this.btnNew.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnNew.Location = new Point(12, 312);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new Size(75, 23);
			this.btnNew.Text = "New";
			this.btnNew.Click += new EventHandler(this.btnNew_Click);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.btnSave.Location = new Point(93, 312);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new Size(75, 23);
			this.btnSave.Text = "Save";
			this.btnSave.Click += new EventHandler(this.btnSave_Click);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOK.Location = new Point(374, 312);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(455, 312);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.Text = "Cancel";
			// 
			// frmSupplierInfo
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(542, 347);
			this.Controls.Add(this.lbSuppliers);
			this.Controls.Add(this.tlpFields);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.MinimumSize = new Size(558, 385);
			this.Name = "frmSupplierInfo";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Supplier Identification";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
