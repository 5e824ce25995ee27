/*
 * A modal dialog asks for an ArcGIS Server machine name, and OK stays disabled until the box holds
 * non-blank text.
 */
using System;
using System.Windows.Forms;

namespace ESRI.ArcGIS.JTXUI
{
	/// <summary>
	/// Asks for the machine name of the ArcGIS Server to add.
	/// </summary>
	public class frmAddServer : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtServerName;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmAddServer()
		{
			InitializeComponent();
		}

		public bool GetName(out string name)
		{
			bool bOK = ShowDialog() == DialogResult.OK;
			// The trimmed text is returned even when the dialog is cancelled, so callers must
			// check the returned flag before using it.
			name = txtServerName.Text.Trim();
			return bOK;
		}

		private void txtServerName_TextChanged(object sender, EventArgs e)
		{
			btnOK.Enabled = txtServerName.Text.Trim().Length > 0;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtServerName = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Text = "ArcGIS Server machine name:";
			this.txtServerName.Location = new System.Drawing.Point(12, 35);
			this.txtServerName.Name = "txtServerName";
			this.txtServerName.Size = new System.Drawing.Size(260, 20);
			this.txtServerName.TextChanged += new System.EventHandler(this.txtServerName_TextChanged);
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Enabled = false;
			this.btnOK.Location = new System.Drawing.Point(116, 68);
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "OK";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(197, 68);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 103);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.txtServerName, this.btnOK, this.btnCancel });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddServer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add WMX Server";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
