/*
 * Lets the user edit an X/Y position and a width and height in a unit picked from a drop-down
 * list. The four values are held as whole hundredths of an inch. ConvertX, ConvertY, ConvertWidth
 * and ConvertHeight parse the text boxes into that form, and the ...ToCurrentUnit methods write
 * them back in the selected unit. The public properties scale by 0.96 on the way in and out, and
 * each setter rewrites its box at once. A unit change reparses the boxes in the old unit and shows
 * them in the new one, and OK closes the dialog only when all four fields convert.
 */
using System;
using System.Windows.Forms;
using oblavia;
using System.Drawing;
using System.Globalization;

namespace EditModule
{
	/// <summary>
	/// Summary description for frmSetPositionDLG.
	/// </summary>
	public class frmSetPositionDLG : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblX;
		private System.Windows.Forms.Label lblY;
		private oblavia.NumericTextBox txtXPosition;
		private oblavia.NumericTextBox txtYPosition;
		private System.Windows.Forms.Label lblWidth;
		private System.Windows.Forms.Label lblHeight;
		private oblavia.NumericTextBox txtHeight;
		private oblavia.NumericTextBox txtWidth;
		private System.Windows.Forms.Label lblConversion;
		private System.Windows.Forms.ComboBox cbUnits;
		private System.Windows.Forms.Label lblUnits;

		/// <summary>
		/// The unit the boxes were last written in. It is null until the first
		/// SelectedIndexChanged, which the constructor raises by selecting index 0. NewUnit reads
		/// its name.
		/// </summary>
		private MeasurementUnit m_PreviousUnit				= null;
		/// <summary>
		/// Position and size in hundredths of an inch, set by the Convert methods and by the public
		/// setters.
		/// </summary>
		private int	m_NewX									= 0;
		private int m_NewY									= 0;
		private int m_NewWidth								= 0;
		private int m_NewHeight								= 0;
		private bool m_SetHeight							= false;
		private bool m_SetWidth								= false;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private MessageBoxProxy			m_MessageBoxProxy		= null;

		/// <summary>
		/// Both directions round to the nearest integer. For example, setting 96 stores 96 / 0.96 =
		/// 100, which shows as 1 when Inches is selected, and reading it back gives 100 * 0.96 =
		/// 96.
		/// </summary>
		public int NewX
		{
			get
			{
				return Convert.ToInt32(m_NewX * 0.96f);
			}

			set
			{
				m_NewX = Convert.ToInt32(value / 0.96f);
				// Writing the box at once keeps text and stored value in step, which matters
				// because the unit-change handler reparses the text.
				this.ConvertXToCurrentUnit();
			}
		}

		public int NewY
		{
			get
			{
				return Convert.ToInt32(m_NewY * 0.96f);
			}

			set
			{
				m_NewY = Convert.ToInt32(value / 0.96f);
				this.ConvertYToCurrentUnit();
			}
		}

		public int NewWidth
		{
			get
			{
				return Convert.ToInt32(m_NewWidth * 0.96f);
			}

			set
			{
				m_NewWidth = Convert.ToInt32(value / 0.96f);
				this.ConvertWidthToCurrentUnit();
			}
		}

		public int NewHeight
		{
			get
			{
				return Convert.ToInt32(m_NewHeight * 0.96f);
			}

			set
			{
				m_NewHeight = Convert.ToInt32(value / 0.96f);
				this.ConvertHeightToCurrentUnit();
			}
		}

		/// <summary>
		/// Only stores the flag and enables or disables the height box; ConvertInput parses the box
		/// either way.
		/// </summary>
		public bool SetHeight
		{
			get
			{
				return m_SetHeight;
			}

			set
			{
				m_SetHeight = value;
				this.txtHeight.Enabled = value;
			}
		}

		public bool SetWidth
		{
			get
			{
				return m_SetWidth;
			}

			set
			{
				m_SetWidth = value;
				this.txtWidth.Enabled = value;
			}
		}

		/// <summary>
		/// The getter returns the unit the boxes were last converted to. The setter matches by
		/// exact Name, and choosing a different item raises SelectedIndexChanged, which converts
		/// the boxes. An unknown name leaves the selection as it is.
		/// </summary>
		public string NewUnit
		{
			get
			{
				return m_PreviousUnit.Name;
			}

			set
			{
				for(int i = 0; i < cbUnits.Items.Count; i++)
				{
					if(value == ((MeasurementUnit)cbUnits.Items[i]).Name)
					{
						cbUnits.SelectedIndex = i;
						return;
					}
					
				}
			}
		}


		 
		public frmSetPositionDLG()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Dividing a box value by a unit's PointsPerInch gives inches. Inches must stay at
			// index 0, because the unit handler falls back to Items[0].
			this.cbUnits.Items.Add(new MeasurementUnit("Inches", 1.0f));
			cbUnits.Items.Add(new MeasurementUnit("1/100 Inch", 100));
			cbUnits.Items.Add(new MeasurementUnit("Millimeters", 25.4f));
			cbUnits.Items.Add(new MeasurementUnit("Centimeters", 2.54f));
			cbUnits.Items.Add(new MeasurementUnit("Pixels", 96.0f));
			cbUnits.Items.Add(new MeasurementUnit("Points", 72.0f));
			cbUnits.Items.Add(new MeasurementUnit("Document", 300.0f));
			// Raises SelectedIndexChanged while m_PreviousUnit is null, so the boxes are parsed as
			// inches, written back, and Inches becomes the previous unit.
			this.cbUnits.SelectedIndex = 0;
		}
		
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			this.VerifyValues();
		}

		/// <summary>
		/// Setting DialogResult closes the modal dialog, so it is set only when every field
		/// converts; otherwise a warning appears and the dialog stays open.
		/// </summary>
		private void VerifyValues()
		{
			if(this.ConvertInput())
			{
				DialogResult = DialogResult.OK ;
			}
			else
			{
				this.MessageBox.Show(Localizable.EnterIntegerWarning);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Parses the height box in mUnit into hundredths of an inch; for example, 25.4 in
		/// Millimeters gives 25.4 / 25.4 * 100 = 100. Text that does not parse counts as 0 and the
		/// sign is dropped. Returns false, leaving m_NewHeight unchanged, when no unit is selected
		/// or the result is outside Int32 range.
		/// </summary>
		private bool ConvertHeight(MeasurementUnit mUnit)
		{
			if(cbUnits.SelectedIndex == -1)
				return false;

			float val;
			float.TryParse(txtHeight.Text, out val);
			val = Math.Abs(val);
			val = (val/mUnit.PointsPerInch) * 100;

			try
			{
				m_NewHeight = Convert.ToInt32(val);
			}
			catch
			{
					return false;
			}
			return true;
		}

		private bool ConvertHeightToCurrentUnit()
		{
			if(cbUnits.SelectedIndex == -1)
				return false;
			// The reverse of ConvertHeight: 100 hundredths in Points gives 1 * 72 = 72. The
			// current culture is used, matching what TryParse reads.
			float d = (m_NewHeight / 100.0f) * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch;
			try
			{
				txtHeight.Text = d.ToString(System.Globalization.CultureInfo.CurrentCulture);
			}
			catch
			{
				return false;
			}
			return true;			
		}

		/// <summary>
		/// Same steps as ConvertHeight for the width box, also dropping the sign.
		/// </summary>
		private bool ConvertWidth(MeasurementUnit mUnit)
		{
			if(cbUnits.SelectedIndex == -1)
				return false;

			float val;
			float.TryParse(txtWidth.Text, out val);
			val = Math.Abs(val);
			val = (val/mUnit.PointsPerInch) * 100;

			try
			{
				m_NewWidth = Convert.ToInt32(val);
			}
			catch
			{
				return false;
			}
			return true;
		}

		private bool ConvertWidthToCurrentUnit()
		{
			if(cbUnits.SelectedIndex == -1)
				return false;
			float d = (m_NewWidth / 100.0f) * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch;
			try
			{
				txtWidth.Text = d.ToString(System.Globalization.CultureInfo.CurrentCulture);
			}
			catch
			{
				return false;
			}
			return true;			
		}

		/// <summary>
		/// Unlike width and height, the sign is kept, so -1 inch becomes -100.
		/// </summary>
		private bool ConvertX(MeasurementUnit mUnit)
		{
			if(cbUnits.SelectedIndex == -1)
				return false;

			float val;
			float.TryParse(txtXPosition.Text, out val);
			val = (val/mUnit.PointsPerInch) * 100;

			try
			{
				m_NewX = Convert.ToInt32(val);
			}
			catch
			{
				return false;
			}
			return true;
		}

		private bool ConvertXToCurrentUnit()
		{
			if(cbUnits.SelectedIndex == -1)
				return false;
			float d = (m_NewX / 100.0f) * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch;
			try
			{
				txtXPosition.Text = d.ToString(System.Globalization.CultureInfo.CurrentCulture);
			}
			catch
			{
				return false;
			}
			return true;			
		}

		/// <summary>
		/// Y counterpart of ConvertX, also keeping the sign.
		/// </summary>
		private bool ConvertY(MeasurementUnit mUnit)
		{
			if(cbUnits.SelectedIndex == -1)
				return false;

			float val;
			float.TryParse(txtYPosition.Text, out val);
			val = (val/mUnit.PointsPerInch) * 100;

			try
			{
				m_NewY = Convert.ToInt32(val);
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Converts Y position from [1/100 inch] to the current unit of measure.
		/// </summary>
		private bool ConvertYToCurrentUnit()
		{
			if(cbUnits.SelectedIndex == -1)
				return false;
			float d = (m_NewY /  100.0f) * ((MeasurementUnit)cbUnits.SelectedItem).PointsPerInch;
			try
			{
				txtYPosition.Text = d.ToString(System.Globalization.CultureInfo.CurrentCulture);
			}
			catch
			{
				return false;
			}
			return true;			
		}

		/// <summary>
		/// &amp;&amp; stops at the first failure, so any later fields keep their earlier stored
		/// values. Each Convert method rejects a missing selection before it uses mUnit.
		/// </summary>
		private bool ConvertInput()
		{
			MeasurementUnit mUnit = (MeasurementUnit)cbUnits.SelectedItem;
			return(this.ConvertX(mUnit) && this.ConvertY(mUnit) && this.ConvertWidth(mUnit) && this.ConvertHeight(mUnit));
		}
	 
		private void cbUnits_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cbUnits.SelectedIndex != -1)
			{
				this.lblConversion.Text = ((MeasurementUnit)cbUnits.SelectedItem).GetPointsPerInchText();
				// A zero value is reparsed in the previous unit, or as inches on the first call,
				// when m_PreviousUnit is still null.
				if(m_NewHeight == 0)
				{
					ConvertHeight(m_PreviousUnit != null ? m_PreviousUnit : (MeasurementUnit)cbUnits.Items[0]);
				}
				else
				{
					// A nonzero value with no previous unit is kept as stored, not reparsed.
					if(m_PreviousUnit != null)
					{
						ConvertHeight(m_PreviousUnit);
					}
				}

				if(m_NewWidth == 0)
				{
					ConvertWidth(m_PreviousUnit != null ? m_PreviousUnit : (MeasurementUnit)cbUnits.Items[0]);
				}
				else
				{
					if(m_PreviousUnit != null)
					{
						ConvertWidth(m_PreviousUnit);
					}
				}

				if(m_NewX == 0)
				{
					ConvertX(m_PreviousUnit != null ? m_PreviousUnit : (MeasurementUnit)cbUnits.Items[0]);
				}
				else
				{
					if(m_PreviousUnit != null)
					{
						ConvertX(m_PreviousUnit);
					}
				}

				if(m_NewY == 0)
				{
					ConvertY(m_PreviousUnit != null ? m_PreviousUnit : (MeasurementUnit)cbUnits.Items[0]);
				}
				else
				{
					if(m_PreviousUnit != null)
					{
						ConvertY(m_PreviousUnit);
					}
				}
				// Rewrites all four boxes in the new unit; for example, 100 hundredths changes
				// from 1 in Inches to 2.54 in Centimeters.
				ConvertHeightToCurrentUnit();
				ConvertWidthToCurrentUnit();
				ConvertXToCurrentUnit();
				ConvertYToCurrentUnit();
				// Must run last, because the next unit change reparses the boxes in this unit.
				m_PreviousUnit = (MeasurementUnit)cbUnits.SelectedItem;			
			}
		}

		/// <summary>
		/// Created on first use and reused afterwards.
		/// </summary>
		protected MessageBoxProxy MessageBox
		{
			get
			{
				if (m_MessageBoxProxy == null)
				{
					m_MessageBoxProxy		= new MessageBoxProxy(this);
				}
				return m_MessageBoxProxy;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if( disposing )
            {
                if (components != null)
                {
                	components.Dispose();
                }
            }
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetPositionDLG));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblX = new System.Windows.Forms.Label();
			this.lblY = new System.Windows.Forms.Label();
			this.txtXPosition = new oblavia.NumericTextBox();
			this.txtYPosition = new oblavia.NumericTextBox();
			this.lblWidth = new System.Windows.Forms.Label();
			this.lblHeight = new System.Windows.Forms.Label();
			this.txtHeight = new oblavia.NumericTextBox();
			this.txtWidth = new oblavia.NumericTextBox();
			this.lblConversion = new System.Windows.Forms.Label();
			this.cbUnits = new System.Windows.Forms.ComboBox();
			this.lblUnits = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblX
			// 
			resources.ApplyResources(this.lblX, "lblX");
			this.lblX.Name = "lblX";
			// 
			// lblY
			// 
			resources.ApplyResources(this.lblY, "lblY");
			this.lblY.Name = "lblY";
			// 
			// txtXPosition
			// 
			resources.ApplyResources(this.txtXPosition, "txtXPosition");
			this.txtXPosition.AllowDecimal = true;
			this.txtXPosition.AllowNegative = true;
			this.txtXPosition.Name = "txtXPosition";
			// 
			// txtYPosition
			// 
			resources.ApplyResources(this.txtYPosition, "txtYPosition");
			this.txtYPosition.AllowDecimal = true;
			this.txtYPosition.AllowNegative = true;
			this.txtYPosition.Name = "txtYPosition";
			// 
			// lblWidth
			// 
			resources.ApplyResources(this.lblWidth, "lblWidth");
			this.lblWidth.Name = "lblWidth";
			// 
			// lblHeight
			// 
			resources.ApplyResources(this.lblHeight, "lblHeight");
			this.lblHeight.Name = "lblHeight";
			// 
			// txtHeight
			// 
			resources.ApplyResources(this.txtHeight, "txtHeight");
			this.txtHeight.AllowDecimal = true;
			this.txtHeight.AllowNegative = false;
			this.txtHeight.Name = "txtHeight";
			// 
			// txtWidth
			// 
			resources.ApplyResources(this.txtWidth, "txtWidth");
			this.txtWidth.AllowDecimal = true;
			this.txtWidth.AllowNegative = false;
			this.txtWidth.Name = "txtWidth";
			// 
			// lblConversion
			// 
			resources.ApplyResources(this.lblConversion, "lblConversion");
			this.lblConversion.Name = "lblConversion";
			// 
			// cbUnits
			// 
			resources.ApplyResources(this.cbUnits, "cbUnits");
			this.cbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbUnits.FormattingEnabled = true;
			this.cbUnits.Name = "cbUnits";
			this.cbUnits.SelectedIndexChanged += new System.EventHandler(this.cbUnits_SelectedIndexChanged);
			// 
			// lblUnits
			// 
			resources.ApplyResources(this.lblUnits, "lblUnits");
			this.lblUnits.Name = "lblUnits";
			// 
			// frmSetPositionDLG
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.lblConversion);
			this.Controls.Add(this.cbUnits);
			this.Controls.Add(this.lblUnits);
			this.Controls.Add(this.txtWidth);
			this.Controls.Add(this.txtHeight);
			this.Controls.Add(this.lblHeight);
			this.Controls.Add(this.lblWidth);
			this.Controls.Add(this.txtYPosition);
			this.Controls.Add(this.txtXPosition);
			this.Controls.Add(this.lblY);
			this.Controls.Add(this.lblX);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "frmSetPositionDLG";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
