/*
 * A two-page modal dialog that fills in a server object configuration handed to AddObject.
 * AddObject keeps the configuration, shows the dialog and hands the configuration back in result
 * only when the dialog ends with OK. The first click on Next checks the instance counts and swaps
 * the general panel for the process control. The second click checks the recycle hours, then
 * writes the name, the type name and, through SetConfiguration, the page values into the
 * configuration, and closes the dialog with OK. A failed check shows its message in a warning box
 * and leaves the current page showing.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Server;
using ESRI.ArcGIS.JTXUI.Properties;

namespace ESRI.ArcGIS.JTXUI
{
	/// <summary>
	/// Asks in two pages for a new WMX server object: its name and instances, then its process management.
	/// </summary>
	public class AddServerObjectsWizard : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel pnlGeneral;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblMinInstances;
		private System.Windows.Forms.TextBox txtMinInstances;
		private System.Windows.Forms.Label lblMaxInstances;
		private System.Windows.Forms.TextBox txtMaxInstances;
		private ctrlProcessManageMent ctrlProcess;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Holds the configuration passed to AddObject. It is written only on the final, validated
		/// click.
		/// </summary>
		private IServerObjectConfiguration m_pConfig;

		public AddServerObjectsWizard()
		{
			InitializeComponent();
		}

		public bool AddObject(IGISServerConnection connection, IServerObjectConfiguration config, out IServerObjectConfiguration result)
		{
			m_pConfig = config;
			// ShowDialog returns OK only from the final Next click. Cancel or Escape, through
			// CancelButton, leaves result null, so the method returns false.
			result = ShowDialog() == DialogResult.OK ? config : null;
			return result != null;
		}

		private void txtName_TextChanged(object sender, EventArgs e)
		{
			// Next starts disabled, so a blank or all-space name never reaches the checks. The
			// name is stored as typed, without trimming.
			btnNext.Enabled = txtName.Text.Trim().Length > 0;
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			string message;
			// The visible page tells which click this is. ctrlProcess starts hidden at the same
			// location.
			if (pnlGeneral.Visible)
			{
				message = CheckInstances(txtMinInstances.Text, txtMaxInstances.Text);
				if (message == null)
				{
					pnlGeneral.Visible = false;
					ctrlProcess.Visible = true;
					btnNext.Text = Resources.FinishedButton;
				}
			}
			else
			{
				message = CheckRecycleHours(ctrlProcess.recycleHours.Text);
				if (message == null)
				{
					m_pConfig.Name = txtName.Text;
					m_pConfig.TypeName = Resources.SOType;
					// int.Parse cannot throw here because both checks have just passed on the same
					// texts.
					SetConfiguration(m_pConfig, txtMinInstances.Text, txtMaxInstances.Text, ctrlProcess);
					DialogResult = DialogResult.OK;
				}
			}
			if (message != null)
				MessageBox.Show(message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		// the rules of a server object's instances and recycling, which frmServerObjectProperties shares: the message of the broken one, else null
		internal static string CheckInstances(string minInstances, string maxInstances)
		{
			int nMin, nMax;
			// The checks run in order and the first failure wins. Examples: "-1" or "x" as the
			// minimum gives InvalidInstances; a minimum of 0 passes; a maximum of "0" gives
			// InvalidMaxInstances; min 3 with max 2 gives InvalidServerObjectInstances.
			if (!int.TryParse(minInstances, out nMin) || nMin < 0)
				return Resources.InvalidInstances;
			if (!int.TryParse(maxInstances, out nMax) || nMax < 1)
				return Resources.InvalidMaxInstances;
			return nMin > nMax ? Resources.InvalidServerObjectInstances : null;
		}

		internal static string CheckRecycleHours(string hours)
		{
			int nHours;
			// "0", "-2" or "abc" give the message; "12" gives null.
			return int.TryParse(hours, out nHours) && nHours >= 1 ? null : Resources.InvalidServerObjectRecycleTime;
		}

		internal static void SetConfiguration(IServerObjectConfiguration config, string minInstances, string maxInstances, ctrlProcessManageMent process)
		{
			config.MinInstances = int.Parse(minInstances);
			config.MaxInstances = int.Parse(maxInstances);
			// The combo index is cast straight to the enum, so the combo's items must follow the
			// enum's order.
			config.IsolationLevel = (esriServerIsolationLevel)process.isolationLevel.SelectedIndex;
			// Hours become seconds, so 12 gives 43200.
			config.RecycleInterval = int.Parse(process.recycleHours.Text) * 3600;
			// The time is formatted on a 24-hour clock, so 1:30 PM is stored as "13:30".
			config.RecycleStartTime = process.startTime.Value.ToString("HH:mm");
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The general panel and the process control share the point (8,8), and only one of them is
		/// visible at a time.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlGeneral = new System.Windows.Forms.Panel();
			this.lblName = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblMinInstances = new System.Windows.Forms.Label();
			this.txtMinInstances = new System.Windows.Forms.TextBox();
			this.lblMaxInstances = new System.Windows.Forms.Label();
			this.txtMaxInstances = new System.Windows.Forms.TextBox();
			this.ctrlProcess = new ctrlProcessManageMent();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pnlGeneral.SuspendLayout();
			this.SuspendLayout();
			this.pnlGeneral.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblName, this.txtName, this.lblMinInstances, this.txtMinInstances, this.lblMaxInstances, this.txtMaxInstances });
			this.pnlGeneral.Location = new System.Drawing.Point(8, 8);
			this.pnlGeneral.Name = "pnlGeneral";
			this.pnlGeneral.Size = new System.Drawing.Size(320, 170);
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(8, 11);
			this.lblName.Name = "lblName";
			this.lblName.Text = Resources.Name;
			this.txtName.Location = new System.Drawing.Point(170, 8);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(140, 20);
			this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
			this.lblMinInstances.AutoSize = true;
			this.lblMinInstances.Location = new System.Drawing.Point(8, 41);
			this.lblMinInstances.Name = "lblMinInstances";
			this.lblMinInstances.Text = "Minimum instances:";
			this.txtMinInstances.Location = new System.Drawing.Point(170, 38);
			this.txtMinInstances.Name = "txtMinInstances";
			this.txtMinInstances.Size = new System.Drawing.Size(50, 20);
			this.txtMinInstances.Text = "1";
			this.lblMaxInstances.AutoSize = true;
			this.lblMaxInstances.Location = new System.Drawing.Point(8, 71);
			this.lblMaxInstances.Name = "lblMaxInstances";
			this.lblMaxInstances.Text = "Maximum instances:";
			this.txtMaxInstances.Location = new System.Drawing.Point(170, 68);
			this.txtMaxInstances.Name = "txtMaxInstances";
			this.txtMaxInstances.Size = new System.Drawing.Size(50, 20);
			this.txtMaxInstances.Text = "2";
			this.ctrlProcess.Location = new System.Drawing.Point(8, 8);
			this.ctrlProcess.Name = "ctrlProcess";
			this.ctrlProcess.Visible = false;
			this.btnNext.Enabled = false;
			this.btnNext.Location = new System.Drawing.Point(172, 190);
			this.btnNext.Name = "btnNext";
			this.btnNext.Text = Resources.NextButton;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(253, 190);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = "Cancel";
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(336, 225);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.pnlGeneral, this.ctrlProcess, this.btnNext, this.btnCancel });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddServerObjectsWizard";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add WMX Server Object";
			this.pnlGeneral.ResumeLayout(false);
			this.pnlGeneral.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
