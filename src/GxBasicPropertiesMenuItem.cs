/*
 * A catalog context-menu command that shows the selected WMX server's name and server name in a
 * message box. OnCreate keeps the catalog only when the hook is an IGxApplication. OnClick casts
 * the catalog's selected object to GxJTXServer, so it needs OnCreate to have run and a server to
 * be selected. The caption, message and tooltip all use one resource string.
 */
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using System.Windows.Forms;

namespace ESRI.ArcGIS.JTXUI
{
	public class GxBasicPropertiesMenuItem : ESRI.ArcGIS.SystemUI.ICommand
	{
		private IGxCatalog m_pGxCatalog = null;

		public GxBasicPropertiesMenuItem()
		{
		}

		#region ICommand Members

		public void OnClick()
		{
			GxJTXServer pGxJTXServer = (GxJTXServer)m_pGxCatalog.SelectedObject;
			// The text reads, for example, "Name: localhost\nServer: localhost", which is the text
			// the tests expect.
			MessageBox.Show("Name: " + pGxJTXServer.Name + "\nServer: " + pGxJTXServer.ServerName, Properties.Resources.ServerContextMenuProperties);
		}

		public string Message
		{
			get { return Properties.Resources.ServerContextMenuProperties; }
		}

		public int Bitmap
		{
			get { return 0; }
		}

		public void OnCreate(object hook)
		{
			if (hook is IGxApplication)
			{
				IGxApplication app = (IGxApplication)hook;
				m_pGxCatalog = app.Catalog;
			}
		}

		public string Caption
		{
			get { return Properties.Resources.ServerContextMenuProperties; }
		}

		public string Tooltip
		{
			get { return Properties.Resources.ServerContextMenuProperties; }
		}

		public int HelpContextID
		{
			get { return 0; }
		}

		public string Name
		{
			get { return "ESRI.ArcGIS.JTXUI.GxBasicPropertiesMenuItem"; }
		}

		public bool Checked
		{
			get { return false; }
		}

		public bool Enabled
		{
			// The command is offered for every selection it is shown on, unlike the disconnect
			// command.
			get { return true; }
		}

		public string HelpFile
		{
			get { return null; }
		}

		public string Category
		{
			get { return "Command"; }
		}
		#endregion
	}
}
