/*
 * A modal dialog edits an existing server object configuration. EditProperties copies the instance
 * counts, isolation level, recycle interval and start time into the controls and shows the form.
 * The OK handler validates the text with AddServerObjectsWizard's checks and then hands the held
 * configuration to SetConfiguration. On OK the caller gets back the same object it passed in; on
 * Cancel it gets null.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using ESRI.ArcGIS.Server;
using ESRI.ArcGIS.JTXUI.Properties;

namespace ESRI.ArcGIS.JTXUI
{
	/// <summary>
	/// Shows and edits the instances and process management of a WMX server object.
	/// </summary>
	public class frmServerObjectProperties : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblMinInstances;
		private System.Windows.Forms.TextBox txtMinInstances;
		private System.Windows.Forms.Label lblMaxInstances;
		private System.Windows.Forms.TextBox txtMaxInstances;
		private ctrlProcessManageMent ctrlProcess;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// The configuration given to EditProperties is held here so that the OK handler can apply
		/// the edited values to it.
		/// </summary>
		private IServerObjectConfiguration m_pConfig;

		public frmServerObjectProperties()
		{
			InitializeComponent();
		}

		public bool EditProperties(IServerObjectConfiguration config, IServerObjectAdmin admin, out IServerObjectConfiguration result)
		{
			m_pConfig = config;
			lblName.Text = Resources.Name + " " + config.Name;
			txtMinInstances.Text = config.MinInstances.ToString();
			txtMaxInstances.Text = config.MaxInstances.ToString();
			// The enum value is used directly as the combo index, so the combo's items must follow
			// the enum's order.
			ctrlProcess.isolationLevel.SelectedIndex = (int)config.IsolationLevel;
			// Integer division gives whole hours and drops any remainder, so 5400 becomes 1.
			ctrlProcess.recycleHours.Text = (config.RecycleInterval / 3600).ToString();
			DateTime start;
			// A start time that is not in exact HH:mm form, such as 9:30 or an empty string,
			// leaves the picker at its previous value.
			if (DateTime.TryParseExact(config.RecycleStartTime, "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out start))
				ctrlProcess.startTime.Value = start;
			result = ShowDialog() == DialogResult.OK ? config : null;
			return result != null;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The ?? operator runs the recycle-hours check only when the instance check returns no
			// message, so only the first problem found is shown.
			string message = AddServerObjectsWizard.CheckInstances(txtMinInstances.Text, txtMaxInstances.Text) ??
				AddServerObjectsWizard.CheckRecycleHours(ctrlProcess.recycleHours.Text);
			if (message != null)
			{
				MessageBox.Show(message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			AddServerObjectsWizard.SetConfiguration(m_pConfig, txtMinInstances.Text, txtMaxInstances.Text, ctrlProcess);
			// btnOK has no DialogResult of its own, so a failed check keeps the dialog open;
			// setting it here closes the modal form.
			DialogResult = DialogResult.OK;
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.lblMinInstances = new System.Windows.Forms.Label();
			this.txtMinInstances = new System.Windows.Forms.TextBox();
			this.lblMaxInstances = new System.Windows.Forms.Label();
			this.txtMaxInstances = new System.Windows.Forms.TextBox();
			this.ctrlProcess = new ctrlProcessManageMent();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(16, 12);
			this.lblName.Name = "lblName";
			this.lblMinInstances.AutoSize = true;
			this.lblMinInstances.Location = new System.Drawing.Point(16, 39);
			this.lblMinInstances.Name = "lblMinInstances";
			this.lblMinInstances.Text = "Minimum instances:";
			this.txtMinInstances.Location = new System.Drawing.Point(178, 36);
			this.txtMinInstances.Name = "txtMinInstances";
			this.txtMinInstances.Size = new System.Drawing.Size(50, 20);
			this.lblMaxInstances.AutoSize = true;
			this.lblMaxInstances.Location = new System.Drawing.Point(16, 67);
			this.lblMaxInstances.Name = "lblMaxInstances";
			this.lblMaxInstances.Text = "Maximum instances:";
			this.txtMaxInstances.Location = new System.Drawing.Point(178, 64);
			this.txtMaxInstances.Name = "txtMaxInstances";
			this.txtMaxInstances.Size = new System.Drawing.Size(50, 20);
			this.ctrlProcess.Location = new System.Drawing.Point(8, 92);
			this.ctrlProcess.Name = "ctrlProcess";
			this.btnOK.Location = new System.Drawing.Point(172, 272);
			this.btnOK.Name = "btnOK";
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(253, 272);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(336, 307);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblName, this.lblMinInstances, this.txtMinInstances, this.lblMaxInstances, this.txtMaxInstances, this.ctrlProcess, this.btnOK, this.btnCancel });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmServerObjectProperties";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "WMX Server Object Properties";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
