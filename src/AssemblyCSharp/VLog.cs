using System.IO;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>Debug lines (d) go to Debug.Log; errors (DroidLog) are kept in a log file until clearLogFile.</summary>
	public static class VLog
	{
		static string LogFile
		{
			get { return Path.Combine(Application.persistentDataPath, "vlog.txt"); }
		}

		public static void d(params string[] Parts)
		{
			Debug.Log(string.Join(" : ", Parts));
		}

		public static void DroidLog(string[] Parts)
		{
			File.AppendAllText(LogFile, string.Join("\n", Parts) + "\n");
		}

		public static void clearLogFile()
		{
			File.Delete(LogFile);
		}
	}
}
