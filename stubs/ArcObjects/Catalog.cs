// Stand-in for ArcObjects' ESRI.ArcGIS.Catalog and ESRI.ArcGIS.CatalogUI: only what JTXUI and the ArcCatalog stand-in call.
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Catalog
{
	public interface IGxObject
	{
		void Attach(IGxObject Parent, IGxCatalog pCatalog);
		string Name { get; }
		void Refresh();
	}

	public interface IGxObjectContainer
	{
		IEnumGxObject Children { get; }
		bool HasChildren { get; }
		IGxObject AddChild(IGxObject child);
		void DeleteChild(IGxObject child);
	}

	public interface IGxObjectEdit
	{
		bool CanDelete();
		void Delete();
	}

	public interface IGxObjectProperties
	{
		int PropertyCount { get; }
		void GetPropByIndex(int index, ref string pName, ref object pValue);
	}

	public interface IGxAGSObject
	{
		int NumInstancesRunning { get; }
		int NumInstancesInUse { get; }
	}

	// marks the objects that sort above their siblings
	public interface IGxObjectSortAlwaysOnTop
	{
	}

	public interface IGxCatalog
	{
		IGxObject SelectedObject { get; }
		void ObjectRefreshed(IGxObject obj);
	}

	public interface IEnumGxObject
	{
		void Reset();
		IGxObject Next();
	}

	public interface IGxObjectArray
	{
		int Count { get; }
		IGxObject Item(int index);
		void Insert(int index, IGxObject obj);
		void Remove(int index);
	}

	public class GxObjectArray : ListEnum<IGxObject>, IGxObjectArray, IEnumGxObject
	{
		public GxObjectArray() : base(new IGxObject[0])
		{
		}

		public int Count
		{
			get { return m_items.Count; }
		}

		public IGxObject Item(int index)
		{
			return m_items[index];
		}

		// index -1 appends
		public void Insert(int index, IGxObject obj)
		{
			m_items.Insert(index < 0 ? m_items.Count : index, obj);
		}

		public void Remove(int index)
		{
			m_items.RemoveAt(index);
		}
	}
}

namespace ESRI.ArcGIS.CatalogUI
{
	using ESRI.ArcGIS.Catalog;

	public interface IGxApplication
	{
		IGxCatalog Catalog { get; }
	}

	public interface IGxObjectUI
	{
		UID ContextMenu { get; }
	}

	public interface IGxObjectWizard
	{
		void Invoke(int hParentWnd);
	}
}
