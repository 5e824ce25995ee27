using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ESRI.ArcGIS.Catalog;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Server;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JTXUI.Tests
{
	// The jobs of shared/JOBS.md, run from the ArcCatalog stand-in as a person would; dialogs are answered from a Windows Forms timer.
	public class Jobs : IDisposable
	{
		/// <summary>
		/// A fresh random folder for each test, deleted with all its contents in Dispose.
		/// </summary>
		private readonly string m_home = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		private readonly string m_profile;
		private readonly IServerObjectAdmin m_server = new GISServerConnectionClass().ServerObjectAdmin;
		private readonly ArcCatalog.ArcCatalog m_host;

		public Jobs()
		{
			// ApplicationData follows XDG_CONFIG_HOME under Mono: the tests never touch the real profile
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_home);
			// The host is expected to read its .jts connection files from this folder;
			// AddServerWritesJtsFileAndAddsNode checks a new file here.
			m_profile = Path.Combine(m_home, "ESRI", "Desktop10.1", "ArcCatalog");
			Directory.CreateDirectory(m_profile);
			// The file is named after the connection and holds the server name.
			File.WriteAllText(Path.Combine(m_profile, "localhost.jts"), "localhost");
			// GetConfigurations is called again on every pass and only its first item is taken, so
			// deleting never runs inside a live enumeration. The loop ends when Next gives null.
			for (IServerObjectConfiguration c; (c = m_server.GetConfigurations().Next()) != null; )
				m_server.DeleteConfiguration(c.Name, c.TypeName);
			m_host = ArcCatalog.ArcCatalog.Start();
			m_host.Extension.State = esriExtensionState.esriESEnabled; // the test's own call past the licence check
			m_host.Show();
		}

		public void Dispose()
		{
			m_host.Dispose();
			Directory.Delete(m_home, true);
		}

		/// <summary>
		/// Looks up the plug-in's resource text by name, so assertions match whatever text the
		/// resources hold.
		/// </summary>
		private static string R(string name)
		{
			return ArcCatalog.ArcCatalog.PlugInString(name);
		}

		/// <summary>
		/// Adds and starts a configuration on the server directly, bypassing the UI. Later tests
		/// assert on these values: 2 to 4 instances, low isolation, 7200 s (2 h) and a 01:30 start.
		/// </summary>
		private void AddObject(string name, string typeName)
		{
			IServerObjectConfiguration config = m_server.CreateConfiguration();
			config.Name = name;
			config.TypeName = typeName;
			config.MinInstances = 2;
			config.MaxInstances = 4;
			config.IsolationLevel = esriServerIsolationLevel.esriServerIsolationLow;
			config.RecycleInterval = 7200;
			config.RecycleStartTime = "01:30";
			m_server.AddConfiguration(config);
			m_server.StartConfiguration(name, typeName);
		}

		/// <summary>
		/// Node() with no path gives the root. Each name is searched after expanding its parent, so
		/// children are loaded first. A missing name gives null, and the next step then throws.
		/// </summary>
		private TreeNode Node(params string[] path)
		{
			TreeNode node = m_host.Tree.Nodes[0];
			foreach (string name in path)
			{
				node.Expand();
				node = node.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == name);
			}
			return node;
		}

		private string[] Children(TreeNode node)
		{
			node.Expand();
			return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
		}

		private ToolStripItem MenuItem(TreeNode node, string text)
		{
			// Selects the node first because the commands act on the catalog's selected object.
			// Single throws unless exactly one item has the text.
			m_host.Tree.SelectedNode = node;
			return m_host.MenuFor((IGxObject)node.Tag).Items.Cast<ToolStripItem>().Single(i => i.Text == text);
		}

		private List<string> Menu(TreeNode node, string text, params Action<Form>[] answers)
		{
			ToolStripItem item = MenuItem(node, text);
			Assert.True(item.Enabled, text + " is disabled");
			return Dialogs(item.PerformClick, answers);
		}

		private List<string> Open(TreeNode node, params Action<Form>[] answers)
		{
			// Opens the node as a double-click would.
			return Dialogs(() => m_host.Open((IGxObject)node.Tag), answers);
		}

		private List<string> Connect()
		{
			return Menu(Node("localhost"), R("ServerContextMenuConnect"));
		}

		// runs the action; each dialog that opens gets the next answer, each message box is read and closed: returns their texts
		private static List<string> Dialogs(Action action, params Action<Form>[] answers)
		{
			// The timer ticks on the UI thread while the action's modal loops pump messages. On
			// each tick the last visible modal form is handled.
			List<string> messages = new List<string>();
			int next = 0;
			using (Timer timer = new Timer { Interval = 50 })
			{
				timer.Tick += (s, e) =>
				{
					Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
					if (top == null)
						return;
					FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					// A form with a private msgbox_text field is taken as a message box: its text
					// is recorded and it is closed. Once the answers run out, any further dialog
					// is closed and recorded as "unanswered <Name>", so an unexpected dialog shows
					// up in the result instead of blocking.
					if (text != null || next == answers.Length)
					{
						messages.Add(text == null ? "unanswered " + top.Name : (string)text.GetValue(top));
						top.Close();
					}
					else
					{
						// posted, so that the timer ticks again while a message box that the answer opens is up
						Action<Form> answer = answers[next++];
						// The timer is stopped so that no second tick answers the same form before
						// the posted call runs.
						timer.Stop();
						top.BeginInvoke((Action)(() => { timer.Start(); answer(top); }));
					}
				};
				timer.Start();
				// Returns when the action returns; the timer is disposed when the using block
				// ends. The list keeps the order in which the boxes appeared, and an empty list
				// means no message box was shown.
				action();
			}
			return messages;
		}

		// sets the named fields (a combo box by index), then clicks the button
		private static Action<Form> Answer(string button, params string[] fields)
		{
			// Fields come in name/value pairs, such as "txtName", "Jobs". Find searches nested
			// controls, so the hidden page's controls are found too; a missing name throws on [0].
			return form =>
			{
				for (int i = 0; i < fields.Length; i += 2)
				{
					Control control = form.Controls.Find(fields[i], true)[0];
					if (control is ComboBox)
						((ComboBox)control).SelectedIndex = int.Parse(fields[i + 1]);
					else
						control.Text = fields[i + 1];
				}
				((Button)form.Controls.Find(button, true)[0]).PerformClick();
			};
		}

		[Fact]
		public void BrowseListsAddThenOneConnectionPerJtsFile()
		{
			// The root shows FolderName, with the add entry listed first and then one node for
			// each .jts file.
			Assert.Equal(R("FolderName"), m_host.Tree.Nodes[0].Text);
			Assert.Equal(new[] { R("AddWMXServer"), "localhost" }, Children(Node()));
		}

		[Fact]
		public void AddServerWritesJtsFileAndAddsNode()
		{
			string name = Environment.MachineName;
			Assert.Empty(Open(Node(R("AddWMXServer")), Answer("btnOK", "txtServerName", name)));
			Assert.Equal(name, File.ReadAllText(Path.Combine(m_profile, name + ".jts")));
			Assert.Contains(name, Children(Node()));
		}

		[Fact]
		public void ConnectListsAddThenTheServerObjectsOfTheWmxType()
		{
			// Only the object of the WMX type is listed; Maps, whose type is MapServer, is left
			// out. Once connected, Connect is disabled.
			AddObject("Jobs", R("SOType"));
			AddObject("Maps", "MapServer");
			Assert.Empty(Connect());
			Assert.Equal(new[] { R("AddWMXSO"), "Jobs" }, Children(Node("localhost")));
			Assert.False(MenuItem(Node("localhost"), R("ServerContextMenuConnect")).Enabled);
		}

		[Fact]
		public void DoubleClickConnectsAndDisconnectRemovesTheChildren()
		{
			// Disconnect starts disabled because an unconnected server has no children.
			Assert.False(MenuItem(Node("localhost"), R("ServerContextMenuDisconnect")).Enabled);
			Assert.Empty(Open(Node("localhost")));
			Assert.Equal(new[] { R("AddWMXSO") }, Children(Node("localhost")));
			Assert.Empty(Menu(Node("localhost"), R("ServerContextMenuDisconnect")));
			Assert.Empty(Children(Node("localhost")));
		}

		[Fact]
		public void RefreshListsTheServerObjectsAgain()
		{
			Connect();
			AddObject("Jobs", R("SOType"));
			// Refresh picks up a configuration added after connecting.
			Assert.Empty(Menu(Node("localhost"), "Refresh"));
			Assert.Equal(new[] { R("AddWMXSO"), "Jobs" }, Children(Node("localhost")));
		}

		[Fact]
		public void DeleteServerRemovesJtsFileAndNode()
		{
			Assert.Empty(Menu(Node("localhost"), "Delete"));
			Assert.False(File.Exists(Path.Combine(m_profile, "localhost.jts")));
			Assert.Equal(new[] { R("AddWMXServer") }, Children(Node()));
		}

		[Fact]
		public void ServerPropertiesShowNameAndServerName()
		{
			List<string> messages = Menu(Node("localhost"), R("ServerContextMenuProperties"));
			Assert.Equal("Name: localhost\nServer: localhost", Assert.Single(messages));
		}

		[Fact]
		public void AddServerObjectWizardAddsAndStartsTheConfiguration()
		{
			Connect();
			// One answer for each wizard page. Combo index 1 maps to esriServerIsolationLow, and
			// 12 hours are stored as 43200 s.
			Assert.Empty(Open(Node("localhost", R("AddWMXSO")),
				Answer("btnNext", "txtName", "Jobs", "txtMinInstances", "2", "txtMaxInstances", "3"),
				Answer("btnNext", "isolationLevel", "1", "recycleHours", "12")));
			Assert.Equal(new[] { R("AddWMXSO"), "Jobs" }, Children(Node("localhost")));
			IServerObjectConfiguration config = m_server.GetConfiguration("Jobs", R("SOType"));
			Assert.Equal(new object[] { R("SOType"), 2, 3, esriServerIsolationLevel.esriServerIsolationLow, 12 * 3600, "00:00" },
				new object[] { config.TypeName, config.MinInstances, config.MaxInstances, config.IsolationLevel, config.RecycleInterval, config.RecycleStartTime });
			Assert.Equal(esriStartedState.esriSSStarted, m_server.GetConfigurationStatus("Jobs", R("SOType")).Status);
		}

		[Fact]
		public void ServerObjectPropertiesWriteTheEditsBack()
		{
			AddObject("Jobs", R("SOType"));
			Connect();
			Assert.Empty(Menu(Node("localhost", "Jobs"), R("ServerObjectContextMenuProperties"),
				Answer("btnOK", "txtMaxInstances", "5", "recycleHours", "6")));
			IServerObjectConfiguration config = m_server.GetConfiguration("Jobs", R("SOType"));
			Assert.Equal(new object[] { 2, 5, esriServerIsolationLevel.esriServerIsolationLow, 6 * 3600, "01:30" },
				new object[] { config.MinInstances, config.MaxInstances, config.IsolationLevel, config.RecycleInterval, config.RecycleStartTime });
			ESRI.ArcGIS.JTXUI.GxJTXServerObject serverObject = (ESRI.ArcGIS.JTXUI.GxJTXServerObject)Node("localhost", "Jobs").Tag;
			// Calls the editor directly with a window handle of 0 and checks that a second edit is
			// also written back.
			Assert.Empty(Dialogs(() => serverObject.EditServerObjectProperties(0), Answer("btnOK", "txtMinInstances", "3")));
			Assert.Equal(3, m_server.GetConfiguration("Jobs", R("SOType")).MinInstances);
		}

		[Fact]
		public void DeleteServerObjectRemovesItsConfiguration()
		{
			AddObject("Jobs", R("SOType"));
			Connect();
			Assert.Empty(Menu(Node("localhost", "Jobs"), "Delete"));
			Assert.Null(m_server.GetConfigurations().Next());
			Assert.Equal(new[] { R("AddWMXSO") }, Children(Node("localhost")));
		}

		[Fact]
		public void SelectedServerObjectShowsItsDetails()
		{
			AddObject("Jobs", R("SOType"));
			Connect();
			m_host.Tree.SelectedNode = Node("localhost", "Jobs");
			// The detail lines are joined with "|". Two instances run because AddObject set the
			// minimum to 2.
			Assert.Equal("Name: Jobs|Type: " + R("SOType") + "|Status: esriSSStarted|Instances running: 2|Instances in use: 0|",
				m_host.Details.Text.Replace(Environment.NewLine, "|"));
		}

		[Fact]
		public void AddAndConnectStopOnServerAndExtensionErrors()
		{
			TreeNode add = Node(R("AddWMXServer"));
			// The .invalid domain never resolves, so NotRunning is shown and no .jts file is
			// written.
			Assert.Equal(new[] { string.Format(R("NotRunning"), "wmx.invalid") }, Open(add, Answer("btnOK", "txtServerName", "wmx.invalid")));
			Assert.False(File.Exists(Path.Combine(m_profile, "wmx.invalid.jts")));
			Assert.Equal(new[] { string.Format(R("AlreadyConnected"), "localhost") }, Open(add, Answer("btnOK", "txtServerName", "localhost")));
			m_host.Extension.State = esriExtensionState.esriESDisabled;
			Assert.Equal(new[] { R("ExtensionNotEnabled") }, Open(add));
			Assert.Equal(new[] { R("ExtensionNotEnabled") }, Open(Node("localhost")));
			// With no running application the extension lookup gives null, which leads to
			// ExtensionNotLoad.
			AppRefClass.Running = null;
			Assert.Equal(new[] { R("ExtensionNotLoad") }, Open(add));
			Assert.Equal(new[] { R("ExtensionNotLoad") }, Open(Node("localhost")));
			// None of the failed attempts changed the tree.
			Assert.Equal(new[] { R("AddWMXServer"), "localhost" }, Children(Node()));
		}

		[Fact]
		public void ServerObjectErrorsAreShown()
		{
			AddObject("Jobs", R("SOType"));
			Connect();
			// Both pages pass with their default values, so the single message comes from adding a
			// second "Jobs".
			Assert.Single(Open(Node("localhost", R("AddWMXSO")), Answer("btnNext", "txtName", "Jobs"), Answer("btnNext")), m => m.Contains("Jobs"));
			GISServerConnectionClass.InstalledTypes.Remove(R("SOType"));
			Assert.Equal(new[] { string.Format(R("SOTypeNotFound"), R("SOType")) }, Open(Node("localhost", R("AddWMXSO"))));
			m_server.DeleteConfiguration("Jobs", R("SOType"));
			// Once the configuration is deleted from the server, its properties can no longer be
			// read.
			Assert.Equal(new[] { R("PropertiesNotAvailable") }, Menu(Node("localhost", "Jobs"), R("ServerObjectContextMenuProperties")));
		}

		[Fact]
		public void InvalidServerObjectInputIsRefusedWithItsMessage()
		{
			AddObject("Jobs", R("SOType"));
			Connect();
			// Each answer goes back to the same wizard after the previous warning box is closed.
			// Setting the maximum to 3 passes the first page, so the next answer reaches the
			// recycle hours, and Cancel ends the wizard.
			Assert.Equal(new[] { R("InvalidInstances"), R("InvalidMaxInstances"), R("InvalidServerObjectInstances"), R("InvalidServerObjectRecycleTime") },
				Open(Node("localhost", R("AddWMXSO")),
					Answer("btnNext", "txtName", "Other", "txtMinInstances", "-1"),
					Answer("btnNext", "txtMinInstances", "1", "txtMaxInstances", "0"),
					Answer("btnNext", "txtMinInstances", "3", "txtMaxInstances", "2"),
					Answer("btnNext", "txtMaxInstances", "3"),
					Answer("btnNext", "recycleHours", "0"),
					Answer("btnCancel")));
			// A maximum of 1 below the minimum of 2 is refused, and Cancel then leaves the stored
			// maximum at 4.
			Assert.Equal(new[] { R("InvalidServerObjectInstances") }, Menu(Node("localhost", "Jobs"), R("ServerObjectContextMenuProperties"),
				Answer("btnOK", "txtMaxInstances", "1"), Answer("btnCancel")));
			Assert.Equal(4, m_server.GetConfiguration("Jobs", R("SOType")).MaxInstances);
			Assert.Equal(new[] { R("AddWMXSO"), "Jobs" }, Children(Node("localhost")));
		}
	}
}
