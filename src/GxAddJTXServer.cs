/*
 * Adds a catalog entry that, when run as a wizard, registers a connection to a server by name.
 * Invoke first checks that the extension named in resources is loaded and enabled. It then asks
 * for a name, tries a server connection to it, and builds a GxJTXServer for that name. Saved
 * connections are kept as one .jts file per server in the user's application-data profile. A name
 * that already has a file is refused; otherwise the server is added under this object's parent and
 * its file written. Attach must run before Invoke, since it supplies that parent.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

using ESRI.ArcGIS.esriSystem;

using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;

using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Server;

namespace ESRI.ArcGIS.JTXUI
{
	public class GxAddJTXServer : IGxObject, IGxObjectUI, IGxObjectWizard, IGxObjectSortAlwaysOnTop
	{
		// class members

		IGxObject			m_pParent;		// parent of this GxObject, Folders, GxDataFolderFactory
		IGxCatalog			m_pCatalog;		// the catalog that we are contained in

		System.Drawing.Bitmap m_pSmallBitmap;
		/// <summary>
		/// GDI bitmap handles made from the embedded icons. The image properties pass them to the
		/// catalog as ints: the small one for both normal and selected small images, and the large
		/// one for both large images.
		/// </summary>
		IntPtr m_lSmallBitmap;
		System.Drawing.Bitmap m_pLargeBitmap;
		IntPtr m_lLargeBitmap;

		public GxAddJTXServer()
		{			

			m_pSmallBitmap = new System.Drawing.Bitmap(GetType().Assembly.GetManifestResourceStream("ESRI.ArcGIS.JTXUI.Icons.AddJTXServerSmall.bmp"));
			m_pLargeBitmap = new System.Drawing.Bitmap(GetType().Assembly.GetManifestResourceStream("ESRI.ArcGIS.JTXUI.Icons.AddJTXServerLarge.bmp"));
			if (m_pSmallBitmap != null) 
			{
					m_lSmallBitmap = m_pSmallBitmap.GetHbitmap();
			}
			if (m_pLargeBitmap != null) 
			{
					m_lLargeBitmap = m_pLargeBitmap.GetHbitmap();
			}

					 
		}
		#region IGxObject Members 
		/// <summary>
		/// Called by the catalog when this entry is placed; Invoke later casts the stored parent to
		/// IGxObjectContainer to receive the new server.
		/// </summary>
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
			get 
			{
				return null;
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
					return ESRI.ArcGIS.JTXUI.Properties.Resources.AddWMXServer;
			}
		}

		public string BaseName
		{
			get 
			{
					return ESRI.ArcGIS.JTXUI.Properties.Resources.AddWMXServer;
			}
		}

		public string Name
		{
			get 
			{
					return ESRI.ArcGIS.JTXUI.Properties.Resources.AddWMXServer;
			}
		}

		public UID ClassID
		{
			get 
			{
					// Built from this type's GUID, so every instance reports the same class ID.
					UID id = new UIDClass();
					id.Value = GetType().GUID;
					return id;
			}		
		}
		#endregion
		public void Refresh()
		{
			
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
					return ESRI.ArcGIS.JTXUI.Properties.Resources.FolderCategoryName;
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
				return null;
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
			IApplication app /*Requires Reference: ESRI.ArcGIS.Framework*/ = new ESRI.ArcGIS.Framework.AppRefClass();
			IExtensionConfig jtxExtension = null;
			if (app != null)
				jtxExtension = app.FindExtensionByName(Properties.Resources.ExtensionName) as IExtensionConfig;
			if (jtxExtension == null)
			{
				MessageBox.Show(Properties.Resources.ExtensionNotLoad, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else if (jtxExtension.State != esriExtensionState.esriESEnabled)
			{
				MessageBox.Show(Properties.Resources.ExtensionNotEnabled, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				// The name dialog opens only when the extension is found and enabled; a false
				// result from GetName ends the call with nothing changed.
				frmAddServer form = new frmAddServer();
				string name;
				if (form.GetName(out name))
				{
					IGxObjectContainer grandParent = null;
					IGxObject jtxServer = null;
					try
					{
						// A failed Connect throws, and the catch shows the not-running message and
						// returns early, so no server object or file is created for that name.
						IGISServerConnection pConnection = new GISServerConnectionClass();
						pConnection.Connect(name);

						GxJTXServer pGxJTXServer = new GxJTXServer();
						pGxJTXServer.SetName(name);
						pGxJTXServer.SetServerName(name);
						jtxServer = pGxJTXServer as IGxObject;
						grandParent = (IGxObjectContainer)m_pParent;
					}
					catch
					{
						MessageBox.Show(string.Format(Properties.Resources.NotRunning, name), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Stop);
						return;
					}

					try
					{

						// Scans every .jts file in the profile folder. The name is the file name
						// minus its extension, e.g. "host1.jts" gives "host1", and it is compared
						// case-sensitively with the entered name.
						bool alreadyExists = false;
						//check whether there has already a connnection with this server
						string fileSaveRoot = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\ESRI\\Desktop10.1\\ArcCatalog";
						string strName = "";
						System.IO.DirectoryInfo profileFolder = new DirectoryInfo(fileSaveRoot);
						FileInfo[] jtsFiles = profileFolder.GetFiles("*.jts");
						foreach (FileInfo file in jtsFiles)
						{
							strName = file.Name.Substring(0, file.Name.Length - file.Extension.Length);
							if (strName == name)
							{
								alreadyExists = true;
							}
						}
						if (alreadyExists)
						{
							MessageBox.Show(string.Format(Properties.Resources.AlreadyConnected, name));
						}
						else
						{
							// The server is added to the catalog before its file is written; an
							// exception from the folder scan or the file write shows the JTS error
							// message.
							grandParent.AddChild(jtxServer);
							string fileRoot = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\ESRI\\Desktop10.1\\ArcCatalog";
							// The file holds only the server name, written with the StreamWriter
							// default encoding; File.Create overwrites any file of that name.
							System.IO.FileStream afilestream = System.IO.File.Create(fileRoot + "\\" + name + ".jts");
							System.IO.StreamWriter sw = new System.IO.StreamWriter(afilestream);
							sw.Write(name);
							sw.Close(); afilestream.Close();
						}
					}
					catch
					{
						MessageBox.Show(Properties.Resources.JTSError, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
				}
			}
		}
		#endregion
	}
}
