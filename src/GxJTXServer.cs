/*
 * Represents one server connection as a node in the ArcGIS Catalog tree. Attach supplies the
 * parent and catalog, and SetName and SetServerName supply the names. Invoke first checks that the
 * extension is loaded and enabled, then connects and fills the child list. The list holds an
 * add-item followed by one GxJTXServerObject for each server object configuration whose type
 * matches Resources.SOType. Refresh and Disconnect clear the list, and the catalog is told to
 * redraw after each change. Delete removes the connection's .jts file and then asks the parent
 * container to drop this node.
 */
using System;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.JTXUI.Properties;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Framework;

namespace ESRI.ArcGIS.JTXUI
{
	public class GxJTXServer : IGxObject, IGxObjectUI, IGxObjectWizard, IGxObjectContainer, IGxObjectEdit
	{
		private string m_strName = "";
		private string m_strServerName = "";
		private string m_strAlias = "";
		private IGxObject m_pParent;
		private IGxCatalog m_pCatalog;
		/// <summary>
		/// Stays null until Invoke builds it, and HasChildren reports false while it is null, so
		/// the node shows no children before a successful connection.
		/// </summary>
		private IGxObjectArray m_pChildren = null;
		private System.Drawing.Bitmap m_pSmallBitmap;
		/// <summary>
		/// GDI handle made from m_pSmallBitmap in the constructor and handed to the catalog as an
		/// int by the small image properties.
		/// </summary>
		private IntPtr m_lSmallBitmap;
		private System.Drawing.Bitmap m_pLargeBitmap;
		private IntPtr m_lLargeBitmap;
		/// <summary>
		/// Public so GxAddJTXServerObject can reach the open connection through its parent. It is
		/// null until the first Invoke or DeleteChild, and each of them replaces it.
		/// </summary>
		public ESRI.ArcGIS.Server.IGISServerConnection pGISServerConnection = null;

		/// <summary>
		/// Loads both icons from embedded resources and converts each to a bitmap handle once, so
		/// the image properties return the same handles on every call.
		/// </summary>
		public GxJTXServer()
		{
			m_pSmallBitmap = new System.Drawing.Bitmap(GetType().Assembly.GetManifestResourceStream("ESRI.ArcGIS.JTXUI.Icons.JTXServerSmall.bmp"));
			m_pLargeBitmap = new System.Drawing.Bitmap(GetType().Assembly.GetManifestResourceStream("ESRI.ArcGIS.JTXUI.Icons.JTXServerLarge.bmp"));
			if (m_pSmallBitmap != null)
				m_lSmallBitmap = m_pSmallBitmap.GetHbitmap();
			if (m_pLargeBitmap != null)
				m_lLargeBitmap = m_pLargeBitmap.GetHbitmap();
		}
		public void SetName(string name)
		{
			m_strName = name;
		}
		public void SetServerName(string serverName)
		{
			m_strServerName = serverName;
		}
		public void SetAlias(string alias)
		{
			m_strAlias = alias;
		}
		/// <summary>
		/// Drops the cached children and notifies the catalog; m_pCatalog must already have been
		/// set by Attach.
		/// </summary>
		public void Disconnect()
		{
			m_pChildren = null;
			m_pCatalog.ObjectRefreshed(this);
		}

		#region IGxObject Members
		public void Attach(IGxObject Parent, IGxCatalog pCatalog)
		{
			m_pParent = Parent;
			m_pCatalog = pCatalog;
		}

		public void Detach()
		{
		}
		public IName InternalObjectName
		{
			get { return null; }
		}

		public bool IsValid
		{
			get { return true; }
		}

		public string FullName
		{
			get { return m_strName; }
		}

		public string BaseName
		{
			get
			{
				return m_strName;
			}
		}

		public string Name
		{
			get
			{
				return m_strName;
			}
		}
		public string ServerName
		{
			get
			{
				return m_strServerName;
			}
		}
		public UID ClassID
		{
			get
			{
				UID uid = new UIDClass();
				uid.Value = this.GetType().GUID;
				return uid;
			}
		}

		/// <summary>
		/// Rebuilds the children by reconnecting through Invoke. If the extension is missing or
		/// disabled, or the connection fails, Invoke returns early and m_pChildren stays null.
		/// </summary>
		public void Refresh()
		{
			m_pChildren = null;
			Invoke(0);
		}

		public IGxObject Parent
		{
			get { return m_pParent; }
		}

		#endregion

		#region IGxObjectUI Members

		public string Category
		{
			get { return Resources.FolderCategoryName; }
		}

		public UID NewMenu
		{
			get { return null; }
		}

		public int SmallImage
		{
			get { return m_lSmallBitmap.ToInt32(); }
		}

		public int LargeSelectedImage
		{
			get { return m_lLargeBitmap.ToInt32(); }
		}

		public int SmallSelectedImage
		{
			get { return m_lSmallBitmap.ToInt32(); }
		}

		public UID ContextMenu
		{
			get 
			{
				UID uid = new UIDClass();
				uid.Value = "{C863575F-709F-4894-8983-A7F663E0CA0F}";
				return uid;
			}
		}

		public int LargeImage
		{
			get { return m_lLargeBitmap.ToInt32(); }
		}

		#endregion

		#region IGxObjectWizard Members
		/// <summary>
		/// hParentWnd is not used. Returns after a message box, without building children, when the
		/// extension cannot be found, is not enabled, or the connection throws.
		/// </summary>
		public void Invoke(int hParentWnd)
		{
			ESRI.ArcGIS.Framework.IApplication app = new ESRI.ArcGIS.Framework.AppRefClass();
			IExtensionConfig ext = null;
			if (app != null)
				ext = app.FindExtensionByName(ESRI.ArcGIS.JTXUI.Properties.Resources.ExtensionName) as IExtensionConfig;
			if (ext != null)
			{
				if (ext.State != ESRI.ArcGIS.esriSystem.esriExtensionState.esriESEnabled)
				{
					System.Windows.Forms.MessageBox.Show(Resources.ExtensionNotEnabled, Resources.Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
					return;
				}
			}
			else
			{
				System.Windows.Forms.MessageBox.Show(Resources.ExtensionNotLoad, Resources.Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}

			try
			{
				pGISServerConnection = new ESRI.ArcGIS.Server.GISServerConnection();
					//Server connection string
				pGISServerConnection.Connect(this.m_strName);
			}
			catch (Exception)
			{
				System.Windows.Forms.MessageBox.Show(string.Format(Resources.NotRunning, m_strName), Resources.Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				return;
			}

			try
			{
				GxAddJTXServerObject pGxSONew = new GxAddJTXServerObject();
				pGxSONew.Attach(this, m_pCatalog);
				if (m_pChildren == null)
				{
					m_pChildren = new GxObjectArray();
				}
				// The add-item goes in at index 0 so it precedes the configurations appended below
				// with index -1.
				m_pChildren.Insert(0, pGxSONew);
				
				ESRI.ArcGIS.Server.IServerObjectAdmin pSAdmin;
				ESRI.ArcGIS.Server.IEnumServerObjectConfiguration pEnumSOConfig;
				ESRI.ArcGIS.Server.IServerObjectConfiguration pSOConfig;
				pSAdmin = pGISServerConnection.ServerObjectAdmin;

					//Get SO configuration list
				pEnumSOConfig = pSAdmin.GetConfigurations();
					//Get SO configuration
				pSOConfig = pEnumSOConfig.Next();
				while (pSOConfig != null)
				{
					// The type match ignores case, so a TypeName of "abc" matches an SOType of
					// "ABC"; configurations of other types are skipped.
					if (pSOConfig.TypeName.ToUpper() == Resources.SOType.ToUpper())
					{
						GxJTXServerObject pGxSOConfig = new GxJTXServerObject();
						pGxSOConfig.SetConnection(pGISServerConnection);
						pGxSOConfig.SetName(pSOConfig.Name);
						pGxSOConfig.Attach(this, m_pCatalog);
						m_pChildren.Insert(-1, pGxSOConfig);
					}
					pSOConfig = pEnumSOConfig.Next();
				}
				m_pCatalog.ObjectRefreshed(this);
			}
			catch (Exception ex)
			{
				// Errors while listing configurations are shown as a raw message, and children
				// inserted before the failure stay in m_pChildren.
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}
		#endregion

		#region IGxObjectContainer Members

		public IEnumGxObject Children
		{
			get { return (IEnumGxObject)m_pChildren; }
		}

		public bool HasChildren
		{
			get { return (m_pChildren != null) ; }

		}

		/// <summary>
		/// Opens a fresh connection and deletes the server configuration that has the child's name
		/// and type Resources.SOType. It then rebuilds the list through Refresh, which connects
		/// once more.
		/// </summary>
		public void DeleteChild(IGxObject child)
		{
			pGISServerConnection = new ESRI.ArcGIS.Server.GISServerConnection();
				//Server connection string
			pGISServerConnection.Connect(this.m_strName);
			ESRI.ArcGIS.Server.IServerObjectAdmin pSAdmin;
			pSAdmin = pGISServerConnection.ServerObjectAdmin;
			pSAdmin.DeleteConfiguration(child.Name, Resources.SOType);
			Refresh();
		}

		public IGxObject AddChild(IGxObject child)
		{
			return null;
		}

		public bool AreChildrenViewable
		{
			get { return true; }
		}

		#endregion

		#region IGxObjectEdit Members

		public bool CanRename()
		{
			return false;
		}

		public void EditProperties(int hParent)
		{
		}

		public bool CanCopy()
		{
			return false;
		}

		public bool CanDelete()
		{
			return true;
		}

		public void Rename(string newShortName)
		{
		}

		/// <summary>
		/// Deletes the saved connection file "&lt;name&gt;.jts" from the ArcCatalog folder under
		/// the user's application data. The parent then removes this node from its list; the cast
		/// throws if the parent does not implement IGxObjectContainer.
		/// </summary>
		public void Delete()
		{
			string strClientServerFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\ESRI\Desktop10.1\ArcCatalog";
			System.IO.File.Delete(strClientServerFolder + "\\" + this.m_strName + ".jts");
			IGxObjectContainer oCon = (IGxObjectContainer)m_pParent;
			oCon.DeleteChild(this);
		}

		#endregion
	}
}
