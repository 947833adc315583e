using System;
using System.Configuration;
using System.IO;

namespace SelvaVelStart
{
	/// <summary>
	/// Where one program lives, the name its process runs under, and its version.
	/// </summary>
	public class ProcessConfig
	{
		public string path;

		public string mutexName;

		public string version;

		public ProcessConfig(string name)
		{
			// The path is relative to the launcher's folder, not to the current directory.
			this.path = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings[name + "Path"]));
			this.mutexName = ConfigurationManager.AppSettings[name + "MutexName"];
			this.version = ConfigurationManager.AppSettings[name + "Version"];
		}
	}

	/// <summary>
	/// The four programs the launcher watches, read from the launcher's settings file.
	/// </summary>
	public static class PathConfig
	{
		public static ProcessConfig ServerConfig = new ProcessConfig("Server");

		public static ProcessConfig ServerUIConfig = new ProcessConfig("ServerUI");

		public static ProcessConfig ServerLogConfig = new ProcessConfig("ServerLog");

		public static ProcessConfig ServerMapConfig = new ProcessConfig("ServerMap");
	}
}
