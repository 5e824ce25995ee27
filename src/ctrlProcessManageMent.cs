/*
 * Provides a panel for process settings: an isolation-level drop-down, a recycle-hours text box
 * and a time spinner. The public fields let the hosting form read the values directly. Labels,
 * item texts and layout all come from the control's resource file.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ESRI.ArcGIS.Server;


namespace ESRI.ArcGIS.JTXUI
{
	/// <summary>
	/// Summary description for ctrlProcessManageMent.
	/// </summary>
	public class ctrlProcessManageMent : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		public System.Windows.Forms.ComboBox isolationLevel;
		/// <summary>
		/// The control does not parse or check this text.
		/// </summary>
		public System.Windows.Forms.TextBox recycleHours;
		public System.Windows.Forms.DateTimePicker startTime;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ctrlProcessManageMent()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// This must run after InitializeComponent, because the items only exist then. A
			// DropDownList otherwise starts with no selection.
			isolationLevel.SelectedIndex = 0;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctrlProcessManageMent));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.isolationLevel = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.recycleHours = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.startTime = new System.Windows.Forms.DateTimePicker();
			this.SuspendLayout();
			// 
			// label1
			// 
            resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
            resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// isolationLevel
			// 
			this.isolationLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.isolationLevel.Items.AddRange(new object[] {
                resources.GetString("isolationLevel.Items"),
                resources.GetString("isolationLevel.Items1")});
            resources.ApplyResources(this.isolationLevel, "isolationLevel");
			this.isolationLevel.Name = "isolationLevel";
			// 
			// label3
			// 
            resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label4
			// 
            resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label5
			// 
            resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// recycleHours
			// 
            resources.ApplyResources(this.recycleHours, "recycleHours");
			this.recycleHours.Name = "recycleHours";
			// 
			// label6
			// 
            resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// startTime
			// 
            resources.ApplyResources(this.startTime, "startTime");
			this.startTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.startTime.Name = "startTime";
			this.startTime.ShowUpDown = true;
			this.startTime.Value = new System.DateTime(2006, 7, 28, 0, 0, 0, 0);
			// 
			// ctrlProcessManageMent
			// 
			this.Controls.Add(this.startTime);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.recycleHours);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.isolationLevel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Name = "ctrlProcessManageMent";
            resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
