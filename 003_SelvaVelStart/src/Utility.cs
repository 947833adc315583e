using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;

namespace SelvaVelStart
{
	public static class Utility
	{
		public static string GetMainVersion()
		{
			return ConfigurationManager.AppSettings["MainVersion"];
		}

		/// <summary>
		/// True when a process of this name runs. Processes are looked up by name: under Mono a named
		/// mutex is seen only inside the process that made it.
		/// </summary>
		public static bool CheckProcess(string mutexName)
		{
			Process[] processes = Process.GetProcessesByName(mutexName);
			bool flag = processes.Length != 0;
			foreach (Process process in processes)
			{
				process.Dispose();
			}
			return flag;
		}

		/// <summary>
		/// Starts path/exeName in its own folder, since a program reads its settings relative to
		/// its working directory. A program that can't be started is reported and skipped.
		/// </summary>
		public static void StartProcess(string path, string exeName)
		{
			try
			{
				ProcessStartInfo info = new ProcessStartInfo(Path.Combine(path, exeName));
				info.WorkingDirectory = path;
				info.UseShellExecute = false;
				Process.Start(info).Dispose();
			}
			catch (Exception ex)
			{
				Console.WriteLine("Start " + exeName + " failed: " + ex.Message);
			}
		}
	}
}
