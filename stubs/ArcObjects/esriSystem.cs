// Stand-in for ArcObjects' ESRI.ArcGIS.esriSystem (ArcGIS Desktop 10.1 can't be had here): only what JTXUI and the ArcCatalog stand-in call.
using System.Collections.Generic;

namespace ESRI.ArcGIS.esriSystem
{
	public interface UID
	{
		object Value { get; set; }
	}

	public class UIDClass : UID
	{
		public object Value { get; set; }
	}

	public interface IName
	{
	}

	public enum esriExtensionState
	{
		esriESEnabled,
		esriESDisabled,
		esriESUnavailable
	}

	// State is the licence check of an extension: esriESEnabled only once its licence is checked out
	public interface IExtensionConfig
	{
		esriExtensionState State { get; set; }
	}

	// the Next/Reset enumerations of ArcObjects over a list
	public class ListEnum<T> where T : class
	{
		protected readonly List<T> m_items;
		private int m_next;

		public ListEnum(IEnumerable<T> items)
		{
			m_items = new List<T>(items);
		}

		public void Reset()
		{
			m_next = 0;
		}

		public T Next()
		{
			return m_next < m_items.Count ? m_items[m_next++] : null;
		}
	}
}
