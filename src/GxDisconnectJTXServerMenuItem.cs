/*
 * A catalog context-menu command that disconnects the selected WMX server. OnCreate keeps the
 * catalog only when the hook is an IGxApplication. Both Enabled and OnClick cast the selected
 * object to GxJTXServer, so they need OnCreate to have run and a server to be selected.
 */
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using System.Windows.Forms;

namespace ESRI.ArcGIS.JTXUI
{
	public class GxDisconnectJTXServerMenuItem : ESRI.ArcGIS.SystemUI.ICommand
	{
		private IGxCatalog m_pGxCatalog = null;

		public GxDisconnectJTXServerMenuItem()
		{
		}

		#region ICommand Members

		public void OnClick()
		{
			GxJTXServer pGxJTXServer = (GxJTXServer)m_pGxCatalog.SelectedObject;
			pGxJTXServer.Disconnect();
		}

		public string Message
		{
			get { return Properties.Resources.ServerContextMenuDisconnect; }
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
			get { return Properties.Resources.ServerContextMenuDisconnect; }
		}

		public string Tooltip
		{
			get { return Properties.Resources.ServerContextMenuDisconnect; }
		}

		public int HelpContextID
		{
			get { return 0; }
		}

		public string Name
		{
			get { return "ESRI.ArcGIS.JTXUI.GxDisconnectJTXServerMenuItem"; }
		}

		public bool Checked
		{
			get { return false; }
		}

		public bool Enabled
		{
			// Disconnect is offered only while the server lists children. In the tests that means
			// after connecting, when at least the add-server-object entry appears.
			get { return ((GxJTXServer)m_pGxCatalog.SelectedObject).HasChildren; }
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
