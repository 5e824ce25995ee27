/*
 * Catalog entry for one server object of the type named in resources, shown under a GxJTXServer
 * parent. SetConnection must come before SetName, because SetName asks the connection's admin for
 * the object's configuration status. The instance-count and status properties read that status,
 * and Refresh repeats the query. Editing properties fetches the configuration through the parent's
 * connection, shows it in a form and writes it back only when the form returns true. Detach and
 * Delete both remove the entry through the parent's DeleteChild.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Server;
using ESRI.ArcGIS.GISClient;

namespace ESRI.ArcGIS.JTXUI
{
	public class GxJTXServerObject : IGxObject, IGxObjectUI, IGxObjectWizard, IGxAGSObject, IGxObjectProperties, IGxObjectEdit
	{
		IGxObject m_pParent;		// parent of this GxObject, Folders, GxDataFolderFactory
		IGxCatalog m_pCatalog;		// the catalog that we are contained in
		string m_strName = "";
		System.Drawing.Bitmap m_pSmallBitmap;
		IntPtr m_lSmallBitmap;
		System.Drawing.Bitmap m_pLargeBitmap;
		IntPtr m_lLargeBitmap;

		/// <summary>
		/// Read only by SetName; the editing paths go through the parent's connection instead.
		/// </summary>
		IGISServerConnection m_pConnection;
		/// <summary>
		/// Snapshot of status and instance counts taken by SetName; it is null until SetName has
		/// run, so reading the IGxAGSObject properties earlier throws.
		/// </summary>
		IServerObjectConfigurationStatus m_pConfigStatus;
		
		public GxJTXServerObject()
		{
			// load the small icon
			m_pSmallBitmap = new System.Drawing.Bitmap(GetType().Assembly.GetManifestResourceStream("ESRI.ArcGIS.JTXUI.Icons.JTXServerObjectSmall.bmp"));
			m_pLargeBitmap = new System.Drawing.Bitmap(GetType().Assembly.GetManifestResourceStream("ESRI.ArcGIS.JTXUI.Icons.JTXServerObjectLarge.bmp"));
			if (m_pSmallBitmap != null) 
			{
					m_lSmallBitmap = m_pSmallBitmap.GetHbitmap();
			}
			if (m_pLargeBitmap != null) 
			{
					m_lLargeBitmap = m_pLargeBitmap.GetHbitmap();
			}
		}

		public void SetConnection(IGISServerConnection pConnection)
		{
			m_pConnection = pConnection;
		}

		public void SetName(string name)
		{
			m_strName = name;
			IServerObjectAdmin pObjectAdmin = m_pConnection.ServerObjectAdmin;
			m_pConfigStatus = pObjectAdmin.GetConfigurationStatus(m_strName, Properties.Resources.SOType);
		}

		// Attach/Detach

		#region IGxObject Members 

		public void Attach(IGxObject Parent, IGxCatalog pCatalog)
		{
			m_pParent = Parent;
			m_pCatalog = pCatalog;
		}

		public void Detach()
		{
			// Assumes the parent is a GxJTXServer; the cast throws for any other parent.
			GxJTXServer Parent = (GxJTXServer)m_pParent;
			Parent.DeleteChild(this);
		}

		public IName InternalObjectName
		{
			get 
			{
					return null;  // we don't support actual Gx level API ops
			}
		}

		public bool IsValid
		{
			get 
			{
					return true;
			}
		}

		public string FullName
		{
			get 
			{
					return m_strName;
			}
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

		public UID ClassID
		{
			get 
			{
					UID id = new UIDClass();
					id.Value = GetType().GUID;
					return id;
			}		
		}
		#endregion
		public void Refresh()
		{
			// read the status and instance counts again
			SetName(m_strName);
		}

		public IGxObject Parent
		{
			get 
			{
				return m_pParent;
			}
		}

		public string Category
		{
			get 
			{
					return Properties.Resources.SOType;
			}
		}

		public UID NewMenu
		{
			get 
			{
					return null;
			}
		}

		public int SmallImage
		{
			get 
			{
					return m_lSmallBitmap.ToInt32();
			}
		}

		public int LargeSelectedImage
		{
			get 
			{
					return m_lLargeBitmap.ToInt32();
			}
		}

		public int SmallSelectedImage
		{
			get 
			{
					return m_lSmallBitmap.ToInt32();
			}
		}

		public UID ContextMenu
		{
			get 
			{
					// Returns the same fixed UID on every call; the catalog uses it to find this
					// entry's context menu.
					UID id = new ESRI.ArcGIS.esriSystem.UIDClass();
					id.Value = "{EBE5DF4B-0481-4c56-A3D9-D4754BB32BFF}";
					return id;
			}
		}

		public int LargeImage
		{
			get 
			{
					return m_lLargeBitmap.ToInt32();
			}
		}

		#region IGxObjectWizard Members

		public void Invoke(int hParentWnd)
		{
			IServerObjectConfiguration pConfig;
			GxJTXServer pJTXServer = (GxJTXServer)Parent;
			IServerObjectAdmin pObjectAdmin;

			// If the parent's connection or the configuration lookup fails, the error message is
			// shown and the form never opens.
			try
			{				
				pObjectAdmin = pJTXServer.pGISServerConnection.ServerObjectAdmin;
				pConfig = pObjectAdmin.GetConfiguration(BaseName,Properties.Resources.SOType);

			}
			catch (Exception)
			{
				MessageBox.Show(Properties.Resources.PropertiesNotAvailable, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}


			frmServerObjectProperties f = new frmServerObjectProperties();
			IServerObjectConfiguration pPropertySet;
			// The configuration is written back only when EditProperties returns true, using the
			// configuration it hands back in pPropertySet.
			if (f.EditProperties(pConfig, pObjectAdmin, out pPropertySet))
			{
				pObjectAdmin.UpdateConfiguration(pPropertySet);
			}
		}

		#endregion


		#region IGxObjectProperties Members
		public void EditServerObjectProperties(int hParent)
		{
			GxJTXServer pJTXServer = (GxJTXServer)this.Parent;
			IServerObjectAdmin pObjectAdmin = pJTXServer.pGISServerConnection.ServerObjectAdmin;
			// Unlike Invoke, a failed lookup is not caught here and reaches the caller; the type
			// name is passed upper-cased.
			IServerObjectConfiguration pConfig = pObjectAdmin.GetConfiguration(BaseName,
				                                                                          Properties.Resources.SOType.ToUpper() );

			frmServerObjectProperties f = new frmServerObjectProperties();
			IServerObjectConfiguration pPropertySet;
			if (f.EditProperties(pConfig, pObjectAdmin, out pPropertySet))
				pObjectAdmin.UpdateConfiguration(pPropertySet);
		}
		#endregion


		#region IGxAGSObject Members

		public int NumInstancesInUse
		{
			get 
			{
				return m_pConfigStatus.InstanceInUseCount;
			}
		}

		public IAGSServerObjectName AGSServerObjectName
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public int NumInstancesRunning
		{
			get 
			{
				return m_pConfigStatus.InstanceCount;
			}
		}

		public string Status
		{
			get 
			{
				return m_pConfigStatus.Status.ToString();
			}
		}
		#endregion

		#region IGxProperties Members


		public object GetProperty(string Name)
		{
			// Matches names exactly; any other name yields an empty string rather than null.
			if (Name == "ESRI_GxObject_Name") return m_strName;
			else if (Name == "ESRI_GxObject_Type") return Properties.Resources.SOType;
			else if (Name == "ESRI_GxObject_AGSObject_Status") return Status;
			else return "";
		}

		public void GetPropByIndex(int index, ref string pName, ref object pValue)
		{
			// Indexes 0 to 2 mirror the three names GetProperty knows, matching PropertyCount; any
			// other index leaves pName and pValue as passed in.
			switch (index)
			{
				case 0:
					pName = "ESRI_GxObject_Name";
					pValue = m_strName;
					break;
				case 1:
					pName = "ESRI_GxObject_Type";
					pValue = Properties.Resources.SOType;
					break;
				case 2:
					pName = "ESRI_GxObject_AGSObject_Status";
					pValue = Status;
					break;
			}
		}

		public int PropertyCount
		{
			get { return 3; }
		}

		public void SetProperty(string Name, object value)
		{
		}

		#endregion

		#region IGxObjectEdit Members

		/// <summary>
		/// Deletion is the only edit operation offered: rename and copy are refused, and Rename and
		/// EditProperties do nothing.
		/// </summary>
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

		public void Delete()
		{
			// Removal goes through the parent, the same path Detach uses.
			GxJTXServer pJTXServer = (GxJTXServer)m_pParent;
			pJTXServer.DeleteChild(this);
		}

		#endregion
	}

}
