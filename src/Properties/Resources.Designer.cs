namespace ESRI.ArcGIS.JTXUI.Properties
{
	/// <summary>
	///   A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ESRI.ArcGIS.JTXUI.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string AddWMXServer
		{
			get
			{
				return ResourceManager.GetString("AddWMXServer", resourceCulture);
			}
		}

		internal static string AddWMXSO
		{
			get
			{
				return ResourceManager.GetString("AddWMXSO", resourceCulture);
			}
		}

		internal static string AlreadyConnected
		{
			get
			{
				return ResourceManager.GetString("AlreadyConnected", resourceCulture);
			}
		}

		internal static string Error
		{
			get
			{
				return ResourceManager.GetString("Error", resourceCulture);
			}
		}

		internal static string ExtensionName
		{
			get
			{
				return ResourceManager.GetString("ExtensionName", resourceCulture);
			}
		}

		internal static string ExtensionNotEnabled
		{
			get
			{
				return ResourceManager.GetString("ExtensionNotEnabled", resourceCulture);
			}
		}

		internal static string ExtensionNotLoad
		{
			get
			{
				return ResourceManager.GetString("ExtensionNotLoad", resourceCulture);
			}
		}

		internal static string FinishedButton
		{
			get
			{
				return ResourceManager.GetString("FinishedButton", resourceCulture);
			}
		}

		internal static string FolderCategoryName
		{
			get
			{
				return ResourceManager.GetString("FolderCategoryName", resourceCulture);
			}
		}

		internal static string FolderName
		{
			get
			{
				return ResourceManager.GetString("FolderName", resourceCulture);
			}
		}

		internal static string InvalidInstances
		{
			get
			{
				return ResourceManager.GetString("InvalidInstances", resourceCulture);
			}
		}

		internal static string InvalidMaxInstances
		{
			get
			{
				return ResourceManager.GetString("InvalidMaxInstances", resourceCulture);
			}
		}

		internal static string InvalidServerObjectInstances
		{
			get
			{
				return ResourceManager.GetString("InvalidServerObjectInstances", resourceCulture);
			}
		}

		internal static string InvalidServerObjectRecycleTime
		{
			get
			{
				return ResourceManager.GetString("InvalidServerObjectRecycleTime", resourceCulture);
			}
		}

		internal static string JTSError
		{
			get
			{
				return ResourceManager.GetString("JTSError", resourceCulture);
			}
		}

		internal static string Name
		{
			get
			{
				return ResourceManager.GetString("Name", resourceCulture);
			}
		}

		internal static string NextButton
		{
			get
			{
				return ResourceManager.GetString("NextButton", resourceCulture);
			}
		}

		internal static string NotRunning
		{
			get
			{
				return ResourceManager.GetString("NotRunning", resourceCulture);
			}
		}

		internal static System.Drawing.Bitmap open_folder
		{
			get
			{
				object obj = ResourceManager.GetObject("open_folder", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		internal static string PropertiesNotAvailable
		{
			get
			{
				return ResourceManager.GetString("PropertiesNotAvailable", resourceCulture);
			}
		}

		internal static string ServerContextMenuConnect
		{
			get
			{
				return ResourceManager.GetString("ServerContextMenuConnect", resourceCulture);
			}
		}

		internal static string ServerContextMenuDisconnect
		{
			get
			{
				return ResourceManager.GetString("ServerContextMenuDisconnect", resourceCulture);
			}
		}

		internal static string ServerContextMenuProperties
		{
			get
			{
				return ResourceManager.GetString("ServerContextMenuProperties", resourceCulture);
			}
		}

		internal static string ServerObjectContextMenuProperties
		{
			get
			{
				return ResourceManager.GetString("ServerObjectContextMenuProperties", resourceCulture);
			}
		}

		internal static string SOType
		{
			get
			{
				return ResourceManager.GetString("SOType", resourceCulture);
			}
		}

		internal static string SOTypeNotFound
		{
			get
			{
				return ResourceManager.GetString("SOTypeNotFound", resourceCulture);
			}
		}
	}
}
