/*
 * Shows a text box whose text the caller sets and reads through Input, with Caption as the window
 * title. An optional CheckCondition delegate must accept the text before the dialog closes with
 * OK. The OK button and the Return key both go through the same check, and rejected text leaves
 * the dialog open with no message.
 */
using System;
using System.Windows.Forms;

namespace EditModule
{
	/// <summary>
	/// Summary description for frmTextInputDLG.
	/// </summary>
	public class frmTextInputDLG : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox m_TXTInput;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private CheckCondition m_CheckCondition;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmTextInputDLG()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Attached to both the text box and the form. Return is marked handled even when the check
		/// fails, so the text box does not process the key.
		/// </summary>
		private void InputDialog_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if ( e.KeyChar == ( char) Keys.Return )
			{
				if( m_CheckCondition != null )
				{
					if(m_CheckCondition(this.m_TXTInput.Text))
					{
						DialogResult = DialogResult.OK;
					}
				}
				else
				{
					DialogResult = DialogResult.OK;
				}
				e.Handled = true;
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if(m_CheckCondition != null )
			{
				if(m_CheckCondition(this.m_TXTInput.Text))
				{
					DialogResult = DialogResult.OK;
				}
			}
			else
			{
				DialogResult = DialogResult.OK;
			}
		}

		public string Input
		{
			get
			{
				return m_TXTInput.Text;
			}

			set
			{
				m_TXTInput.Text = value;
			}
		}

		public string Caption
		{
			get
			{
				return this.Text;
			}
			set
			{
				this.Text = value;
			}
		}

		/// <summary>
		/// Write-only; setting null removes the check so that any text is accepted.
		/// </summary>
		public CheckCondition Condition
		{
			set
			{
				m_CheckCondition = value;
			}
		}


		/// <summary>
		/// Returns true to accept the text.
		/// </summary>
		public delegate bool CheckCondition( string checkString );

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTextInputDLG));
            this.btnOK = new System.Windows.Forms.Button();
            this.m_TXTInput = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // m_TXTInput
            // 
            resources.ApplyResources(this.m_TXTInput, "m_TXTInput");
            this.m_TXTInput.Name = "m_TXTInput";
            this.m_TXTInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InputDialog_KeyPress);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmTextInputDLG
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.m_TXTInput);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmTextInputDLG";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InputDialog_KeyPress);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
