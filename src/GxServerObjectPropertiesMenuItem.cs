/*
 * Provides a catalog context-menu command that, when clicked, calls Invoke(0) on the currently
 * selected GxJTXServerObject. OnCreate has to run first with an IGxApplication hook so the catalog
 * is captured. Message, caption and tooltip all return the same resource string.
 */
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Server;
using ESRI.ArcGIS.JTXUI.Properties;

namespace ESRI.ArcGIS.JTXUI
{
	public class GxServerObjectPropertiesMenuItem : ICommand
	{
		/// <summary>
		/// Set only in OnCreate, and stays null if the hook is not an IGxApplication.
		/// </summary>
		private IGxCatalog m_pGxCatalog = null;
		public GxServerObjectPropertiesMenuItem()
		{
		}

		#region ICommand Members
		public void OnClick()
		{
			// The selection is read at click time, so the command acts on whatever object is
			// selected when it is clicked.
			IGxObject pGxObject = m_pGxCatalog.SelectedObject;
			GxJTXServerObject pGxSO = pGxObject as GxJTXServerObject;
			pGxSO.Invoke(0);
		}

		public string Message
		{
			get { return Resources.ServerObjectContextMenuProperties; }
		}

		public int Bitmap
		{
			get { return 0; }
		}

		public void OnCreate(object hook)
		{
			if (hook is IGxApplication)
			{
				IGxApplication pApp = (IGxApplication)hook;
				m_pGxCatalog = pApp.Catalog;
			}
		}

		public string Caption
		{
			get { return Resources.ServerObjectContextMenuProperties ; }
		}

		public string Tooltip
		{
			get { return Resources.ServerObjectContextMenuProperties; }
		}

		public int HelpContextID
		{
			get { return 0; }
		}

		public string Name
		{
			get { return "ESRI.ArcGIS.JTXUI.GxServerObjectPropertiesMenuItem"; }
		}

		public bool Checked
		{
			get { return false; }
		}

		public bool Enabled
		{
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
