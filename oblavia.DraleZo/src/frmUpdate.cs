/*
 * Checks a server for a newer build of the running assembly and, on request, downloads and
 * launches the installer the server names. The settings URL returns text holding the installer's
 * URL, and the version inside that file name is compared part by part with the executing
 * assembly's version. Update_Load runs the check when the dialog opens, unless CheckNewUpdates has
 * already created the WebClient; either path fills the labels and enables Download. The download
 * reuses that same WebClient and saves into an Updates folder beside the executable. The progress
 * and completion handlers then enable Install, which starts the file and closes the dialog with
 * OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
namespace oblavia.DraleZo
{
	public class frmUpdate : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnInstall;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ProgressBar pbDownload;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblFile;
		private System.Windows.Forms.Button btnDownload;
		private System.Windows.Forms.Label lblSpin;
		private System.Windows.Forms.ProgressBar pbRDownload;
		private System.Windows.Forms.Label lblUpdateStatus;

		/// <summary>
		/// Created by the first check and reused for the download, so a check must run before
		/// Download or Cancel are used.
		/// </summary>
		WebClient m_DLClient = null;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The part of m_UpdateURL after its last '/'; it is both the label text and the file name
		/// saved under Updates.
		/// </summary>
		private string m_UpdateName = string.Empty;
		/// <summary>
		/// The whole response body of the settings URL, used as the download address.
		/// </summary>
		private string m_UpdateURL = string.Empty;
		/// <summary>
		/// Spinner frame index, cycling through 0 to 3.
		/// </summary>
		private int m_Spin = 0;

		public frmUpdate()
		{
			InitializeComponent();
		}

		private void Update_Load(object sender, EventArgs e)
		{
			// Skips the check when CheckNewUpdates has already set up the client, so the form
			// keeps the result that call produced.
			if(m_DLClient == null)
			{
				try
				{
					// Init Download
					m_DLClient = new WebClient();
					m_DLClient.Proxy = WebProxy.GetDefaultProxy();
					string sVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
					m_DLClient.Proxy.Credentials = CredentialCache.DefaultCredentials;
					m_DLClient.UseDefaultCredentials = true;
					m_UpdateURL = m_DLClient.DownloadString(Properties.Settings.Default.updateUrl);
					// With no '/', LastIndexOf gives -1, so the whole string is kept; for example
					// .../setup_1.2.4.0.exe gives setup_1.2.4.0.exe.
					m_UpdateName = m_UpdateURL.Substring(m_UpdateURL.LastIndexOf('/') + 1, m_UpdateURL.Length - (m_UpdateURL.LastIndexOf('/') + 1));
					Regex NewVersionRegex = new Regex(@"\d*\.\d*\.\d*\.\d*");

					// A name without four dotted digit runs yields parts that Convert.ToInt32
					// rejects, which lands in the catch below.
					string[] sNewVersion = NewVersionRegex.Match(m_UpdateName).Value.Split('.'); 
					string[] sOldVersion = sVersion.Split('.');
					if (Convert.ToInt32(sOldVersion[0]) < Convert.ToInt32(sNewVersion[0]) 
						||(Convert.ToInt32(sOldVersion[0]) == Convert.ToInt32(sNewVersion[0]) 
						&& Convert.ToInt32(sOldVersion[1]) < Convert.ToInt32(sNewVersion[1]))
						||(Convert.ToInt32(sOldVersion[0]) == Convert.ToInt32(sNewVersion[0]) 
						&& Convert.ToInt32(sOldVersion[1]) == Convert.ToInt32(sNewVersion[1])
						&& Convert.ToInt32(sOldVersion[2]) < Convert.ToInt32(sNewVersion[2]))
						||(Convert.ToInt32(sOldVersion[0]) == Convert.ToInt32(sNewVersion[0]) 
						&& Convert.ToInt32(sOldVersion[1]) == Convert.ToInt32(sNewVersion[1])
						&& Convert.ToInt32(sOldVersion[2]) == Convert.ToInt32(sNewVersion[2])
						&& Convert.ToInt32(sOldVersion[3]) < Convert.ToInt32(sNewVersion[3])))
					{
						lblUpdateStatus.BackColor = Color.LimeGreen;
						lblUpdateStatus.Text = "New Update Available";
						this.Text = "Update Available";
						lblFile.Text = m_UpdateName;
						btnDownload.Enabled = true;
					}
					else
					{
						MessageBox.Show("No new updates at this time.", "Update", MessageBoxButtons.OK);
						// Setting DialogResult on a modal form closes it.
						DialogResult = System.Windows.Forms.DialogResult.Cancel;
					}
				}
				catch
				{
					// Any failure, whether network or version parsing, is reported as a connection
					// failure.
					MessageBox.Show("Could not connect with server.", "Update", MessageBoxButtons.OK);
					DialogResult = System.Windows.Forms.DialogResult.Cancel;
				}
			}
		}
		/// <summary>
		/// Runs the same check without message boxes: it returns true and primes the form when a
		/// newer build exists, false otherwise, and network or parse exceptions reach the caller.
		/// </summary>
		public bool CheckNewUpdates()
		{
			// Init Download
			m_DLClient = new WebClient();
			m_DLClient.Proxy = WebProxy.GetDefaultProxy();
			string sVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
			m_DLClient.Proxy.Credentials = CredentialCache.DefaultCredentials;
			m_DLClient.UseDefaultCredentials = true;
			m_UpdateURL = m_DLClient.DownloadString(Properties.Settings.Default.updateUrl);
			m_UpdateName = m_UpdateURL.Substring(m_UpdateURL.LastIndexOf('/') + 1, m_UpdateURL.Length - (m_UpdateURL.LastIndexOf('/') + 1));
			Regex NewVersionRegex = new Regex(@"\d*\.\d*\.\d*\.\d*");

			string[] sNewVersion = NewVersionRegex.Match(m_UpdateName).Value.Split('.'); 
			string[] sOldVersion = sVersion.Split('.');
			if (Convert.ToInt32(sOldVersion[0]) < Convert.ToInt32(sNewVersion[0]) 
				||(Convert.ToInt32(sOldVersion[0]) == Convert.ToInt32(sNewVersion[0]) 
				&& Convert.ToInt32(sOldVersion[1]) < Convert.ToInt32(sNewVersion[1]))
				||(Convert.ToInt32(sOldVersion[0]) == Convert.ToInt32(sNewVersion[0]) 
				&& Convert.ToInt32(sOldVersion[1]) == Convert.ToInt32(sNewVersion[1])
				&& Convert.ToInt32(sOldVersion[2]) < Convert.ToInt32(sNewVersion[2]))
				||(Convert.ToInt32(sOldVersion[0]) == Convert.ToInt32(sNewVersion[0]) 
				&& Convert.ToInt32(sOldVersion[1]) == Convert.ToInt32(sNewVersion[1])
				&& Convert.ToInt32(sOldVersion[2]) == Convert.ToInt32(sNewVersion[2])
				&& Convert.ToInt32(sOldVersion[3]) < Convert.ToInt32(sNewVersion[3])))
			{
				lblUpdateStatus.BackColor = Color.LimeGreen;
				lblUpdateStatus.Text = "New Update Available";
				this.Text = "Update Available";
				lblFile.Text = m_UpdateName;
				btnDownload.Enabled = true;
				return true;
			}
			else
			{
				return false;
			}
			
		}
		private void dlClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			// Both bars track the same percentage and are only written when it changes.
			if(pbDownload.Value != e.ProgressPercentage)
			{
				pbRDownload.Value = pbDownload.Value = e.ProgressPercentage;
			}
			// The first progress event removes the "Requesting File" suffix and restores the
			// cursor set when the download began.
			if(lblFile.Text != m_UpdateName)
			{
				lblFile.Text = m_UpdateName;
				this.Cursor = Cursors.Default;
			}
			// For example, 7 percent with m_Spin at 1 shows "  7% \".
			lblSpin.Text = pbDownload.Value.ToString().PadLeft(3) + "%";
			if(m_Spin == 0)
			{
				lblSpin.Text += " |";
			}
			else if(m_Spin == 1)
			{
				lblSpin.Text += " \\";
			}
			else if(m_Spin == 2)
			{
				lblSpin.Text += " -";
			}
			else if(m_Spin == 3)
			{
				lblSpin.Text += " /";
			}
			m_Spin = (m_Spin + 1) % 4;
			// Repaints at once instead of waiting for the next paint cycle.
			Refresh();
		}

		private void dlClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			// Success needs both no error and the file present in Updates.
			if(e.Error == null && System.IO.File.Exists(System.IO.Path.Combine(Application.StartupPath,System.IO.Path.Combine("Updates", m_UpdateName))))
			{
				pbRDownload.Value = pbRDownload.Maximum;
				pbDownload.Value = pbDownload.Maximum;
				pbDownload.Style = ProgressBarStyle.Blocks;
				lblSpin.Text = "100%";
				btnDownload.Enabled = false;
				btnInstall.Enabled = true;
			}
			else
			{
				// Any other outcome closes the dialog with Abort.
				DialogResult = System.Windows.Forms.DialogResult.Abort;
			}
			Refresh();
		}
		private void btnInstall_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(System.IO.File.Exists(System.IO.Path.Combine(Application.StartupPath,System.IO.Path.Combine("Updates", m_UpdateName))))
				{
					// Starts the downloaded file with the shell's default action, then closes with
					// OK.
					System.Diagnostics.Process.Start(System.IO.Path.Combine(Application.StartupPath,System.IO.Path.Combine("Updates", m_UpdateName)));
					DialogResult = DialogResult.OK;
				}
				else
				{
					DialogResult = System.Windows.Forms.DialogResult.Abort;
				}
			}
			catch
			{
				// A failure to start the file also ends as Abort.
				DialogResult = System.Windows.Forms.DialogResult.Abort;
			}
			
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Stops an active download before closing.
			m_DLClient.CancelAsync();
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		private void btnDownload_Click(object sender, System.EventArgs e)
		{
			// The installer is run once downloaded, so it and the list that names it come over https only.
			if(new Uri(Properties.Settings.Default.updateUrl).Scheme != Uri.UriSchemeHttps || new Uri(m_UpdateURL).Scheme != Uri.UriSchemeHttps)
			{
				DialogResult = System.Windows.Forms.DialogResult.Abort;
				return;
			}
			// Disabling the button keeps the handlers below from being attached a second time.
			btnDownload.Enabled = false;
			// pbDownload stays in marquee until the completion handler resets it to Blocks, so
			// pbRDownload is the bar that visibly shows the percentage.
			pbDownload.Style = ProgressBarStyle.Marquee;
			pbDownload.MarqueeAnimationSpeed = 100;
			Cursor = Cursors.WaitCursor;
			lblFile.Text += "     Requesting File";
			string changepath = System.IO.Path.Combine(Application.StartupPath,"Updates");
			if(!System.IO.Directory.Exists(changepath))
				System.IO.Directory.CreateDirectory(changepath);
			// A leftover file of the same name is removed so the completion check sees only this
			// download's file.
			if(System.IO.File.Exists(System.IO.Path.Combine(changepath,m_UpdateName)))
				System.IO.File.Delete(System.IO.Path.Combine(changepath,m_UpdateName));
			m_DLClient.DownloadFileCompleted += new AsyncCompletedEventHandler(dlClient_DownloadFileCompleted);
			m_DLClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(dlClient_DownloadProgressChanged);
			// Runs in the background; when started from the UI thread, the progress and completion
			// events are raised back on it.
			m_DLClient.DownloadFileAsync(new Uri(m_UpdateURL),System.IO.Path.Combine(changepath,m_UpdateName));
		}
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose, not from a finalizer.
			if( disposing )
			{
				if(components != null)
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
			this.btnInstall = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pbDownload = new System.Windows.Forms.ProgressBar();
			this.label1 = new System.Windows.Forms.Label();
			this.lblFile = new System.Windows.Forms.Label();
			this.btnDownload = new System.Windows.Forms.Button();
			this.lblSpin = new System.Windows.Forms.Label();
			this.pbRDownload = new System.Windows.Forms.ProgressBar();
			this.lblUpdateStatus = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnInstall
			// 
			this.btnInstall.Enabled = false;
			this.btnInstall.Location = new System.Drawing.Point(213, 136);
			this.btnInstall.Name = "btnInstall";
			this.btnInstall.Size = new System.Drawing.Size(75, 23);
			this.btnInstall.TabIndex = 1;
			this.btnInstall.Text = "Install";
			this.btnInstall.UseVisualStyleBackColor = true;
			this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(294, 136);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// pbDownload
			// 
			this.pbDownload.Location = new System.Drawing.Point(15, 65);
			this.pbDownload.MarqueeAnimationSpeed = 0;
			this.pbDownload.Name = "pbDownload";
			this.pbDownload.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.pbDownload.Size = new System.Drawing.Size(278, 33);
			this.pbDownload.Step = 1;
			this.pbDownload.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(12, 42);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(42, 20);
			this.label1.TabIndex = 3;
			this.label1.Text = "File: ";
			// 
			// lblFile
			// 
			this.lblFile.AutoSize = true;
			this.lblFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFile.Location = new System.Drawing.Point(49, 42);
			this.lblFile.Name = "lblFile";
			this.lblFile.Size = new System.Drawing.Size(0, 20);
			this.lblFile.TabIndex = 4;
			// 
			// btnDownload
			// 
			this.btnDownload.Enabled = false;
			this.btnDownload.Location = new System.Drawing.Point(132, 136);
			this.btnDownload.Name = "btnDownload";
			this.btnDownload.Size = new System.Drawing.Size(75, 23);
			this.btnDownload.TabIndex = 0;
			this.btnDownload.Text = "Download";
			this.btnDownload.UseVisualStyleBackColor = true;
			this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
			// 
			// lblSpin
			// 
			this.lblSpin.AutoSize = true;
			this.lblSpin.Font = new System.Drawing.Font("Courier New", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSpin.Location = new System.Drawing.Point(299, 103);
			this.lblSpin.Name = "lblSpin";
			this.lblSpin.Size = new System.Drawing.Size(0, 21);
			this.lblSpin.TabIndex = 6;
			// 
			// pbRDownload
			// 
			this.pbRDownload.Location = new System.Drawing.Point(15, 97);
			this.pbRDownload.MarqueeAnimationSpeed = 500;
			this.pbRDownload.Name = "pbRDownload";
			this.pbRDownload.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.pbRDownload.Size = new System.Drawing.Size(278, 33);
			this.pbRDownload.TabIndex = 7;
			// 
			// lblUpdateStatus
			// 
			this.lblUpdateStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblUpdateStatus.Location = new System.Drawing.Point(-1, 13);
			this.lblUpdateStatus.Name = "lblUpdateStatus";
			this.lblUpdateStatus.Size = new System.Drawing.Size(388, 23);
			this.lblUpdateStatus.TabIndex = 8;
			this.lblUpdateStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmUpdate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(387, 168);
			this.Controls.Add(this.lblUpdateStatus);
			this.Controls.Add(this.pbRDownload);
			this.Controls.Add(this.lblSpin);
			this.Controls.Add(this.btnDownload);
			this.Controls.Add(this.lblFile);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pbDownload);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnInstall);
			this.MaximizeBox = false;
			this.Name = "frmUpdate";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Update";
			this.Load += new System.EventHandler(this.Update_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
