// Stand-in for the analytics SDK (namespace NetPowAnalysisUnite), which no registry serves and
// whose server can't be had: each report is appended as one line to NetPowAnalysis.log in the
// user's temp folder.
using System;
using System.IO;

namespace NetPowAnalysisUnite
{
	public enum DataServicesPlatform
	{
		Panda
	}

	public static class NetPowAnalysisManager
	{
		private static readonly string LogFile = Path.Combine(Path.GetTempPath(), "NetPowAnalysis.log");

		public static void ReportAppLaunch(string appId, string version, DataServicesPlatform platform, int installId, long updateTime, string product, bool debug, bool enabled)
		{
			Append("AppLaunch", appId, version, platform, installId, updateTime, product, debug, enabled);
		}

		public static void ReportException(Exception exception)
		{
			Append("Exception", exception.GetType(), exception.Message.Replace(Environment.NewLine, " "));
		}

		private static void Append(string name, params object[] values)
		{
			File.AppendAllText(LogFile, string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}{3}", DateTime.Now, name, string.Join("\t", values), Environment.NewLine));
		}
	}
}
