// Stand-in for ArcCatalog (ArcGIS Desktop 10.1), the host program that loads the JTXUI plug-in; ArcCatalog can't be had here.
// It does what ArcCatalog does with the plug-in's objects and no more: the catalog tree, double-click, context menus and the selected object's details.
using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.CatalogUI;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Server;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.JTXUI;

namespace ArcCatalog
{
	// the Workflow Manager extension; its State is its licence check, and it starts not enabled
	public class WorkflowManagerExtension : IExtensionConfig
	{
		public esriExtensionState State { get; set; } = esriExtensionState.esriESDisabled;
	}

	public class ItemDef : IItemDef
	{
		public string ID { get; set; }
		public bool Group { get; set; }
	}

	public class ArcCatalog : Form, IApplication, IGxApplication, IGxCatalog
	{
		public static readonly Assembly PlugIn = typeof(GxJTXServers).Assembly;
		public readonly WorkflowManagerExtension Extension = new WorkflowManagerExtension();
		public readonly TreeView Tree = new TreeView { Dock = DockStyle.Fill };
		public readonly Label Details = new Label { Dock = DockStyle.Right, Width = 260 };
		private IGxObject m_selected;

		[STAThread]
		public static void Main()
		{
			Application.Run(Start());
		}

		public static ArcCatalog Start()
		{
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\ESRI\\Desktop10.1\\ArcCatalog");
			if (!GISServerConnectionClass.InstalledTypes.Contains(PlugInString("SOType")))
				GISServerConnectionClass.InstalledTypes.Add(PlugInString("SOType"));
			ArcCatalog app = new ArcCatalog();
			AppRefClass.Running = app;
			return app;
		}

		public static string PlugInString(string name)
		{
			return new ResourceManager("ESRI.ArcGIS.JTXUI.Properties.Resources", PlugIn).GetString(name);
		}

		public ArcCatalog()
		{
			Text = "ArcCatalog";
			Width = 640;
			Height = 420;
			Controls.Add(Tree);
			Controls.Add(Details);
			IGxObject root = new GxJTXServers();
			root.Attach(null, this);
			Tree.Nodes.Add(NewNode(root));
			Tree.BeforeExpand += (s, e) => Fill(e.Node);
			Tree.AfterSelect += (s, e) => Select((IGxObject)e.Node.Tag);
			Tree.NodeMouseDoubleClick += (s, e) => Open((IGxObject)e.Node.Tag);
			Tree.NodeMouseClick += (s, e) =>
			{
				if (e.Button != MouseButtons.Right) return;
				Tree.SelectedNode = e.Node;
				ContextMenuStrip menu = MenuFor((IGxObject)e.Node.Tag);
				if (menu != null) menu.Show(Tree, e.Location);
			};
		}

		public IGxObject Root
		{
			get { return (IGxObject)Tree.Nodes[0].Tag; }
		}

		private TreeNode NewNode(IGxObject obj)
		{
			TreeNode node = new TreeNode(obj.Name) { Tag = obj };
			IGxObjectContainer container = obj as IGxObjectContainer;
			if (container != null && container.HasChildren)
				node.Nodes.Add("");
			return node;
		}

		private void Fill(TreeNode node)
		{
			node.Nodes.Clear();
			IGxObjectContainer container = node.Tag as IGxObjectContainer;
			if (container == null || !container.HasChildren) return;
			IEnumGxObject children = container.Children;
			children.Reset();
			for (IGxObject child = children.Next(); child != null; child = children.Next())
				node.Nodes.Add(NewNode(child));
		}

		private static TreeNode FindNode(TreeNodeCollection nodes, IGxObject obj)
		{
			foreach (TreeNode node in nodes)
			{
				TreeNode found = node.Tag == obj ? node : FindNode(node.Nodes, obj);
				if (found != null) return found;
			}
			return null;
		}

		public void Select(IGxObject obj)
		{
			m_selected = obj;
			StringBuilder text = new StringBuilder();
			IGxObjectProperties properties = obj as IGxObjectProperties;
			for (int i = 0; properties != null && i < properties.PropertyCount; i++)
			{
				string name = null;
				object value = null;
				properties.GetPropByIndex(i, ref name, ref value);
				text.AppendLine(name.Substring(name.LastIndexOf('_') + 1) + ": " + value);
			}
			IGxAGSObject agsObject = obj as IGxAGSObject;
			if (agsObject != null)
				text.AppendLine("Instances running: " + agsObject.NumInstancesRunning).AppendLine("Instances in use: " + agsObject.NumInstancesInUse);
			Details.Text = text.ToString();
		}

		// double-click
		public void Open(IGxObject obj)
		{
			IGxObjectWizard wizard = obj as IGxObjectWizard;
			if (wizard != null) wizard.Invoke(0);
		}

		// the menu that the object's ContextMenu names, found in the plug-in by its Guid
		public ContextMenuStrip MenuFor(IGxObject obj)
		{
			IGxObjectUI ui = obj as IGxObjectUI;
			UID uid = ui == null ? null : ui.ContextMenu;
			if (uid == null) return null;
			Guid id = new Guid(uid.Value.ToString());
			Type type = Array.Find(PlugIn.GetTypes(), t => typeof(IMenuDef).IsAssignableFrom(t) && t.GUID == id);
			IMenuDef menuDef = (IMenuDef)Activator.CreateInstance(type);
			ContextMenuStrip menu = new ContextMenuStrip();
			for (int i = 0; i < menuDef.ItemCount; i++)
			{
				ItemDef item = new ItemDef();
				menuDef.GetItemInfo(i, item);
				if (item.Group && i > 0) menu.Items.Add(new ToolStripSeparator());
				menu.Items.Add(MenuItem(item.ID, obj));
			}
			return menu;
		}

		private ToolStripItem MenuItem(string id, IGxObject obj)
		{
			// Of the catalog's own commands, this stub knows only Delete and Refresh, whereas
			// ArcCatalog has many more; any other ID is looked up among the plug-in's types.
			if (id == "esriCatalogUI.DeleteMenuItem")
			{
				IGxObjectEdit edit = obj as IGxObjectEdit;
				return new ToolStripMenuItem("Delete", null, (s, e) => edit.Delete()) { Enabled = edit != null && edit.CanDelete() };
			}
			if (id == "esriCatalogUI.RefreshMenuItem")
				return new ToolStripMenuItem("Refresh", null, (s, e) => obj.Refresh());
			ICommand command = (ICommand)Activator.CreateInstance(PlugIn.GetType(id));
			command.OnCreate(this);
			return new ToolStripMenuItem(command.Caption, null, (s, e) => command.OnClick()) { Enabled = command.Enabled };
		}

		public object FindExtensionByName(string extensionName)
		{
			// Only the Workflow Manager extension is found here, and any other name gives null,
			// whereas ArcCatalog returns whichever of its extensions is loaded under that name.
			return extensionName == PlugInString("ExtensionName") ? Extension : null;
		}

		public IGxCatalog Catalog
		{
			get { return this; }
		}

		public IGxObject SelectedObject
		{
			get { return m_selected; }
		}

		public void ObjectRefreshed(IGxObject obj)
		{
			TreeNode node = FindNode(Tree.Nodes, obj);
			if (node == null) return;
			node.Text = obj.Name;
			Fill(node);
			node.Expand();
		}
	}
}
