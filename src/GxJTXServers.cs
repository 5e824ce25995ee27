/*
 * Provides the top-level folder of server connections in the Catalog tree, and the item that adds
 * a server object configuration to a connected server. GxJTXServers builds its children from *.jts
 * files in the user's ArcCatalog settings folder each time Attach or Refresh runs, giving a
 * leading add-server item plus one GxJTXServer per file. GxAddJTXServerObject sits under a
 * GxJTXServer and uses that parent's open connection. Its Invoke checks that the server offers the
 * required type and runs a wizard to fill in a new configuration. It then registers and starts the
 * configuration and refreshes the parent, so the list is re-read from the server.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Server;
using ESRI.ArcGIS.JTXUI.Properties;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.JTXUI
{
	/// <summary>
	/// A fixed GUID gives ClassID, which reads the type's GUID, the same value on every run.
	/// </summary>
	[Guid("e99eb37b-1e3e-454b-adc9-a59339051625")]
	public class GxJTXServers : IGxObject, IGxObjectUI, IGxObjectContainer
	{
		/// <summary>
		/// Replaced by each Refresh; once Refresh has run, it holds at least the add-server item.
		/// </summary>
		private IGxObjectArray m_pGxArray = new GxObjectArray(); 
		System.Drawing.Bitmap m_pSmallBitmap;
		IntPtr m_lSmallBitmap;
		System.Drawing.Bitmap m_pLargeBitmap;
		IntPtr m_lLargeBitmap;
		private IGxObject            m_pParent;
		private IGxCatalog           m_pCatalog;

		public GxJTXServers() 
		{
			m_pSmallBitmap = new System.Drawing.Bitmap(GetType().Assembly.GetManifestResourceStream("ESRI.ArcGIS.JTXUI.Icons.JTXServerFolderSmall.bmp"));
			m_pLargeBitmap = new System.Drawing.Bitmap(GetType().Assembly.GetManifestResourceStream("ESRI.ArcGIS.JTXUI.Icons.JTXServerFolderLarge.bmp"));
			if (m_pSmallBitmap != null)
				m_lSmallBitmap = m_pSmallBitmap.GetHbitmap();
			if (m_pLargeBitmap != null)
				m_lLargeBitmap = m_pLargeBitmap.GetHbitmap();
		}

		#region IGxObject Members
		/// <summary>
		/// Attach triggers the first Refresh, so the list is built as soon as the catalog attaches
		/// the folder. The catalog must be stored before this, because Refresh calls
		/// ObjectRefreshed on it.
		/// </summary>
		public void Attach(IGxObject Parent, IGxCatalog pCatalog)
		{
			m_pParent = Parent;
			m_pCatalog = pCatalog;
			Refresh();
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
			get { return Resources.FolderName; }
		}

		public string BaseName
		{
			get { return Resources.FolderName; }
		}

		public string Name
		{
			get { return Resources.FolderName; }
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

		// lists "Add WMX Server", then a server connection for each .jts file
		public void Refresh()
		{
			// A new array replaces the old one, so nodes from an earlier Refresh are dropped
			// rather than listed twice.
			m_pGxArray = new GxObjectArray();
			AttachChild(new GxAddJTXServer());
			// CreateDirectory returns the folder whether or not it already existed, so a missing
			// folder yields an empty file list rather than an error.
			string strClientServerFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\ESRI\\Desktop10.1\\ArcCatalog";
			foreach (System.IO.FileInfo file in System.IO.Directory.CreateDirectory(strClientServerFolder).GetFiles("*.jts"))
			{
				GxJTXServer pGxJTXServer = new GxJTXServer();
				// The node name is the file name minus its extension; for example, "Main.jts"
				// gives "Main".
				pGxJTXServer.SetName(file.Name.Substring(0, file.Name.Length - file.Extension.Length));
				// The whole file text, including any trailing newline, becomes the server name.
				pGxJTXServer.SetServerName(System.IO.File.ReadAllText(file.FullName));
				AttachChild(pGxJTXServer);
			}
			m_pCatalog.ObjectRefreshed(this);
		}

		/// <summary>
		/// Attaches before inserting so the child knows its parent and catalog; index -1 appends it
		/// to the end of the array.
		/// </summary>
		private void AttachChild(IGxObject child)
		{
			child.Attach(this, m_pCatalog);
			m_pGxArray.Insert(-1, child);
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
			get { return null; }
		}

		public int LargeImage
		{
			get { return m_lLargeBitmap.ToInt32(); }
		}
		#endregion

		#region IGxObjectContainer Members
		public IEnumGxObject Children
		{
			get { return (IEnumGxObject)m_pGxArray; }
		}

		public bool HasChildren
		{
			get { return m_pGxArray.Count > 0; }
		}

		/// <summary>
		/// Appends the child after the existing entries and returns the same object. Nothing is
		/// written to disk, so the next Refresh rebuilds the list from the .jts files alone.
		/// </summary>
		public IGxObject AddChild(IGxObject child)
		{
			AttachChild(child);
			m_pCatalog.ObjectRefreshed(this);
			return child;
		}

		/// <summary>
		/// Removes only the first entry that is the same object reference. If no entry matches, the
		/// array is unchanged but the catalog is still notified.
		/// </summary>
		public void DeleteChild(IGxObject child)
		{
			for (int i = 0; i < m_pGxArray.Count; i++)
			{
				if (m_pGxArray.Item(i) == child)
				{
					m_pGxArray.Remove(i);
					break;
				}
			}
			m_pCatalog.ObjectRefreshed(this);
		}

		public bool AreChildrenViewable
		{
			get { return true; }
		}
		#endregion
	}

	/// <summary>
	/// Wizard item placed first under a GxJTXServer. IGxObjectSortAlwaysOnTop keeps it above the
	/// configurations when the catalog sorts the children.
	/// </summary>
	public class GxAddJTXServerObject : IGxObject, IGxObjectUI, IGxObjectWizard, IGxObjectSortAlwaysOnTop
	{
		private IGxObject m_pParent;
		private IGxCatalog m_pCatalog;
		private System.Drawing.Bitmap m_pSmallBitmap;
		private IntPtr m_lSmallBitmap;
		private System.Drawing.Bitmap m_pLargeBitmap;
		private IntPtr m_lLargeBitmap;

		public GxAddJTXServerObject()
		{
			m_pSmallBitmap = new System.Drawing.Bitmap(GetType().Assembly.GetManifestResourceStream("ESRI.ArcGIS.JTXUI.Icons.AddJTXServerObjectSmall.bmp"));
			m_pLargeBitmap = new System.Drawing.Bitmap(GetType().Assembly.GetManifestResourceStream("ESRI.ArcGIS.JTXUI.Icons.AddJTXServerObjectLarge.bmp"));
			if (m_pSmallBitmap != null)
				m_lSmallBitmap = m_pSmallBitmap.GetHbitmap();
			if (m_pLargeBitmap != null)
				m_lLargeBitmap = m_pLargeBitmap.GetHbitmap();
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
			get { return Resources.AddWMXSO; }
		}

		public string BaseName
		{
			get
			{
				return Resources.AddWMXSO;
			}
		}

		public string Name
		{
			get
			{
				return Resources.AddWMXSO;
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

		public void Refresh()
		{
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
			get { return null; }
		}

		public int LargeImage
		{
			get { return m_lLargeBitmap.ToInt32(); }
		}
		#endregion
		#region IGxObjectWizard Members
		/// <summary>
		/// m_pParent must be a GxJTXServer whose Invoke has already opened pGISServerConnection;
		/// otherwise the cast or the connection access throws.
		/// </summary>
		public void Invoke(int hParentWnd)
		{
			AddServerObjectsWizard pAddSO = new AddServerObjectsWizard();
			ESRI.ArcGIS.Server.IServerObjectConfiguration pSOConfig;
			ESRI.ArcGIS.Server.IServerObjectConfiguration pOutSOConfig;
			GxJTXServer pGxJTXServer = (GxJTXServer)m_pParent;
			ESRI.ArcGIS.Server.IEnumServerObjectTypeInfo pEnumTypeInfo = pGxJTXServer.pGISServerConnection.ServerObjectManager.GetTypeInfos();
			pEnumTypeInfo.Reset();
			ESRI.ArcGIS.Server.IServerObjectTypeInfo pTypeInfo;
			bool boolTypeFind = false;
			// Scans every type info the server reports and keeps going after a match. boolTypeFind
			// only records whether any name equals Resources.SOType, ignoring case.
			while ((pTypeInfo = pEnumTypeInfo.Next()) != null)
			{
				if (pTypeInfo.Name.ToUpper() == Resources.SOType.ToUpper())
				{
					boolTypeFind = true;
				}
			}
			if (!boolTypeFind)
			{
				System.Windows.Forms.MessageBox.Show(string.Format(Resources.SOTypeNotFound, Resources.SOType), Resources.Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
				return;
			}
			ESRI.ArcGIS.Server.IServerObjectAdmin pSAdmin;
			pSAdmin = pGxJTXServer.pGISServerConnection.ServerObjectAdmin;
			// A blank configuration from the server is handed to the wizard, which returns the
			// filled configuration through pOutSOConfig; nothing further happens when AddObject
			// returns false.
			pSOConfig = pSAdmin.CreateConfiguration();
			if (pAddSO.AddObject(pGxJTXServer.pGISServerConnection, pSOConfig, out pOutSOConfig))
			{
				try
				{
					// The configuration is registered before it is started by name and type. The
					// parent is refreshed afterwards so its Invoke re-reads the configurations and
					// lists the new one.
					pSAdmin.AddConfiguration(pOutSOConfig);

					GxJTXServerObject pGxSOConfig = new GxJTXServerObject();
					pGxSOConfig.SetConnection(pGxJTXServer.pGISServerConnection);
					pGxSOConfig.SetName(pOutSOConfig.Name);
					pGxSOConfig.Attach(pGxJTXServer, m_pCatalog);
					pSAdmin.StartConfiguration(pOutSOConfig.Name, pOutSOConfig.TypeName);
					pGxJTXServer.Refresh();
					ESRI.ArcGIS.Server.esriStartedState pSVStatus = pSAdmin.GetConfigurationStatus(pOutSOConfig.Name, Resources.SOType.ToUpper()).Status;
				}
				catch(Exception ex)
				{
					// Failures while adding, starting or reading status are shown as a raw
					// message, and steps completed before the failure are not undone.
					System.Windows.Forms.MessageBox.Show(ex.Message);
				}
			}
		}
		#endregion
	}
}
