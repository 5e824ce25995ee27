/*
 * Context-menu command that connects the catalog's selected server entry. OnCreate keeps the
 * catalog from the hook when the hook is an IGxApplication. Enabled and OnClick both cast the
 * selected object to GxJTXServer, so they rely on OnCreate having run and on that selection being
 * a GxJTXServer.
 */
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using System.Windows.Forms;

namespace ESRI.ArcGIS.JTXUI
{
	public class GxConnectJTXServerMenuItem : ESRI.ArcGIS.SystemUI.ICommand
	{
        private IGxCatalog m_pGxCatalog = null;

		public GxConnectJTXServerMenuItem()
		{
		}

		#region ICommand Members

		public void OnClick()
		{
			GxJTXServer pGxJTXServer = (GxJTXServer)m_pGxCatalog.SelectedObject;


            // Connects only when the server has no children yet, calling its Invoke with a zero
            // window handle; a server that already has children is left alone, matching Enabled.
            if (pGxJTXServer.Children == null || pGxJTXServer.HasChildren == false)
            {
                pGxJTXServer.Invoke(0);
            }
		}

		public string Message
		{
			get
			{
				return Properties.Resources.ServerContextMenuConnect;
			}
		}

		public int Bitmap
		{
			get
			{
				return 0;
			}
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
			get
			{
				return Properties.Resources.ServerContextMenuConnect;
			}
		}

		public string Tooltip
		{
			get
			{
				return Properties.Resources.ServerContextMenuConnect;
			}
		}

		public int HelpContextID
		{
			get
			{
				return 0;
			}
		}

		public string Name
		{
			get
			{
				return "ESRI.ArcGIS.JTXUI.GxConnectJTXServerMenuItem";
			}
		}

		public bool Checked
		{
			get
			{
				return false;
			}
		}

		public bool Enabled
		{
			get
			{
				GxJTXServer pGxJTXServer = (GxJTXServer)m_pGxCatalog.SelectedObject;
				return !pGxJTXServer.HasChildren;
			}
		}

		public string HelpFile
		{
			get
			{
				return null;
			}
		}

		public string Category
		{
			get
			{
				return "Command";
			}
		}
		#endregion
	}
}
