// Stand-in for ArcObjects' ESRI.ArcGIS.Framework, ESRI.ArcGIS.SystemUI and ESRI.ArcGIS.GISClient: only what JTXUI and the ArcCatalog stand-in call.
namespace ESRI.ArcGIS.Framework
{
	public interface IApplication
	{
		object FindExtensionByName(string extensionName);
	}

	// answers for the application running in this process, which the host registers at its start
	public class AppRefClass : IApplication
	{
		public static IApplication Running;

		public object FindExtensionByName(string extensionName)
		{
			return Running == null ? null : Running.FindExtensionByName(extensionName);
		}
	}

	public interface IShortcutMenu
	{
	}
}

namespace ESRI.ArcGIS.SystemUI
{
	public interface ICommand
	{
		void OnCreate(object hook);
		string Caption { get; }
		bool Enabled { get; }
		void OnClick();
	}

	public interface IItemDef
	{
		string ID { get; set; }
		bool Group { get; set; }
	}

	public interface IMenuDef
	{
		int ItemCount { get; }
		void GetItemInfo(int pos, IItemDef itemDef);
	}
}

namespace ESRI.ArcGIS.GISClient
{
	public interface IAGSServerObjectName
	{
	}
}
