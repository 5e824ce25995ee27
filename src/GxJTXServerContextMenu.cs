/*
 * Defines a five-entry shortcut menu for a server node in the catalog. The framework reads
 * ItemCount and then calls GetItemInfo once for each position from 0 to 4. Each call fills the
 * passed item definition with a command ID and a Group flag that starts a new separated group. The
 * result is delete and refresh, then connect and disconnect, then properties. The class keeps no
 * state, so calls can come in any order.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Framework;

namespace ESRI.ArcGIS.JTXUI
{
        /// <summary>
        /// Summary description for GxJTXServerContextMenu.
        /// </summary>
        [Guid("C863575F-709F-4894-8983-A7F663E0CA0F")]
        public class GxJTXServerContextMenu : ESRI.ArcGIS.SystemUI.IMenuDef, ESRI.ArcGIS.Framework.IShortcutMenu
        {
                public GxJTXServerContextMenu()
                {
                }

                #region IMenuDef Members

                public void GetItemInfo(int pos, ESRI.ArcGIS.SystemUI.IItemDef itemDef)
                {
                        // A position outside 0 to 4 matches no case and leaves itemDef untouched.
                        // Any change to the entries must keep these cases and ItemCount in step.
                        switch (pos)
                        {
                                case 0:
                                        itemDef.ID = "esriCatalogUI.DeleteMenuItem";
                                        itemDef.Group = false;
                                        break;
                                case 1:
                                        itemDef.ID = "esriCatalogUI.RefreshMenuItem";
                                        itemDef.Group = false;
                                        break;
                                case 2:
                                        // Group true draws a separator above this entry, which
                                        // splits the JTX connect and disconnect commands from the
                                        // catalog's own delete and refresh commands.
                                        itemDef.ID = "ESRI.ArcGIS.JTXUI.GxConnectJTXServerMenuItem";
                                        itemDef.Group = true;
                                        break;
                                case 3:
                                        itemDef.ID = "ESRI.ArcGIS.JTXUI.GxDisconnectJTXServerMenuItem";
                                        itemDef.Group = false;
                                        break;
                                case 4:
                                        // This entry also starts a group, so properties sits alone
                                        // at the bottom.
                                        itemDef.ID = "ESRI.ArcGIS.JTXUI.GxBasicPropertiesMenuItem";
                                        itemDef.Group = true;
                                        break;
                        }
                }

                /// <summary>
                /// Caption and Name return the same literal, so the menu shows its internal name as
                /// its title.
                /// </summary>
                public string Caption
                {
                        get
                        {
                                return "GxJTXServerContextMenu";
                        }
                }

                public string Name
                {
                        get
                        {
                                return "GxJTXServerContextMenu";
                        }
                }

                public int ItemCount
                {
                        get
                        {
                                // This count must match the number of cases in GetItemInfo.
                                return 5;
                        }
                }

                #endregion
        }
}
