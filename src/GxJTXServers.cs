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
	[Guid("e99eb37b-1e3e-454b-adc9-a59339051625")]
	public class GxJTXServers
	{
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
	}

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
				uid.Value = (object)this.GetType().GUID;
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
		public void Invoke(int hParentWnd)
		{
			AddServerObjectsWizard pAddSO = new AddServerObjectsWizard();
			ESRI.ArcGIS.Server.IServerObjectConfiguration pSOConfig;
			ESRI.ArcGIS.Server.IServerObjectConfiguration pOutSOConfig;
			GxJTXServer pGxSD = (GxJTXServer)m_pParent;
			ESRI.ArcGIS.Server.IEnumServerObjectTypeInfo pEnumTypeInfo = pGxSD.pGISServerConnection.ServerObjectManager.GetTypeInfos();
			pEnumTypeInfo.Reset();
			ESRI.ArcGIS.Server.IServerObjectTypeInfo pTypeInfo;
			bool boolTypeFind = false;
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
			pSAdmin = pGxSD.pGISServerConnection.ServerObjectAdmin;
			pSOConfig = pSAdmin.CreateConfiguration();
			if (pAddSO.AddObject(pGxSD.pGISServerConnection, pSOConfig, out pOutSOConfig))
			{
				try
				{
					pSAdmin.AddConfiguration(pOutSOConfig);

					GxJTXServerObject pGxSOConfig = new GxJTXServerObject();
					string nSOName = pOutSOConfig.Name;
					pGxSOConfig.SetConnection(pGxSD.pGISServerConnection);
					pGxSOConfig.SetName(nSOName);
					IGxObject pGxChild = pGxSOConfig;
					pGxChild.Attach(pGxSD, m_pCatalog);
					pSAdmin.StartConfiguration(pOutSOConfig.Name, pOutSOConfig.TypeName);
					pGxSD.Refresh();
					ESRI.ArcGIS.Server.esriStartedState pSVStatus = pSAdmin.GetConfigurationStatus(pOutSOConfig.Name, Resources.SOType.ToUpper());
				}
				catch(Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(ex.Message);
				}
			}
		}
		#endregion
	}
}
