/*
 * A dialog that builds a semicolon-separated connection string from its text fields and tests it
 * by connecting through a cDBManager. The form closes with OK only if the string was built and the
 * connection succeeded. Otherwise it shows an error and stays open. After OK, the caller reads
 * ConnectionString and the connected manager from the properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DBManager;

namespace oblavia
{
  public class frmConnectionString : Form
  {
    private cDBManager m_DBManger;
    private string m_ConnectionString;


    public cDBManager Connection
    {
      get
      {
        return m_DBManger;
      }
    }
    
    public string ConnectionString
    {
      get
      {
        return m_ConnectionString;
      }
    }
    
    public frmConnectionString()
    {
      InitializeComponent();
      // One manager is created per dialog and reused by every OK click.
      m_DBManger = new cDBManager();
    }
    
    private void btnOK_Click(object sender, EventArgs e)
    {
      bool isSuccessful = true;
      // Provider is required. Without it no string is built and the attempt fails.
      if (txtProvider.Text != string.Empty)
      {
        m_ConnectionString = "Provider=" + txtProvider.Text + ";";
        // An empty Data Source marks failure, but building continues and no connection is tried.
        if (txtSource.Text == string.Empty)
        {
          isSuccessful = false;
        }
        m_ConnectionString += "Data Source=" + txtSource.Text + ";";
        // bool.ToString gives True or False, for example "Persist Security Info=False;".
        m_ConnectionString = m_ConnectionString + "Persist Security Info=" + chkPersist.Checked.ToString() + ";";
        // Optional keys are added only when filled, in fixed order, e.g. Provider=P;Data
        // Source=S;Persist Security Info=False;Initial Catalog=C;
        if(txtUserID.Text != string.Empty)
        {
          m_ConnectionString = m_ConnectionString + "User ID=" + txtUserID.Text + ";";
        }
        if(txtPassword.Text != string.Empty)
        {
          m_ConnectionString = m_ConnectionString + "PASSWORD=" + txtPassword.Text + ";";
        }
        if(txtIntegratedSecurity.Text != string.Empty)
        {
          m_ConnectionString = m_ConnectionString + "Integrated Security=" + txtIntegratedSecurity.Text + ";";
        }
        if(txtCatalog.Text != string.Empty)
        {
          m_ConnectionString = m_ConnectionString + "Initial Catalog=" + txtCatalog.Text + ";";
        }
      }
      else
      {
        isSuccessful = false;
      }
      // Any exception from setting or connecting turns into the failure message, so the user can
      // edit the fields and retry.
      try
      {
        if (isSuccessful == true)
        {
          m_DBManger.ConnectionString = m_ConnectionString;
          m_DBManger.Connect();
        }
      }
      catch
      {
        isSuccessful = false;
      }
      if (isSuccessful == true)
      {
        // For a dialog shown modally, setting DialogResult closes it and returns OK to the caller.
        DialogResult = DialogResult.OK;
      }
      else
      {
        MessageBox.Show("Connection Attempt failed.  Please Check the Fields for Correct Syntax");
      }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.txtPassword = new TextBox();
      this.txtSource = new TextBox();
      this.txtUserID = new TextBox();
      this.txtProvider = new TextBox();
      this.label1 = new Label();
      this.label2 = new Label();
      this.label3 = new Label();
      this.label4 = new Label();
      this.label5 = new Label();
      this.txtIntegratedSecurity = new TextBox();
      this.chkPersist = new CheckBox();
      this.btnOK = new Button();
      this.btnCancel = new Button();
      this.txtCatalog = new TextBox();
      this.lblCat = new Label();
      this.SuspendLayout();
      // 
      // txtPassword
      // 
      this.txtPassword.Location = new Point(12, 143);
      this.txtPassword.Name = "txtPassword";
      this.txtPassword.Size = new Size(344, 20);
      this.txtPassword.TabIndex = 3;
      // 
      // txtSource
      // 
      this.txtSource.Location = new Point(12, 65);
      this.txtSource.Name = "txtSource";
      this.txtSource.Size = new Size(344, 20);
      this.txtSource.TabIndex = 1;
      // 
      // txtUserID
      // 
      this.txtUserID.Location = new Point(12, 104);
      this.txtUserID.Name = "txtUserID";
      this.txtUserID.Size = new Size(344, 20);
      this.txtUserID.TabIndex = 2;
      // 
      // txtProvider
      // 
      this.txtProvider.Location = new Point(12, 25);
      this.txtProvider.Name = "txtProvider";
      this.txtProvider.Size = new Size(344, 20);
      this.txtProvider.TabIndex = 0;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new Point(12, 9);
      this.label1.Name = "label1";
      this.label1.Size = new Size(46, 13);
      this.label1.TabIndex = 4;
      this.label1.Text = "Provider";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new Point(12, 88);
      this.label2.Name = "label2";
      this.label2.Size = new Size(43, 13);
      this.label2.TabIndex = 5;
      this.label2.Text = "User ID";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new Point(12, 48);
      this.label3.Name = "label3";
      this.label3.Size = new Size(67, 13);
      this.label3.TabIndex = 6;
      this.label3.Text = "Data Source";
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Location = new Point(12, 127);
      this.label4.Name = "label4";
      this.label4.Size = new Size(53, 13);
      this.label4.TabIndex = 7;
      this.label4.Text = "Password";
      // 
      // label5
      // 
      this.label5.AutoSize = true;
      this.label5.Location = new Point(12, 166);
      this.label5.Name = "label5";
      this.label5.Size = new Size(96, 13);
      this.label5.TabIndex = 8;
      this.label5.Text = "Integrated Security";
      // 
      // txtIntegratedSecurity
      // 
      this.txtIntegratedSecurity.Location = new Point(12, 182);
      this.txtIntegratedSecurity.Name = "txtIntegratedSecurity";
      this.txtIntegratedSecurity.Size = new Size(344, 20);
      this.txtIntegratedSecurity.TabIndex = 4;
      // 
      // chkPersist
      // 
      this.chkPersist.AutoSize = true;
      this.chkPersist.Location = new Point(15, 247);
      this.chkPersist.Name = "chkPersist";
      this.chkPersist.Size = new Size(119, 17);
      this.chkPersist.TabIndex = 6;
      this.chkPersist.Text = "Persist Security Info";
      this.chkPersist.UseVisualStyleBackColor = true;
      // 
      // btnOK
      // 
      this.btnOK.Location = new Point(375, 287);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new Size(75, 23);
      this.btnOK.TabIndex = 7;
      this.btnOK.Text = "OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Location = new Point(457, 287);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new Size(75, 23);
      this.btnCancel.TabIndex = 8;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
      // 
      // txtCatalog
      // 
      this.txtCatalog.Location = new Point(12, 221);
      this.txtCatalog.Name = "txtCatalog";
      this.txtCatalog.Size = new Size(344, 20);
      this.txtCatalog.TabIndex = 5;
      // 
      // lblCat
      // 
      this.lblCat.AutoSize = true;
      this.lblCat.Location = new Point(12, 205);
      this.lblCat.Name = "lblCat";
      this.lblCat.Size = new Size(88, 13);
      this.lblCat.TabIndex = 14;
      this.lblCat.Text = "Data Base Name";
      // 
      // frmConnectionString
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(550, 322);
      this.Controls.Add(this.lblCat);
      this.Controls.Add(this.txtCatalog);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.chkPersist);
      this.Controls.Add(this.txtIntegratedSecurity);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.txtProvider);
      this.Controls.Add(this.txtUserID);
      this.Controls.Add(this.txtSource);
      this.Controls.Add(this.txtPassword);
      this.Name = "frmConnectionString";
      this.Text = "Connection String";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private IContainer components = null;
    private TextBox txtPassword;
    private TextBox txtSource;
    private TextBox txtUserID;
    private TextBox txtProvider;
    private Label label1;
    private Label label2;
    private Label label3;
    private Label label4;
    private Label label5;
    private TextBox txtIntegratedSecurity;
    private CheckBox chkPersist;
    private Button btnOK;
    private Button btnCancel;
    private TextBox txtCatalog;
    private Label lblCat;
  }
}
