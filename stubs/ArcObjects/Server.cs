// Stand-in for ArcGIS Server and ESRI.ArcGIS.Server (a server that commands other machines, not rebuilt here):
// one server in memory, shared by every connection in the process, reached as this machine.
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Server
{
	public enum esriStartedState
	{
		esriSSStopped,
		esriSSStarted
	}

	// in the order of ctrlProcessManageMent's isolation levels
	public enum esriServerIsolationLevel
	{
		esriServerIsolationHigh,
		esriServerIsolationLow
	}

	public interface IGISServerConnection
	{
		void Connect(string machineName);
		IServerObjectAdmin ServerObjectAdmin { get; }
		IServerObjectManager ServerObjectManager { get; }
	}

	public interface IServerObjectManager
	{
		IEnumServerObjectTypeInfo GetTypeInfos();
	}

	public interface IServerObjectTypeInfo
	{
		string Name { get; }
	}

	public interface IEnumServerObjectTypeInfo
	{
		void Reset();
		IServerObjectTypeInfo Next();
	}

	public interface IEnumServerObjectConfiguration
	{
		IServerObjectConfiguration Next();
	}

	public interface IServerObjectConfiguration
	{
		string Name { get; set; }
		string TypeName { get; set; }
		int MinInstances { get; set; }
		int MaxInstances { get; set; }
		esriServerIsolationLevel IsolationLevel { get; set; }
		int RecycleInterval { get; set; }
		string RecycleStartTime { get; set; }
	}

	public interface IServerObjectConfigurationStatus
	{
		esriStartedState Status { get; }
		int InstanceCount { get; }
		int InstanceInUseCount { get; }
	}

	public interface IServerObjectAdmin
	{
		IServerObjectConfiguration CreateConfiguration();
		void AddConfiguration(IServerObjectConfiguration config);
		IServerObjectConfiguration GetConfiguration(string name, string typeName);
		IEnumServerObjectConfiguration GetConfigurations();
		void UpdateConfiguration(IServerObjectConfiguration config);
		void DeleteConfiguration(string name, string typeName);
		void StartConfiguration(string name, string typeName);
		IServerObjectConfigurationStatus GetConfigurationStatus(string name, string typeName);
	}

	public class GISServerConnectionClass : IGISServerConnection, IServerObjectAdmin, IServerObjectManager
	{
		// the server object types installed on the server, filled as Workflow Manager Server's setup does
		public static readonly List<string> InstalledTypes = new List<string>();
		private static readonly List<Configuration> s_configurations = new List<Configuration>();

		public void Connect(string machineName)
		{
			// This stub accepts only localhost or this machine's own name and throws for any
			// other, whereas ArcGIS Server's connection reaches remote server machines.
			if (!string.Equals(machineName, "localhost", StringComparison.OrdinalIgnoreCase) &&
				!string.Equals(machineName, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
				throw new InvalidOperationException("No ArcGIS Server answers on " + machineName + ".");
		}

		public IServerObjectAdmin ServerObjectAdmin
		{
			get { return this; }
		}

		public IServerObjectManager ServerObjectManager
		{
			get { return this; }
		}

		public IEnumServerObjectTypeInfo GetTypeInfos()
		{
			return new TypeInfoEnum(InstalledTypes.ConvertAll(name => (IServerObjectTypeInfo)new TypeInfo { Name = name }));
		}

		public IServerObjectConfiguration CreateConfiguration()
		{
			return new Configuration();
		}

		public void AddConfiguration(IServerObjectConfiguration config)
		{
			if (s_configurations.Exists(c => c.Is(config.Name, config.TypeName)))
				throw new ArgumentException("The server object " + config.Name + "." + config.TypeName + " already exists.");
			s_configurations.Add(((Configuration)config).Copy(esriStartedState.esriSSStopped));
		}

		public IServerObjectConfiguration GetConfiguration(string name, string typeName)
		{
			Configuration config = Find(name, typeName);
			return config.Copy(config.Status);
		}

		public IEnumServerObjectConfiguration GetConfigurations()
		{
			return new ConfigurationEnum(s_configurations.ConvertAll(c => (IServerObjectConfiguration)c.Copy(c.Status)));
		}

		public void UpdateConfiguration(IServerObjectConfiguration config)
		{
			Configuration old = Find(config.Name, config.TypeName);
			s_configurations[s_configurations.IndexOf(old)] = ((Configuration)config).Copy(old.Status);
		}

		public void DeleteConfiguration(string name, string typeName)
		{
			s_configurations.Remove(Find(name, typeName));
		}

		public void StartConfiguration(string name, string typeName)
		{
			// This stub only flags the configuration as started and starts no server processes,
			// unlike ArcGIS Server.
			Find(name, typeName).Status = esriStartedState.esriSSStarted;
		}

		public IServerObjectConfigurationStatus GetConfigurationStatus(string name, string typeName)
		{
			return Find(name, typeName);
		}

		private static Configuration Find(string name, string typeName)
		{
			Configuration config = s_configurations.Find(c => c.Is(name, typeName));
			if (config == null)
				throw new ArgumentException("The server object " + name + "." + typeName + " does not exist.");
			return config;
		}

		private class TypeInfo : IServerObjectTypeInfo
		{
			public string Name { get; set; }
		}

		private class TypeInfoEnum : ListEnum<IServerObjectTypeInfo>, IEnumServerObjectTypeInfo
		{
			public TypeInfoEnum(IEnumerable<IServerObjectTypeInfo> items) : base(items)
			{
			}
		}

		private class ConfigurationEnum : ListEnum<IServerObjectConfiguration>, IEnumServerObjectConfiguration
		{
			public ConfigurationEnum(IEnumerable<IServerObjectConfiguration> items) : base(items)
			{
			}
		}

		// a started configuration runs its minimum of instances, none of them in use
		private class Configuration : IServerObjectConfiguration, IServerObjectConfigurationStatus
		{
			public string Name { get; set; }
			public string TypeName { get; set; }
			public int MinInstances { get; set; }
			public int MaxInstances { get; set; }
			public esriServerIsolationLevel IsolationLevel { get; set; }
			public int RecycleInterval { get; set; }
			public string RecycleStartTime { get; set; }
			public esriStartedState Status { get; set; }

			public int InstanceCount
			{
				// A started configuration reports its MinInstances as running here, for example 2
				// for a minimum of 2, without any real process behind the count.
				get { return Status == esriStartedState.esriSSStarted ? MinInstances : 0; }
			}

			public int InstanceInUseCount
			{
				// This is always 0 in this stub, whereas ArcGIS Server reports the instances that
				// clients currently hold.
				get { return 0; }
			}

			public bool Is(string name, string typeName)
			{
				return Name == name && string.Equals(TypeName, typeName, StringComparison.OrdinalIgnoreCase);
			}

			public Configuration Copy(esriStartedState status)
			{
				Configuration copy = (Configuration)MemberwiseClone();
				copy.Status = status;
				return copy;
			}
		}
	}

	public class GISServerConnection : GISServerConnectionClass
	{
	}
}
