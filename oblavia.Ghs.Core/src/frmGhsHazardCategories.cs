/*
 * Lists every hazard category of the label's language as a checkable row, grouped under its class,
 * with the category's statement codes beside it, and ticks the ones the label already has. Each
 * tick change goes through one handler, which enforces the per-class and pictogram limits and then
 * rebuilds the preview line from a throwaway GhsLabel. The m_Updating flag stops the handler's own
 * Checked changes from re-entering it. On OK the caller reads HazardCategories; the dialog writes
 * nothing to the label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace oblavia.Ghs.Core
{
	/// <summary>
	/// Simple-mode dialog: the user ticks the hazard categories of the product, grouped by hazard
	/// class; statements, pictograms and signal word follow from them. One category per class may
	/// be ticked (ticking another replaces it), and a tick that would need more pictograms than
	/// MaximumSymbols is refused.
	/// </summary>
	public class frmGhsHazardCategories : Form
	{
		private GhsLabel m_GhsLabel;
		private IGhsDatabase m_GhsDatabase;
		/// <summary>
		/// int.MaxValue means there is no limit until the caller sets MaximumSymbols.
		/// </summary>
		private int m_MaximumSymbols = int.MaxValue;
		/// <summary>
		/// True while code itself changes Checked, so ItemChecked returns at once instead of
		/// re-checking its own edits.
		/// </summary>
		private bool m_Updating;

		private ListView lvCategories;
		private ColumnHeader chCategory;
		private ColumnHeader chStatements;
		private Label lblInstructions;
		private Label lblResult;
		private Button btnOK;
		private Button btnCancel;

		public frmGhsHazardCategories(GhsLabel label, IGhsDatabase ghsDatabase)
		{
			m_GhsLabel = label;
			m_GhsDatabase = ghsDatabase;
			InitializeComponent();
			LoadCategories();
		}

		/// <summary>The most pictograms the label's template can hold.</summary>
		public int MaximumSymbols
		{
			get { return m_MaximumSymbols; }
			set { m_MaximumSymbols = value; }
		}

		/// <summary>The ticked categories, in list order.</summary>
		public List<GhsHazardCategory> HazardCategories
		{
			get
			{
				List<GhsHazardCategory> list = new List<GhsHazardCategory>();
				foreach (ListViewItem li in lvCategories.Items)
				{
					if (li.Checked)
					{
						list.Add((GhsHazardCategory)li.Tag);
					}
				}
				return list;
			}
		}

		private void LoadCategories()
		{
			// Ticks set here are not tested against MaximumSymbols, because that can only be set
			// after the constructor has run.
			m_Updating = true;
			Dictionary<string, ListViewGroup> groups = new Dictionary<string, ListViewGroup>();
			foreach (GhsHazardCategory category in m_GhsDatabase.GetHazardCategories(m_GhsLabel.Language))
			{
				ListViewGroup group;
				if (!groups.TryGetValue(category.Class.Code, out group))
				{
					group = new ListViewGroup(category.Class.Code, category.Class.Name);
					groups.Add(category.Class.Code, group);
					lvCategories.Groups.Add(group);
				}
				List<string> codes = new List<string>();
				foreach (GhsHazardStatement hs in category.HazardStatements)
				{
					codes.Add(hs.Code);
				}
				ListViewItem li = new ListViewItem(category.Class.Name + ", " + category.Name, group);
				li.SubItems.Add(string.Join(", ", codes.ToArray()));
				li.Tag = category;
				li.Checked = m_GhsLabel.HazardCategories.Contains(category);
				lvCategories.Items.Add(li);
			}
			m_Updating = false;
			ShowResult();
		}

		/// <summary>
		/// A tick that would need more pictograms than allowed is taken back; otherwise it
		/// replaces the other ticked category of the same class.
		/// </summary>
		private void lvCategories_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			if (m_Updating)
			{
				return;
			}
			m_Updating = true;
			if (e.Item.Checked)
			{
				GhsHazardCategory category = (GhsHazardCategory)e.Item.Tag;
				List<GhsHazardCategory> proposed = new List<GhsHazardCategory>();
				foreach (ListViewItem li in lvCategories.Items)
				{
					GhsHazardCategory other = (GhsHazardCategory)li.Tag;
					// Ticked categories of the same class are left out, because the new tick
					// replaces them.
					if (li.Checked && li != e.Item && !other.Class.Equals(category.Class))
					{
						proposed.Add(other);
					}
				}
				proposed.Add(category);
				int symbols = CountSymbols(proposed);
				// Example: with MaximumSymbols at 2, ticks that give two pictograms plus a new
				// category that adds a third come to 3. The tick is undone, and the message stays
				// because ShowResult is skipped.
				if (symbols > m_MaximumSymbols)
				{
					e.Item.Checked = false;
					m_Updating = false;
					lblResult.Text = string.Format("This label style holds at most {0} pictograms; {1} would need {2}.", m_MaximumSymbols, category, symbols);
					return;
				}
				foreach (ListViewItem li in lvCategories.Items)
				{
					if (li != e.Item && li.Checked && ((GhsHazardCategory)li.Tag).Class.Equals(category.Class))
					{
						li.Checked = false;
					}
				}
			}
			m_Updating = false;
			ShowResult();
		}

		/// <summary>The pictograms the categories give once the precedence rules apply.</summary>
		private int CountSymbols(List<GhsHazardCategory> categories)
		{
			GhsLabel tmp = new GhsLabel(m_GhsLabel.Language);
			tmp.HazardCategories = categories;
			return tmp.HazardSymbols.Count;
		}

		/// <summary>Shows what the ticked categories put on the label.</summary>
		private void ShowResult()
		{
			GhsLabel tmp = new GhsLabel(m_GhsLabel.Language);
			// The preview is built from the ticks as they now stand, so it shows the pictograms
			// and signal word after the precedence rules apply.
			tmp.HazardCategories = HazardCategories;
			List<string> symbols = new List<string>();
			foreach (GhsHazardSymbol sym in tmp.HazardSymbols)
			{
				symbols.Add(sym.Name);
			}
			lblResult.Text = string.Format("Signal word: {0}   Pictograms: {1}",
				tmp.SignalWord == null ? "none" : tmp.SignalWord.SignalWord,
				symbols.Count == 0 ? "none" : string.Join(", ", symbols.ToArray()));
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Setting DialogResult closes the modal dialog; Cancel does the same through its own
			// DialogResult property.
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.lvCategories = new ListView();
			this.chCategory = new ColumnHeader();
			this.chStatements = new ColumnHeader();
			this.lblInstructions = new Label();
			this.lblResult = new Label();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			// 
			// lblInstructions
			// 
			this.lblInstructions.AutoSize = true;
			this.lblInstructions.Location = new Point(12, 9);
			this.lblInstructions.Name = "lblInstructions";
			this.lblInstructions.Text = "Tick the hazard categories of the product (one per hazard class).";
			// 
			// lvCategories
			// 
			this.lvCategories.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lvCategories.CheckBoxes = true;
			this.chCategory.Text = "Hazard category";
			this.chCategory.Width = 330;
			this.chStatements.Text = "Hazard statements";
			this.chStatements.Width = 150;
			this.lvCategories.Columns.AddRange(new ColumnHeader[] { this.chCategory, this.chStatements });
			this.lvCategories.FullRowSelect = true;
			this.lvCategories.Location = new Point(12, 28);
			this.lvCategories.Name = "lvCategories";
			this.lvCategories.Size = new Size(510, 300);
			this.lvCategories.TabIndex = 0;
			this.lvCategories.UseCompatibleStateImageBehavior = false;
			this.lvCategories.View = View.Details;
			this.lvCategories.ItemChecked += new ItemCheckedEventHandler(this.lvCategories_ItemChecked);
			// 
			// lblResult
			// 
			this.lblResult.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lblResult.Location = new Point(12, 334);
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new Size(510, 30);
			// 
			// btnOK
			// 
			this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOK.Location = new Point(366, 370);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(447, 370);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			// 
			// frmGhsHazardCategories
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(534, 405);
			this.Controls.Add(this.lblInstructions);
			this.Controls.Add(this.lvCategories);
			this.Controls.Add(this.lblResult);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.MinimumSize = new Size(550, 443);
			this.Name = "frmGhsHazardCategories";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Edit Hazard Categories";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
