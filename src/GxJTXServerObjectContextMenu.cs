/*
 * Defines a two-entry shortcut menu that the host builds by reading ItemCount and then calling
 * GetItemInfo for each position: first the catalog's delete command, then the server object
 * properties command.
 */
using System.Runtime.InteropServices;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Framework;

namespace ESRI.ArcGIS.JTXUI
{
	/// <summary>
	/// The context menu of a WMX server object.
	/// </summary>
	[Guid("EBE5DF4B-0481-4c56-A3D9-D4754BB32BFF")]
	public class GxJTXServerObjectContextMenu : ESRI.ArcGIS.SystemUI.IMenuDef, ESRI.ArcGIS.Framework.IShortcutMenu
	{
		#region IMenuDef Members

		public void GetItemInfo(int pos, ESRI.ArcGIS.SystemUI.IItemDef itemDef)
		{
			switch (pos)
			{
				case 0:
					itemDef.ID = "esriCatalogUI.DeleteMenuItem";
					itemDef.Group = false;
					break;
				case 1:
					itemDef.ID = "ESRI.ArcGIS.JTXUI.GxServerObjectPropertiesMenuItem";
					// Group true starts a new group, so a separator sits between the two entries.
					itemDef.Group = true;
					break;
			}
		}

		public string Caption
		{
			get { return "GxJTXServerObjectContextMenu"; }
		}

		public string Name
		{
			get { return "GxJTXServerObjectContextMenu"; }
		}

		public int ItemCount
		{
			get { return 2; }
		}

		#endregion
	}
}
